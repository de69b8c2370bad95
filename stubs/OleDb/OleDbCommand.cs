// Stand-in for System.Data.OleDb's OleDbCommand off Windows: runs through the Oracle.DataAccess
// stand-in's OracleCommand on the connection's Oracle session.
using Oracle.DataAccess.Client;

namespace System.Data.OleDb
{
    public class OleDbCommand : IDisposable
    {
        private readonly OracleCommand komut = new OracleCommand();

        public string CommandText
        {
            get { return komut.CommandText; }
            set { komut.CommandText = value; }
        }

        public CommandType CommandType
        {
            get { return komut.CommandType; }
            set { komut.CommandType = value; }
        }

        public int CommandTimeout
        {
            get { return komut.CommandTimeout; }
            set { komut.CommandTimeout = value; }
        }

        public OleDbConnection Connection { get; set; }

        public int ExecuteNonQuery()
        {
            return OracleKomutu().ExecuteNonQuery();
        }

        /// <summary>
        /// A null or unopened Connection fails with NullReferenceException here; System.Data.OleDb
        /// throws InvalidOperationException.
        /// </summary>
        internal OracleCommand OracleKomutu()
        {
            komut.Connection = Connection.Baglanti;
            return komut;
        }

        public void Dispose()
        {
            komut.Dispose();
        }
    }
}
