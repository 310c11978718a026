/*
 * Reads and writes Languages rows. Each method calls Language_Sql to replace and open the DBAccess
 * connection, then runs one statement, returning a DataTable from select and DBAccess.isSuccess
 * from the writes.
 */
using System.Data;

namespace DataAccess
{
    public class LanguagesSql
    {
        string strConnection = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
        DBAccess objDA = new DBAccess();

        public void Language_Sql()
        {
            objDA.Connect(strConnection);
            objDA.Open();
        }
        public DataTable select(int Id)
        {
            Language_Sql();
            // Zero lists all languages; select(2) filters on LanguageId=2.
            if (Id == 0)
            {
                return objDA.CreatTable("SELECT * FROM Languages");
            }
            else
                return objDA.CreatTable("SELECT * FROM Languages WHERE LanguageId=" + Id);
        }

        public bool insert(Travel_Object.Languages objLanguages)
        {
            Language_Sql();
            // The name and flag fill the table's insertable columns in order, and
            // DBAccess.Parameter sends a null value as an empty string.
            objDA.Execute("INSERT INTO Languages VALUES(@LanguageName,@Flag)",
                DBAccess.Parameter("@LanguageName", objLanguages.LanguageName),
                DBAccess.Parameter("@Flag", objLanguages.Flag));
            return objDA.isSuccess;
        }

        public bool update(Travel_Object.Languages objLanguages)
        {
            Language_Sql();
            objDA.Execute("UPDATE Languages SET LanguageName =@LanguageName,Flag =@Flag WHERE LanguageId=" + objLanguages.LanguageId,
                DBAccess.Parameter("@LanguageName", objLanguages.LanguageName),
                DBAccess.Parameter("@Flag", objLanguages.Flag));
            return objDA.isSuccess;
        }

        public bool delete(Travel_Object.Languages objLanguages)
        {
            Language_Sql();
            // Returns true even when no row has this LanguageId.
            objDA.Execute("DELETE FROM Languages WHERE LanguageId=" + objLanguages.LanguageId);
            return objDA.isSuccess;
        }
    }
}
