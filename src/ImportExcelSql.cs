/*
 * Copies worksheets of an Excel workbook into SQL Server tables. Each public import method fixes a
 * SQL Server connection string, a query over one worksheet and a destination table, then hands
 * them to import. import opens the workbook through the Jet OLE DB provider, reads the sheet with
 * a data reader and streams the rows into the table with SqlBulkCopy. The outcome is returned and
 * also kept in isSuccess.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace DataAccess
{
    public class ImportExcelSql
    {
       /// <summary>
       /// Holds the result of the latest import call. If ExecuteReader throws, it keeps the true
       /// set by the successful open.
       /// </summary>
       public bool isSuccess = true;

        public bool importCategory(string excelFile)
        {
            string mySqlCon = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
            // Worksheets are addressed as [Name$]. With no column mappings, SqlBulkCopy matches
            // columns by position, so the selected order must match the destination table's column
            // order.
            string myExcelCommand = "Select CategoryId,CategoryName FROM [Categories$]";
            string mySourceConstr = excelFile;
            String tableName="Categories";        
            return import(mySourceConstr, mySqlCon, myExcelCommand, tableName);
        }
        public bool importLanguage(string excelFile)
        {
            string mySqlCon = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
            string myExcelCommand = "Select LanguageId,LanguageName,Flag FROM [Languages$]";
            string mySourceConstr = excelFile;
            String tableName = "Languages";
            return import(mySourceConstr, mySqlCon, myExcelCommand, tableName);
        }
        public bool importConversation(string excelFile)
        {
            string mySqlCon = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
            // The sheet is named Conversation while the destination table is Conversations.
            string myExcelCommand = "Select Id,LanguageId,CategoryId,Content,BatchId FROM [Conversation$]";
            string mySourceConstr = excelFile;
            String tableName = "Conversations";
            return import(mySourceConstr, mySqlCon, myExcelCommand, tableName);
        }
        public bool importCountries(string excelFile)
        {
            string mySqlCon = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
            string myExcelCommand = "Select CountryId,CountryName,Flag,Description FROM [Countries$]";
            string mySourceConstr = excelFile;
            String tableName = "Countries";
            return import(mySourceConstr, mySqlCon, myExcelCommand, tableName);
        }
        public bool importProvinces(string excelFile)
        {
            string mySqlCon = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
            string myExcelCommand = "Select ProvinceId,ProvinceName,CountryId,Description FROM [Provinces$]";
            string mySourceConstr = excelFile;
            String tableName = "Provinces";
            return import(mySourceConstr, mySqlCon, myExcelCommand, tableName);
        }
        public bool importHospitals(string excelFile)
        {
            string mySqlCon = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
            // The \t escapes are tab characters, which the query parser treats as whitespace
            // between column names. The same column list is read for the restaurant, hotel,
            // landscape and transportation sheets.
            string myExcelCommand = "Select Id,\tAddress\t,Name\t,Rank\t,Description\t,PhoneNumber\t,Fax\t,X\t,Y\t,ProvinceId\t,Image1\t,Image2\t,Image3\t,Image4,View FROM [Hospitals$]";
            string mySourceConstr = excelFile;
            String tableName = "Hospitals";
            return import(mySourceConstr, mySqlCon, myExcelCommand, tableName);
        }
        public bool importRestaurants(string excelFile)
        {
            string mySqlCon = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
            string myExcelCommand = "Select Id,\tAddress\t,Name\t,Rank\t,Description\t,PhoneNumber\t,Fax\t,X\t,Y\t,ProvinceId\t,Image1\t,Image2\t,Image3\t,Image4,View FROM [Restaurants$]";
            string mySourceConstr = excelFile;
            String tableName = "Restaurants";
            return import(mySourceConstr, mySqlCon, myExcelCommand, tableName);
        }
        public bool importHotels(string excelFile)
        {
            string mySqlCon = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
            string myExcelCommand = "Select Id,\tAddress\t,Name\t,Rank\t,Description\t,PhoneNumber\t,Fax\t,X\t,Y\t,ProvinceId\t,Image1\t,Image2\t,Image3\t,Image4,View FROM [Hotels$]";
            string mySourceConstr = excelFile;
            String tableName = "Hotels";
            return import(mySourceConstr, mySqlCon, myExcelCommand, tableName);
        }
        public bool importLandscapes(string excelFile)
        {
            string mySqlCon = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
            string myExcelCommand = "Select Id,\tAddress\t,Name\t,Rank\t,Description\t,PhoneNumber\t,Fax\t,X\t,Y\t,ProvinceId\t,Image1\t,Image2\t,Image3\t,Image4,View FROM [Landscapes$]";
            string mySourceConstr = excelFile;
            String tableName = "Landscapes";
            return import(mySourceConstr, mySqlCon, myExcelCommand, tableName);
        }
        public bool importTransportation(string excelFile)
        {
            string mySqlCon = "Data Source=dbserver.example\\SQLEXPRESS;Initial Catalog=MobileTravelGuide;Integrated Security=True";
            string myExcelCommand = "Select Id,\tAddress\t,Name\t,Rank\t,Description\t,PhoneNumber\t,Fax\t,X\t,Y\t,ProvinceId\t,Image1\t,Image2\t,Image3\t,Image4,View FROM [Transportation$]";
            string mySourceConstr = excelFile;
            // The sheet is Transportation but the table is Transportations.
            String tableName = "Transportations";
            return import(mySourceConstr, mySqlCon, myExcelCommand, tableName);
        }


        private bool import(string sourceFile, string sqlCon, string sqlCommand, string tableName)
        {       
            // Excel 8.0 selects the .xls workbook format. HDR=YES takes the sheet's first row as
            // column names, so that row is not copied as data.
            String excelConString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sourceFile + ";Extended Properties=\"Excel 8.0;HDR=YES;\"";
            using (OleDbConnection excelCon = new OleDbConnection(excelConString))
            {
                OleDbCommand excelCommand = new OleDbCommand(sqlCommand, excelCon);
                try
                {
                    // A workbook that can't be opened, such as a missing file, ends the import
                    // with false before any SQL work.
                    excelCon.Open();
                    isSuccess = true;
                }
                catch
                {
                    isSuccess = false;
                    return isSuccess;
                }
                // ExecuteReader sits outside any try, so an unknown sheet or column name throws to
                // the caller instead of returning false.
                using (System.Data.Common.DbDataReader dr = excelCommand.ExecuteReader())
                {
                    // The bulk copy opens its own connection from the connection string. Without
                    // SqlBulkCopyOptions.KeepIdentity, the destination assigns any identity column
                    // instead of using the sheet's ids.
                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(sqlCon))
                    {
                        try
                        {
                            bulkCopy.DestinationTableName = tableName;
                            bulkCopy.WriteToServer(dr);
                            isSuccess = true;
                        }
                        catch
                        {
                            // Any failure while writing, such as a type or column mismatch or an
                            // unreachable server, is reported only as false.
                            isSuccess = false;
                        }
                    }
                    return isSuccess;
                }
            }
        }


    }
}
