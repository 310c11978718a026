/*
 * Reads and writes Conversations rows, reconnecting through Conversation_Sql before each statement
 * and reporting writes through DBAccess.isSuccess. select works on whole batches by BatchId, while
 * update and delete target one row by its Id column.
 */
using System.Data;

namespace DataAccess
{
    public class ConversationSql
    {
        string strConnection = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
        DBAccess objDA = new DBAccess();

        public void Conversation_Sql()
        {
            objDA.Connect(strConnection);
            objDA.Open();
        }
        public DataTable select(int Id)
        {
            Conversation_Sql();
            // A nonzero argument is a BatchId, not a row Id: select(7) returns every row of batch
            // 7 ordered by LanguageId, and 0 returns all rows ordered by BatchId.
            if (Id == 0)
            {
                return objDA.CreatTable("SELECT * FROM Conversations ORDER BY BatchId");
            }
            else
                return objDA.CreatTable("SELECT * FROM Conversations WHERE BatchId=" + Id + " ORDER BY LanguageId");
        }

        public bool insert(Travel_Object.Conversation objConversation)
        {
            Conversation_Sql();
            // With no column list, the values follow the table's column order. LanguageId 2,
            // CategoryId 5 and BatchId 7 give VALUES(2,5,@Content,7).
            objDA.Execute("INSERT INTO Conversations VALUES(" + objConversation.LanguageId + "," + objConversation.CategoryId + ",@Content," + objConversation.BatchId + ")",
                DBAccess.Parameter("@Content", objConversation.Content));
            return objDA.isSuccess;
        }

        public bool update(Travel_Object.Conversation objConversation)
        {
            Conversation_Sql();
            // BatchId is not in the SET list, so an update keeps the row in its batch.
            objDA.Execute("UPDATE Conversations SET LanguageId =" + objConversation.LanguageId + ",CategoryId =" + objConversation.CategoryId + ", [Content] = @Content WHERE Id=" + objConversation.ConversationId,
                DBAccess.Parameter("@Content", objConversation.Content));
            return objDA.isSuccess;
        }

        public bool delete(Travel_Object.Conversation objConversation)
        {
            Conversation_Sql();
            objDA.Execute("DELETE FROM Conversations WHERE Id=" + objConversation.ConversationId);
            return objDA.isSuccess;
        }
    }
}
