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

         string cikti   = System.Text.Encoding.Default.GetString(System.Text.Encoding.GetEncoding(1252).GetBytes(girdi));
         return cikti;
     }
    }
}
