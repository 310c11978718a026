/*
 * Holds one phrase row: text, language, category and the batch grouping its translations.
 */
namespace Travel_Object
{
    public class Conversation
    {
        public int ConversationId { get; set; }
        public int LanguageId { get; set; }
        public int CategoryId { get; set; }
        public string Content { get; set; }
        public int BatchId { get; set; }
    }
}
