// Stand-in for the Jet 4.0 OLE DB provider's Excel driver (System.Data.OleDb), which runs on Windows
// only. The connection string's Data Source is an .xls workbook, read through ExcelDataReader; the
// first row of each sheet names its columns, as HDR=YES asks, and ExecuteReader answers
// "Select col,... FROM [Sheet$]" with those columns of that sheet in that order.
using System.Data.Common;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        readonly string dataSource;
        internal DataSet Workbook;

        public OleDbConnection(string connectionString)
        {
            // Only Data Source is read here, so HDR and other Extended Properties are ignored and
            // the first row is always taken as column names; the Jet driver honours HDR=NO.
            dataSource = (string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"];
        }

        public void Open()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            DataSet workbook = new DataSet();
            using (FileStream stream = File.OpenRead(dataSource))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    DataTable sheet = workbook.Tables.Add(reader.Name + "$");
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        for (int i = 0; i < values.Length; i++)
                            values[i] = reader.GetValue(i);
                        // Columns are typed object, where the Jet driver picks one type per column
                        // by sampling the first rows.
                        if (sheet.Columns.Count == 0)
                            foreach (object name in values)
                                sheet.Columns.Add(Convert.ToString(name), typeof(object));
                        else
                            sheet.Rows.Add(values);
                    }
                } while (reader.NextResult());
            }
            Workbook = workbook;
        }

        public void Dispose()
        {
            Workbook = null;
        }
    }

    public class OleDbCommand
    {
        static readonly Regex Select = new Regex(@"^\s*Select\s+(.+)\s+FROM\s+\[(.+)\]\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        readonly string commandText;
        readonly OleDbConnection connection;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
        }

        public DbDataReader ExecuteReader()
        {
            if (connection.Workbook == null)
                throw new InvalidOperationException("ExecuteReader requires an open connection.");
            Match select = Select.Match(commandText);
            DataTable sheet = connection.Workbook.Tables[select.Groups[2].Value]
                ?? throw new InvalidOperationException("The workbook has no sheet " + select.Groups[2].Value + ".");
            string[] columns = select.Groups[1].Value.Split(',');
            for (int i = 0; i < columns.Length; i++)
                columns[i] = columns[i].Trim();
            return new DataView(sheet).ToTable(false, columns).CreateDataReader();
        }
    }
}
