/*
 * Runs select, insert, update and delete statements against the Countries table through one
 * DBAccess instance, returning a DataTable for reads and DBAccess.isSuccess for writes.
 */
using System.Data;

namespace DataAccess
{
    /// <summary>
    /// Each call reconnects through Country_Sql before its statement, replacing the previous
    /// connection object, which DBAccess.Connect closes.
    /// </summary>
    public class CountrySql
    {
        string strConnection = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
        DBAccess objDA = new DBAccess();

        public void Country_Sql()
        {
            objDA.Connect(strConnection);
            objDA.Open();
        }
        public DataTable select(int Id)
        {
            Country_Sql();
            // An Id of 0 returns all countries. Otherwise the id is appended, so select(4) filters
            // on CountryId=4, and an unknown id gives an empty table.
            if (Id == 0)
            {
                return objDA.CreatTable("SELECT * FROM Countries");
            }
            else
                return objDA.CreatTable("SELECT * FROM Countries WHERE CountryId=" + Id);
        }

        public bool insert(Travel_Object.Country objCountry)
        {
            Country_Sql();
            // The three parameters fill the table's insertable columns in order.
            // DBAccess.Parameter sends a null name, Flag or Description as an empty string rather
            // than NULL.
            objDA.Execute("INSERT INTO Countries VALUES(@CountryName,@Flag,@Description)",
                DBAccess.Parameter("@CountryName", objCountry.CountryName),
                DBAccess.Parameter("@Flag", objCountry.Flag),
                DBAccess.Parameter("@Description", objCountry.Description));
            return objDA.isSuccess;
        }

        public bool update(Travel_Object.Country objCountry)
        {
            Country_Sql();
            // isSuccess stays true when no row has the given CountryId, since only an exception
            // marks failure.
            objDA.Execute("UPDATE Countries SET CountryName =@CountryName,Flag =@Flag, Description = @Description WHERE CountryId=" + objCountry.CountryId,
                DBAccess.Parameter("@CountryName", objCountry.CountryName),
                DBAccess.Parameter("@Flag", objCountry.Flag),
                DBAccess.Parameter("@Description", objCountry.Description));
            return objDA.isSuccess;
        }

        public bool delete(Travel_Object.Country objCountry)
        {
            Country_Sql();
            objDA.Execute("DELETE FROM Countries WHERE CountryId=" + objCountry.CountryId);
            return objDA.isSuccess;
        }
    }
}
