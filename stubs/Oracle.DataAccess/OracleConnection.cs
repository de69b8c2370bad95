// Stand-in for ODP.NET's OracleConnection (Oracle.DataAccess.Client), which no registry serves here:
// it keeps Oracle's connection string keys and opens a PostgreSQL connection through Npgsql.
// "Data Source" is Oracle's easy-connect host[:port]/service, the service naming the PostgreSQL
// database; "User Id" and "Password" name the role.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Oracle.DataAccess.Client
{
    public class OracleConnection
    {
        internal readonly NpgsqlConnection Baglanti;

        public OracleConnection(string connectionString)
        {
            DbConnectionStringBuilder oracle = new DbConnectionStringBuilder();
            oracle.ConnectionString = connectionString;
            string kaynak = Deger(oracle, "Data Source").TrimStart('/');
            int bolu = kaynak.IndexOf('/');
            string sunucu = bolu < 0 ? kaynak : kaynak.Substring(0, bolu);
            NpgsqlConnectionStringBuilder postgre = new NpgsqlConnectionStringBuilder();
            postgre.Database = bolu < 0 ? null : kaynak.Substring(bolu + 1);
            int ikinokta = sunucu.IndexOf(':');
            postgre.Host = ikinokta < 0 ? sunucu : sunucu.Substring(0, ikinokta);
            if (ikinokta >= 0)
            {
                postgre.Port = int.Parse(sunucu.Substring(ikinokta + 1));
            }
            postgre.Username = Deger(oracle, "User Id");
            postgre.Password = Deger(oracle, "Password");
            Baglanti = new NpgsqlConnection(postgre.ConnectionString);
        }

        private static string Deger(DbConnectionStringBuilder baglanti, string anahtar)
        {
            object deger;
            return baglanti.TryGetValue(anahtar, out deger) ? deger.ToString() : "";
        }

        public ConnectionState State
        {
            get { return Baglanti.State; }
        }

        public void Open()
        {
            Baglanti.Open();
        }

        public void Close()
        {
            Baglanti.Close();
        }
    }
}
