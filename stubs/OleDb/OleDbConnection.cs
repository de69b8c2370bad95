// Stand-in for System.Data.OleDb's OleDbConnection, compiled into OracleKutuphanem off Windows, where
// Mono's OleDb is not implemented. On Open it hands on to the Oracle.DataAccess stand-in, taking
// "User ID", "password" and "Data Source" from the OLE DB connection string.
using System.Data.Common;
using Oracle.DataAccess.Client;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal OracleConnection Baglanti;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }

        public ConnectionState State
        {
            get { return Baglanti == null ? ConnectionState.Closed : Baglanti.State; }
        }

        public void Open()
        {
            if (Baglanti == null)
            {
                DbConnectionStringBuilder oledb = new DbConnectionStringBuilder();
                oledb.ConnectionString = ConnectionString;
                DbConnectionStringBuilder oracle = new DbConnectionStringBuilder();
                oracle["Data Source"] = oledb["Data Source"];
                oracle["User Id"] = oledb["User ID"];
                oracle["Password"] = oledb["password"];
                Baglanti = new OracleConnection(oracle.ConnectionString);
            }
            Baglanti.Open();
        }

        public void Close()
        {
            Baglanti.Close();
        }
    }
}
