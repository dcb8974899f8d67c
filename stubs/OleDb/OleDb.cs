// Stand-in for System.Data.OleDb with the Jet provider (Windows only): reads the workbook with ExcelDataReader.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private string path;
        internal Dictionary<string, List<object[]>> Sheets;

        public OleDbConnection(string connectionString)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            path = Regex.Match(connectionString, @"Data Source=(\w:\\)?([^;]*)").Groups[2].Value.Replace('\\', '/');
        }

        public ConnectionState State => Sheets == null ? ConnectionState.Closed : ConnectionState.Open;

        /// <summary>
        /// Calling Open on an already open connection rereads the workbook in this stub, unlike
        /// System.Data.OleDb, which throws InvalidOperationException.
        /// </summary>
        public void Open()
        {
            var sheets = new Dictionary<string, List<object[]>>(StringComparer.OrdinalIgnoreCase);
            using var stream = File.OpenRead(path);
            using var reader = ExcelReaderFactory.CreateReader(stream);
            do
            {
                var rows = sheets[reader.Name] = new List<object[]>();
                while (reader.Read())
                    rows.Add(Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue).ToArray());
            } while (reader.NextResult());
            Sheets = sheets;
        }

        public void Close() => Sheets = null;

        public void Dispose()
        {
            Close();
            path = null;
        }
    }

    public class OleDbCommand
    {
        private readonly string cmdText;
        private readonly OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            this.cmdText = cmdText;
            this.connection = connection;
        }

        public OleDbDataReader ExecuteReader()
        {
            if (connection.State != ConnectionState.Open)
                throw new InvalidOperationException("Connection not open");
            Match sheet = Regex.Match(cmdText.Trim(), @"^select \* from \[(.+)\$]$", RegexOptions.IgnoreCase);
            if (!sheet.Success || !connection.Sheets.TryGetValue(sheet.Groups[1].Value, out var rows))
                throw new InvalidOperationException("Cannot run " + cmdText);
            return new OleDbDataReader(rows);
        }
    }

    public class OleDbDataReader
    {
        private readonly List<object[]> rows;
        private int row;

        internal OleDbDataReader(List<object[]> rows) => this.rows = rows;

        public bool Read() => ++row < rows.Count;

        public object this[string name]
        {
            get
            {
                int column = Array.IndexOf(rows[0], name);
                if (column < 0)
                    throw new IndexOutOfRangeException(name);
                return rows[row][column] ?? DBNull.Value;
            }
        }
    }
}
