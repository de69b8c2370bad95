// Stand-in for System.Data.OleDb's OleDbDataAdapter off Windows: fills through the Oracle.DataAccess
// stand-in's OracleDataAdapter.
using Oracle.DataAccess.Client;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand();
            SelectCommand.CommandText = selectCommandText;
            SelectCommand.Connection = selectConnection;
        }

        public OleDbCommand SelectCommand { get; set; }

        /// <summary>
        /// An unopened connection throws here; the OleDb adapter opens and closes it itself.
        /// </summary>
        public int Fill(DataSet dataSet)
        {
            return new OracleDataAdapter(SelectCommand.OracleKomutu()).Fill(dataSet);
        }

        public int Fill(DataTable dataTable)
        {
            return new OracleDataAdapter(SelectCommand.OracleKomutu()).Fill(dataTable);
        }
    }
}
