/*
 * Holds one country row: id, name, flag image name and description.
 */
namespace Travel_Object
{
    public class Country
    {
        public int CountryId { get; set; }
        public string CountryName { get; set; }
        public string Flag { get; set; }
        public string Description { get; set; }
    }
}
