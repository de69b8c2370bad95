/*
 * Runs Oracle queries over two static connections kept in mytype: Orachle goes through the ODP.NET
 * connection orachlebaglanti, and OrachleOle through the OLE DB connection OrachleOlebaglanti.
 * Every method checks that its shared connection is open, binds the query text or the caller's
 * command to it with no time limit, fills a new DataSet or DataTable and returns it. A connection
 * that is not open yields null instead of being opened here, so mytype.orachlebaglantiayarla or
 * OrachleOlebaglantiayarla has to run before any of these calls.
 */
using System.Data;
using System.Data.OleDb;
using Oracle.DataAccess.Client;

namespace OracleKutuphanem
{
    public class Orachle
    {
        public static DataSet OrachleDatasetFill(string sorgu)
        {
            DataSet dt = new DataSet();
            // Reading State throws NullReferenceException while orachlebaglanti is still null,
            // which is the case until orachlebaglantiayarla succeeds.
            if (mytype.OrachleBaglantiState())
            {
                OracleDataAdapter da = new OracleDataAdapter(sorgu, mytype.orachlebaglanti);
                // A CommandTimeout of 0 lets the query run for as long as it takes.
                da.SelectCommand.CommandTimeout = 0;
                // Fill finds the connection already open and leaves it open for the next call.
                da.Fill(dt);
                return dt;
            }
            else
            {
                // Callers have to test for null, since a closed connection gives no DataSet and no
                // exception.
                return null;
            }

        }

        public static DataSet OrachleDatasetFill(Oracle.DataAccess.Client.OracleCommand komut)
        {
            DataSet dt = new DataSet();
            if (mytype.OrachleBaglantiState())
            {
                // The caller's command is changed in place: its connection is replaced by the
                // shared one and its timeout is reset to 0.
                komut.Connection = mytype.orachlebaglanti;
                komut.CommandTimeout = 0;
                OracleDataAdapter da = new OracleDataAdapter(komut);
                da.Fill(dt);
                return dt;
            }
            else
            {
                return null;
            }

        }
        public static DataTable OrachleDataTableFill(string sorgu)
        {
            DataTable dt = new DataTable();
            if (mytype.OrachleBaglantiState())
            {
                OracleCommand komut = new OracleCommand();
                komut.Connection = mytype.orachlebaglanti;
                komut.CommandTimeout = 0;
                komut.CommandText = sorgu;
                OracleDataAdapter da = new OracleDataAdapter(komut);
                da.Fill(dt);
                return dt;
            }
            else
            {
                return null;
            }

        }
        public static DataTable OrachleDataTableFill(Oracle.DataAccess.Client.OracleCommand komut)
        {

            DataTable dt = new DataTable();
            if (mytype.OrachleBaglantiState())
            {
                komut.Connection = mytype.orachlebaglanti;
                komut.CommandTimeout = 0;
                OracleDataAdapter da = new OracleDataAdapter(komut);
                da.Fill(dt);
                return dt;
            }
            else
            {
                return null;
            }
        }
    }
    /// <summary>
    /// Mirrors Orachle over OleDb, reading OrachleOlebaglanti, which OrachleOlebaglantiayarla
    /// creates and opens.
    /// </summary>
    public class OrachleOle
    {
        public static DataSet OrachleDatasetFill(string sorgu)
        {
            DataSet dt = new DataSet();
            // As in the ODP.NET class, this throws while OrachleOlebaglanti is null and returns
            // null below when it is closed.
            if (mytype.OrachleOleBaglantiState())
            {
                
                OleDbDataAdapter da = new OleDbDataAdapter(sorgu, mytype.OrachleOlebaglanti);
                da.SelectCommand.CommandTimeout = 0;
                da.Fill(dt);
                return dt;
            }
            else
            {
                return null;
            }

        }
        public static DataSet OrachleDatasetFill(System.Data.OleDb.OleDbCommand komut)
        {
            DataSet dt = new DataSet();
            if (mytype.OrachleOleBaglantiState())
            {
                komut.Connection = mytype.OrachleOlebaglanti;
                komut.CommandTimeout = 0;
                OleDbDataAdapter da = new OleDbDataAdapter(komut);
                da.Fill(dt);
                return dt;
            }
            else
            {
                return null;
            }
        }
        public static DataTable OrachleDataTableFill(string sorgu)
        {
            DataTable dt = new DataTable();
            if (mytype.OrachleOleBaglantiState())
            {
                OleDbCommand komut = new OleDbCommand();
                komut.Connection = mytype.OrachleOlebaglanti;
                komut.CommandTimeout = 0;
                komut.CommandText = sorgu;
                OleDbDataAdapter da = new OleDbDataAdapter(komut);
                da.Fill(dt);
                return dt;
            }
            else
            {
                return null;
            }

        }
        public static DataTable OrachleDataTableFill(System.Data.OleDb.OleDbCommand komut)
        {

            DataTable dt = new DataTable();
            if (mytype.OrachleOleBaglantiState())
            {
                komut.Connection = mytype.OrachleOlebaglanti;
                komut.CommandTimeout = 0;
                OleDbDataAdapter da = new OleDbDataAdapter(komut);
                da.Fill(dt);
                return dt;
            }
            else
            {
                return null;
            }
        }

    }
}
