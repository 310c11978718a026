/*
 * Holds one conversation category row: its id and name.
 */
namespace Travel_Object
{
    public class ConversationCategory
    {
        public int conversationCateogyId { get; set; }
        public string conversationCategoryName { get; set; }
    }
}
