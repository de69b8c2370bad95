/*
 * Re-reads a string's code page 1252 bytes through the default encoding.
 */
namespace OracleKutuphanem
{
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using System.Linq.Expressions;

    public class netsisgenel
    {
        public static string turkcesorunu(string girdi)
        {
            // Characters that code page 1252 cannot hold are replaced during GetBytes and cannot
            // come back.
            return Encoding.Default.GetString(Encoding.GetEncoding(1252).GetBytes(girdi));
        }
    }
}
