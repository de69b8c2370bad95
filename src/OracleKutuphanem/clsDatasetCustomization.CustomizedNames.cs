/*
 * Maps field names to display names through ml_string. Its switch has only a default case, so
 * every StringID returns Text unchanged and ReturnCustomizedNames returns FieldName as is.
 */
namespace OracleKutuphanem
{
    using System.Data;
    using System.Windows.Forms;

    public partial class clsDatasetCustomization : DataSet
    {
        public static string ml_string(int StringID, string Text)
        {
            string str;
            switch (StringID)
            {
                default:
                    str = Text;
                    break;
            }
            return str;
        }

        public static string ReturnCustomizedNames(string FieldName)
        {
            return ml_string(0, FieldName);
        }
    }
}
