using System;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
    /// <summary>
    /// One connection per instance. isSuccess holds the result of the last Open, Close or Execute
    /// call only, so callers must read it straight after the call they care about.
    /// </summary>
    public class DBAccess
    {
        private SqlConnection sqlCon;         //sqlCon to connect to SQL Server database
        public bool isSuccess = true;
        public string exp;

        /// <summary>
        /// Empty entry point; it does nothing when run.
        /// </summary>
        private static void Main()
        {
        }


        // Connection to Database; the previous connection is closed so it goes back to the pool
         public SqlConnection Connect(string strConnectionString)
        {
            if (sqlCon != null)
                sqlCon.Close();
            return sqlCon = new SqlConnection(strConnectionString);
        }

        //Open link to Database
        public bool Open()
        {
            // A failed open is reported only through isSuccess; Execute on the unopened connection
            // then sets isSuccess to false, and CreatTable and CreateDataset throw from ADO.NET.
            try
            {
                sqlCon.Open();
                isSuccess = true;
            }
            catch (Exception)
            {
                isSuccess = false;
            }
            return isSuccess;
        }

        //Close link to database
        public bool Close()
        {
            try
            {
                sqlCon.Close();
                isSuccess = true;
            }
            catch (Exception)
            {
                isSuccess = false;
            }
            return isSuccess;
        }

        //Execute a query
        public void Execute(string strQuery)
        {
            SqlCommand sqlCmd = new SqlCommand(strQuery, sqlCon);
            try
            {
                sqlCmd.ExecuteNonQuery();
                isSuccess = true;
            }
            catch (Exception ex)
            {
                isSuccess = false;
                exp = ex.ToString();
            }
            finally
            {
                sqlCmd.Dispose();
            }
        }

        //Execute a query with parameters
        public void Execute(string strQuery, params SqlParameter[] parameters)
        {
            SqlCommand sqlCmd = new SqlCommand(strQuery, sqlCon);
            sqlCmd.Parameters.AddRange(parameters);
            try
            {
                sqlCmd.ExecuteNonQuery();
                isSuccess = true;
            }
            catch (Exception ex)
            {
                isSuccess = false;
                exp = ex.ToString();
            }
            finally
            {
                sqlCmd.Dispose();
            }
        }

        /// <summary>
        /// Null values become an empty string, so a null field is stored as '' rather than as a
        /// database NULL.
        /// </summary>
        internal static SqlParameter Parameter(string name, object value)
        {
            return new SqlParameter(name, value ?? string.Empty);
        }

        //Tao datatable
        public DataTable CreatTable(string sql)
        {
            DataTable tblResult = new DataTable();
            SqlDataAdapter sqlAdapter = new SqlDataAdapter(sql, sqlCon);
            sqlAdapter.Fill(tblResult);
            return tblResult;
        }

        public DataSet CreateDataset(string sql)
        {
            DataSet dsResult = new DataSet();
            SqlDataAdapter sqlAdapter = new SqlDataAdapter(sql, sqlCon);
            sqlAdapter.Fill(dsResult);
            return dsResult;
        }


    }
}
