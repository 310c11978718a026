/*
 * Reads and writes Provinces rows through one DBAccess instance. select returns a DataTable, and
 * the writes return DBAccess.isSuccess, which is false only when the statement threw.
 */
using System.Data;

namespace DataAccess
{
    /// <summary>
    /// Each call re-creates and reopens the shared DBAccess connection before running its
    /// statement; DBAccess.Connect closes the previous connection.
    /// </summary>
    public class ProvincesSql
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
            // A nonzero argument is a CountryId, not a ProvinceId: select(4) returns every
            // province of country 4, while update and delete key on ProvinceId.
            if (Id == 0)
            {
                return objDA.CreatTable("SELECT * FROM Provinces");
            }
            else
                return objDA.CreatTable("SELECT * FROM Provinces WHERE CountryId=" + Id);
        }

        public bool insert(Travel_Object.Provinces objProvinces)
        {
            Country_Sql();
            // The country id is pasted between the two parameters in column order, so CountryId 4
            // yields VALUES(@ProvinceName,4,@Description).
            objDA.Execute("INSERT INTO Provinces VALUES(@ProvinceName," + objProvinces.CountryId + ",@Description)",
                DBAccess.Parameter("@ProvinceName", objProvinces.ProvinceName),
                DBAccess.Parameter("@Description", objProvinces.Description));
            return objDA.isSuccess;
        }

        public bool update(Travel_Object.Provinces objProvinces)
        {
            Country_Sql();
            // Changing CountryId here moves the province to another country; the row itself is
            // found by ProvinceId.
            objDA.Execute("UPDATE Provinces SET ProvinceName =@ProvinceName,CountryId =" + objProvinces.CountryId + ", Description = @Description WHERE ProvinceId=" + objProvinces.ProvinceId,
                DBAccess.Parameter("@ProvinceName", objProvinces.ProvinceName),
                DBAccess.Parameter("@Description", objProvinces.Description));
            return objDA.isSuccess;
        }

        public bool delete(Travel_Object.Provinces objProvinces)
        {
            Country_Sql();
            // A ProvinceId with no row still returns true.
            objDA.Execute("DELETE FROM Provinces WHERE ProvinceId=" + objProvinces.ProvinceId);
            return objDA.isSuccess;
        }
    }
}
