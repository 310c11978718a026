/*
 * Reads and writes rows of a place table that the caller names through tableName. Each such table
 * must share one layout: Id, Address, Name, Rank, Description, PhoneNumber, Fax, X, Y, ProvinceId,
 * four image columns and View, in the order insert relies on. Each method reconnects through
 * Place_Sql, and the table name is pasted into the SQL text, so it must exactly name an existing
 * table.
 */
using System;
using System.Data;

namespace DataAccess
{
    public class PlaceSql
    {
        string strConnection = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
        DBAccess objDA = new DBAccess();

        public void Place_Sql()
        {
            objDA.Connect(strConnection);
            objDA.Open();
        }

        public DataTable select(int Id,String tableName)
        {
            Place_Sql();
            // Id 0 returns the whole table; select(5, "Hotels") runs SELECT * FROM Hotels WHERE
            // Id=5.
            if (Id == 0)
            {
                return objDA.CreatTable("SELECT * FROM " + tableName);
            }
            else
                return objDA.CreatTable("SELECT * FROM "+tableName+" WHERE Id=" + Id);
        }

        public bool insert(Travel_Object.Place objPlace, String tableName)
        {
            // Without a column list, the thirteen values fill the table's insertable columns in
            // order, so the Id column must be one the server fills itself, such as an identity
            // column.
            Place_Sql();
            // The third value is always 0, so every new place starts with Rank 0. X and Y go as
            // parameters, so the current culture's decimal separator can't split the value list.
            objDA.Execute("INSERT INTO "
                +tableName
                +" VALUES(@Address"
                + ",@Name"
                + ",0,@Description"
                + ",@PhoneNumber"
                + ",@Fax"
                + ",@X"
                + ",@Y"
                + "," + objPlace.ProvinceId
                + ",@Image1"
                + ",@Image2"
                + ",@Image3"
                + ",@Image4"
                + "," + objPlace.View
                + ")",
                DBAccess.Parameter("@Address", objPlace.Address),
                DBAccess.Parameter("@Name", objPlace.Name),
                DBAccess.Parameter("@Description", objPlace.Description),
                DBAccess.Parameter("@PhoneNumber", objPlace.PhoneNumber),
                DBAccess.Parameter("@Fax", objPlace.Fax),
                DBAccess.Parameter("@X", objPlace.X),
                DBAccess.Parameter("@Y", objPlace.Y),
                DBAccess.Parameter("@Image1", objPlace.Image1),
                DBAccess.Parameter("@Image2", objPlace.Image2),
                DBAccess.Parameter("@Image3", objPlace.Image3),
                DBAccess.Parameter("@Image4", objPlace.Image4));
            return objDA.isSuccess;
        }

        public bool update(Travel_Object.Place objPlace, String tableName)
        {
            Place_Sql();
            // Rank is not in the SET list, so an update keeps the stored rank. [View] stays
            // bracketed because VIEW is a reserved word in T-SQL. ProvinceId and View are pasted
            // as text, so ProvinceId 3 and View 10 give ProvinceId=3 and [View] =10.
            objDA.Execute("UPDATE "+tableName
                +" SET Address =@Address"
                + ",Name =@Name"
                + ", Description = @Description"
                + ",PhoneNumber =@PhoneNumber"
                + ",Fax = @Fax"
                + ", X=@X"
                + ", Y=@Y"
                + ", ProvinceId=" + objPlace.ProvinceId
                + ", Image1 =@Image1"
                + ",Image2 =@Image2"
                + ",Image3 =@Image3"
                + ",Image4 =@Image4"
                + ", [View] =" + objPlace.View
                + " WHERE Id=" + objPlace.Id,
                DBAccess.Parameter("@Address", objPlace.Address),
                DBAccess.Parameter("@Name", objPlace.Name),
                DBAccess.Parameter("@Description", objPlace.Description),
                DBAccess.Parameter("@PhoneNumber", objPlace.PhoneNumber),
                DBAccess.Parameter("@Fax", objPlace.Fax),
                DBAccess.Parameter("@X", objPlace.X),
                DBAccess.Parameter("@Y", objPlace.Y),
                DBAccess.Parameter("@Image1", objPlace.Image1),
                DBAccess.Parameter("@Image2", objPlace.Image2),
                DBAccess.Parameter("@Image3", objPlace.Image3),
                DBAccess.Parameter("@Image4", objPlace.Image4));
            return objDA.isSuccess;
        }

        public bool delete(Travel_Object.Place objPlace, String tableName)
        {
            Place_Sql();
            // Only the row with this Id in the named table is removed, and a missing row still
            // returns true.
            objDA.Execute("DELETE FROM "+tableName+" WHERE Id=" + objPlace.Id);
            return objDA.isSuccess;
        }
    }
}
