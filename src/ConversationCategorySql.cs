/*
 * Reads and writes rows of the Categories table through one DBAccess instance. Every public method
 * first calls ConversationCategory_Sql to replace and open the connection, then runs a single
 * statement. select returns a DataTable. insert, update and delete return DBAccess.isSuccess,
 * which is true whenever the statement raised no exception, even if no row matched.
 */
using System.Data;

namespace DataAccess
{
    public class ConversationCategorySql
    {
        string strConnection = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
        DBAccess objDA = new DBAccess();

        public void ConversationCategory_Sql()
        {
            objDA.Connect(strConnection);
            objDA.Open();
        }
        public DataTable select(int Id)
        {
            ConversationCategory_Sql();
            // Zero means every row. Any other value becomes a filter, so select(3) runs SELECT *
            // FROM Categories WHERE CategoryId=3 and yields an empty table when no row matches.
            if (Id == 0)
            {
                return objDA.CreatTable("SELECT * FROM Categories");
            }
            else
                return objDA.CreatTable("SELECT * FROM Categories WHERE CategoryId=" + Id);
        }

        public bool insert(Travel_Object.ConversationCategory objCategories)
        {
            ConversationCategory_Sql();
            objDA.Execute("INSERT INTO Categories VALUES(@CategoryName)",
                DBAccess.Parameter("@CategoryName", objCategories.conversationCategoryName));
            return objDA.isSuccess;
        }

        public bool update(Travel_Object.ConversationCategory objCategories)
        {
            ConversationCategory_Sql();
            objDA.Execute("UPDATE Categories SET CategoryName =@CategoryName WHERE CategoryId=" + objCategories.conversationCateogyId,
                DBAccess.Parameter("@CategoryName", objCategories.conversationCategoryName));
            return objDA.isSuccess;
        }

        public bool delete(Travel_Object.ConversationCategory objCategories)
        {
            ConversationCategory_Sql();
            objDA.Execute("DELETE FROM Categories WHERE CategoryId=" + objCategories.conversationCateogyId);
            return objDA.isSuccess;
        }
    }
}
