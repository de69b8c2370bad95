// Stand-in for ODP.NET's OracleCommand: the Oracle SQL is turned into PostgreSQL's (OracleSql) and
// run by an NpgsqlCommand on the connection's PostgreSQL session.
using System;
using System.Data;
using Npgsql;

namespace Oracle.DataAccess.Client
{
    public class OracleCommand : IDisposable
    {
        private readonly NpgsqlCommand komut = new NpgsqlCommand();

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; } = CommandType.Text;

        public OracleConnection Connection { get; set; }

        public int CommandTimeout
        {
            get { return komut.CommandTimeout; }
            set { komut.CommandTimeout = value; }
        }

        /// <summary>
        /// Npgsql's collection, not ODP.NET's OracleParameterCollection.
        /// </summary>
        public NpgsqlParameterCollection Parameters
        {
            get { return komut.Parameters; }
        }

        public int ExecuteNonQuery()
        {
            return Hazirla().ExecuteNonQuery();
        }

        internal NpgsqlCommand Hazirla()
        {
            // The text is rewritten into PostgreSQL on every run; ODP.NET sends it unchanged.
            komut.CommandText = OracleSql.Cevir(CommandText);
            komut.CommandType = CommandType;
            komut.Connection = Connection.Baglanti;
            return komut;
        }

        public void Dispose()
        {
            komut.Dispose();
        }
    }
}
