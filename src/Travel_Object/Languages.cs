/*
 * Holds one language row: id, name and flag image name.
 */
namespace Travel_Object
{
    public class Languages
    {
        public int LanguageId { get; set; }
        public string LanguageName { get; set; }
        public string Flag { get; set; }
    }
}
