/*
 * Tests mytype's connection setup against a server process that the xUnit class fixture starts
 * once for the test class. The fixture picks a free loopback port, starts the server with a fixed
 * user, password and database, and waits for its first output line. The tests cover mytype's
 * instance connection, its static shared connections and connection strings, and its OLE DB
 * connection string. Each setup call overwrites the static members, so every test sets them before
 * opening.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using OracleKutuphanem;
using Xunit;

namespace Kutuphanem.Tests
{
    // Starts the SQL Server stand-in (stubs/SqlServer) on a free port for the tests of this class.
    public class SqlServerSunucusu : IDisposable
    {
        public readonly string Adres;
        private readonly Process sunucu;

        public SqlServerSunucusu()
        {
            // Binding port 0 lets the OS pick a free port, and the listener is stopped at once so
            // the server process can bind that port.
            TcpListener bosPort = new TcpListener(IPAddress.Loopback, 0);
            bosPort.Start();
            int port = ((IPEndPoint)bosPort.LocalEndpoint).Port;
            bosPort.Stop();
            // Host and port are joined by a comma, the form SqlClient accepts in a data source.
            Adres = "127.0.0.1," + port;
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlServer.exe");
            // The program path is quoted so a base directory with spaces stays one argument,
            // followed by the port, user, password and database.
            ProcessStartInfo baslat = new ProcessStartInfo("mono", "\"" + program + "\" " + port + " magaza Gizli1 Perakende");
            baslat.UseShellExecute = false;
            baslat.RedirectStandardOutput = true;
            sunucu = Process.Start(baslat);
            // Blocks until the server writes its first line, so no test tries to connect before
            // the process has started up.
            sunucu.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            sunucu.Kill();
        }
    }

    public class SqlServerBaglantiTests : IClassFixture<SqlServerSunucusu>
    {
        private readonly string adres;

        public SqlServerBaglantiTests(SqlServerSunucusu sunucu)
        {
            adres = sunucu.Adres;
        }

        /// <summary>
        /// Opens, checks the state and closes again, so a shared static connection can be opened by
        /// later checks.
        /// </summary>
        private static void Acilir(SqlConnection baglanti)
        {
            baglanti.Open();
            Assert.Equal(ConnectionState.Open, baglanti.State);
            baglanti.Close();
        }

        [Fact]
        public void BaglanDogruAyarlarlaAcarYanlisSifreyleKapaliBirakir()
        {
            mytype ayar = new mytype { Sqladi = adres, Sqlkuladi = "magaza", Sqlkulsifre = "Gizli1", SqlVeritaban = "Perakende" };
            ayar.baglan();
            Assert.Equal(ConnectionState.Open, ayar.SqlBaglanti.State);
            ayar.SqlBaglanti.Close();

            // The assert relies on baglan leaving SqlBaglanti closed on a wrong password rather
            // than throwing.
            ayar.Sqlkulsifre = "yanlis";
            ayar.baglan();
            Assert.Equal(ConnectionState.Closed, ayar.SqlBaglanti.State);
        }

        [Fact]
        public void OrtakBaglantilarVeDizeleriSunucuyaAcilir()
        {
            // sqlbaglantiayarla sets SqlBaglanti_S and sqlconnect_string; the Server2 variant sets
            // the second pair.
            mytype.sqlbaglantiayarla(adres, "magaza", "Gizli1", "Perakende");
            Acilir(mytype.SqlBaglanti_S);
            Acilir(new SqlConnection(mytype.sqlconnect_string));

            mytype.sqlbaglantiayarlaServer2(adres, "magaza", "Gizli1", "Perakende");
            Acilir(mytype.SqlBaglanti_S2);
            Acilir(new SqlConnection(mytype.sqlconnect_stringsql2));

            // The _Test variant takes a full connection string and replaces SqlBaglanti_S.
            mytype.sqlbaglantiayarla_Test("data source=" + adres + ";user id=magaza;password=Gizli1;initial catalog=Perakende");
            Acilir(mytype.SqlBaglanti_S);
        }

        [Fact]
        public void AccessBaglantisiSifreAnahtariniYalnizSifreVarkenEkler()
        {
            // With an empty password no Password key is written; with a password, the Jet password
            // key comes last.
            mytype.oledbbaglantiayarla("/veri/magaza.mdb", "");
            Assert.DoesNotContain("Password", mytype.olebaglanti.ConnectionString);
            Assert.Contains("Data Source=/veri/magaza.mdb", mytype.olebaglanti.ConnectionString);

            mytype.oledbbaglantiayarla("/veri/magaza.mdb", "Gizli1");
            Assert.EndsWith(";Jet OLEDB:Database Password=Gizli1", mytype.olebaglanti.ConnectionString);
        }
    }
}
