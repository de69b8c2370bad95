// Stand-in for ODP.NET's OracleDataAdapter: fills through Npgsql, then upper-cases the column
// names, as Oracle returns unquoted names.
using System.Data;
using Npgsql;

namespace Oracle.DataAccess.Client
{
    public class OracleDataAdapter
    {
        public OracleDataAdapter(OracleCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
        {
            SelectCommand = new OracleCommand();
            SelectCommand.CommandText = selectCommandText;
            SelectCommand.Connection = selectConnection;
        }

        public OracleCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet)
        {
            int satir = new NpgsqlDataAdapter(SelectCommand.Hazirla()).Fill(dataSet);
            // Renames the columns of every table in the set, not only the one filled.
            foreach (DataTable tablo in dataSet.Tables)
            {
                BuyukHarfYap(tablo);
            }
            return satir;
        }

        public int Fill(DataTable dataTable)
        {
            int satir = new NpgsqlDataAdapter(SelectCommand.Hazirla()).Fill(dataTable);
            BuyukHarfYap(dataTable);
            return satir;
        }

        private static void BuyukHarfYap(DataTable tablo)
        {
            foreach (DataColumn kolon in tablo.Columns)
            {
                // Quoted lower-case aliases are upper-cased too, unlike Oracle.
                kolon.ColumnName = kolon.ColumnName.ToUpperInvariant();
            }
        }
    }
}
