/*
 * Builds and keeps the database connections the library uses: SQL Server, a Jet OLE DB file
 * database, and Oracle through both ODP.NET and OLE DB. The instance method baglan turns the four
 * Sql properties into SqlBaglanti and opens it, while the static setup methods write connections
 * and strings into static fields that other classes, such as Orachle and OrachleOle, read
 * directly. The Oracle setup methods create and open their connection once, optionally switch the
 * session schema, and later only reopen it; the State methods report whether those connections are
 * open.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using Oracle.DataAccess.Client;

namespace OracleKutuphanem
{
    public class mytype
    {
        /// <summary>
        /// Filled and opened only by baglan; separate from the static SqlBaglanti_S that
        /// sqlbaglantiayarla builds.
        /// </summary>
        public SqlConnection SqlBaglanti;
        public OracleConnection OrachleBaglanti;
        public string Sirketno;
        public string Donemno;
        string sqladi;
        string sqlkuladi;
        string sqlkulsifre;
        string veritaban;
        /// <summary>
        /// Sqladi, Sqlkuladi, Sqlkulsifre and SqlVeritaban are read when baglan runs, so they must
        /// be set before it; changing them later does not touch a connection already built.
        /// </summary>
        public string Sqladi
        {
            get { return sqladi; }
            set { sqladi = value; }
        }
        public string Sqlkuladi
        {
            get { return sqlkuladi; }
            set { sqlkuladi = value; }
        }
        public string Sqlkulsifre
        {
            get { return sqlkulsifre; }
            set { sqlkulsifre = value; }
        }
        public string SqlVeritaban
        {
            get { return veritaban; }
            set { veritaban = value; }
        }
        /// <summary>
        /// Holds the same text as the connection string of SqlBaglanti_S, written by
        /// sqlbaglantiayarla; sqlconnect_stringsql2 pairs the same way with SqlBaglanti_S2.
        /// </summary>
        public static string sqlconnect_string;
        public static string sqlconnect_stringsql2;
        public static SqlConnection SqlBaglanti_S;
        public static SqlConnection SqlBaglanti_S2;
        public static OleDbConnection olebaglanti;
        public static Oracle.DataAccess.Client.OracleConnection orachlebaglanti;
        public static OleDbConnection OrachleOlebaglanti;
        public void baglan()
        {
            // Connect Timeout=0 makes Open wait without limit for the server instead of failing
            // after a set time.
            SqlBaglanti = new SqlConnection("workstation id=Evrorel;packet size=4096;user id=" + sqlkuladi + ";password =" + sqlkulsifre + ";data source=" + sqladi + ";persist security info=False;Trusted_Connection=False;initial catalog=" + veritaban + ";MultipleActiveResultSets=True;Connect Timeout=0");
            {
                try
                {
                    // Clearing this string's pool first makes Open get a new physical connection
                    // rather than a pooled one. Errors from either call are caught and discarded,
                    // so a failed open shows only in SqlBaglanti.State.
                    SqlConnection.ClearPool(SqlBaglanti);
                    SqlBaglanti.Open();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Builds SqlBaglanti_S with a 15-second connect timeout and stores the same string,
        /// without opening anything; it then clears every SqlClient pool in the process, not just
        /// this one.
        /// </summary>
        public static void sqlbaglantiayarla(string sqladi, string sqlkuladi, string sqlkulsifre, string veritaban)
        {
            SqlBaglanti_S = new SqlConnection("workstation id=Evrorel;packet size=4096;user id=" + sqlkuladi + ";password =" + sqlkulsifre + ";data source=" + sqladi + ";persist security info=False;Trusted_Connection=False;initial catalog=" + veritaban + ";MultipleActiveResultSets=True;Connect Timeout=15");
            sqlconnect_string = "workstation id=Evrorel;packet size=4096;user id=" + sqlkuladi + ";password =" + sqlkulsifre + ";data source=" + sqladi + ";persist security info=False;Trusted_Connection=False;initial catalog=" + veritaban + ";MultipleActiveResultSets=True;Connect Timeout=15";
            {
                try
                {
                    SqlConnection.ClearAllPools();
                    SqlConnection.ClearPool(SqlBaglanti_S);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Like sqlbaglantiayarla for a second server, but its string has no Trusted_Connection key
        /// and only its own pool is cleared.
        /// </summary>
        public static void sqlbaglantiayarlaServer2(string sqladi, string sqlkuladi, string sqlkulsifre, string veritaban)
        {
            SqlBaglanti_S2 = new SqlConnection("workstation id=Evrorel;packet size=4096;user id=" + sqlkuladi + ";password =" + sqlkulsifre + ";data source=" + sqladi + ";persist security info=False;initial catalog=" + veritaban + ";MultipleActiveResultSets=True;Connect Timeout=15");
            sqlconnect_stringsql2 = "workstation id=Evrorel;packet size=4096;user id=" + sqlkuladi + ";password =" + sqlkulsifre + ";data source=" + sqladi + ";persist security info=False;initial catalog=" + veritaban + ";MultipleActiveResultSets=True;Connect Timeout=15";
            {
                try
                {
                    SqlConnection.ClearPool(SqlBaglanti_S2);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Takes a whole connection string for SqlBaglanti_S and leaves sqlconnect_string
        /// unchanged, so the two can then differ.
        /// </summary>
        public static void sqlbaglantiayarla_Test(string connstring)
        {
            SqlBaglanti_S = new SqlConnection(connstring);
            {
                try
                {
                    SqlConnection.ClearPool(SqlBaglanti_S);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Builds olebaglanti without opening it. Only an empty string leaves out the password key;
        /// a null sifre takes the else branch and concatenates as an empty password value.
        /// </summary>
        public static void oledbbaglantiayarla(string veritabanıyol, string sifre)
        {
            if (sifre == "")
            {
                olebaglanti = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + veritabanıyol + ";Persist Security Info=True");
            }

            else
            {
                olebaglanti = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + veritabanıyol + ";Persist Security Info=True;Jet OLEDB:Database Password=" + sifre);
            }

        }
        private static string SemaAdiDogrula(string database)
        {
            // Allows an unquoted name that starts with a letter followed by letters, digits, _, $
            // or #, or any double-quoted text without inner quotes: HR_2 and "my schema" pass,
            // while 2HR and my schema throw. The name is returned unchanged for concatenation into
            // ALTER SESSION.
            if (database == null || !Regex.IsMatch(database, "^([A-Za-z][A-Za-z0-9_$#]*|\"[^\"]+\")$"))
            {
                throw new ArgumentException("Invalid schema name", "database");
            }
            return database;
        }
        public static bool OrachleOlebaglantiayarla(string Datasource, string kulladi, string sifre, string database)
        {
            // The connection is created and the schema set only on the first call that opens it.
            // Later calls just reopen it and ignore every argument, even different credentials.
            if (OrachleOlebaglanti == null)
            {
                string baglantistring = "Provider=OraOLEDB.Oracle;User ID=" + kulladi + ";password=" + sifre + ";Data Source=" + Datasource + ";Persist Security Info=False";
                OrachleOlebaglanti = new OleDbConnection(baglantistring);
                // Open runs after the field is assigned, so if it throws, the field stays set to a
                // closed connection and a later call takes the reopen branch, skipping the schema
                // step.
                OrachleOlebaglanti.Open();
                // A null database fails this test and then SemaAdiDogrula throws.
                try
                {
                    if (database != "")
                    {
                        OleDbCommand komut = new OleDbCommand();
                        komut.CommandType = CommandType.Text;
                        string dbcommand = "ALTER SESSION SET CURRENT_SCHEMA=" + SemaAdiDogrula(database);
                        komut.CommandText = dbcommand;
                        komut.Connection = OrachleOlebaglanti;
                        komut.ExecuteNonQuery();
                        komut.Dispose();
                        komut = null;
                    }
                }
                catch
                {
                    // A schema that can't be set leaves no connection behind, so the next call
                    // opens a new one and sets its schema.
                    OrachleOlebaglanti.Close();
                    OrachleOlebaglanti = null;
                    throw;
                }
                return true;
            }
            else
            {
                if (OrachleOlebaglanti.State != ConnectionState.Open)
                {
                    OrachleOlebaglanti.Open();
                    return true;
                }
                else
                {
                    return true;
                }

            }
        }
        /// <summary>
        /// The ODP.NET twin of OrachleOlebaglantiayarla, with the same once-only creation, schema
        /// step and reopen rules; its string sets a 100-second connect timeout and a 120-second
        /// Connection Lifetime.
        /// </summary>
        public static bool orachlebaglantiayarla(string Datasource, string kulladi, string sifre, string database)
        {
            if (orachlebaglanti == null)
            {
                string baglantistring = "Data Source=" + Datasource + ";User Id=" + kulladi + ";Password=" + sifre + ";Connection Lifetime=120;Connection Timeout=100;";
                orachlebaglanti = new OracleConnection(baglantistring);
                // As in the OLE DB method, a throw here leaves orachlebaglanti assigned but
                // closed.
                orachlebaglanti.Open();
                try
                {
                    if (database != "")
                    {
                        OracleCommand komut = new OracleCommand();
                        komut.CommandType = CommandType.Text;
                        string dbcommand = "ALTER SESSION SET CURRENT_SCHEMA=" + SemaAdiDogrula(database);
                        komut.CommandText = dbcommand;
                        komut.Connection = orachlebaglanti;
                        komut.ExecuteNonQuery();
                        komut.Dispose();
                        komut = null;
                    }
                }
                catch
                {
                    // A schema that can't be set leaves no connection behind, so the next call
                    // opens a new one and sets its schema.
                    orachlebaglanti.Close();
                    orachlebaglanti = null;
                    throw;
                }
                
                return true;
            }
            else
            {
                if (orachlebaglanti.State != ConnectionState.Open)
                {
                    orachlebaglanti.Open();
                    return true;
                }
                else
                {
                    return true;
                }
            }

        }
        /// <summary>
        /// Requires orachlebaglantiayarla to have assigned orachlebaglanti; while it is null,
        /// reading State throws NullReferenceException.
        /// </summary>
        public static bool OrachleBaglantiState()
        {
            if (orachlebaglanti.State == ConnectionState.Open)
            {
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Same precondition, with OrachleOlebaglantiayarla and OrachleOlebaglanti.
        /// </summary>
        public static bool OrachleOleBaglantiState()
        {
            if (OrachleOlebaglanti.State == ConnectionState.Open)
            {
                return true;
            }
            else
                return false;
        }
    }
}
