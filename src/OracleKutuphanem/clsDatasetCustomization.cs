/*
 * Subclasses DataSet to keep a data source display name fixed at construction and to turn field
 * accessor paths into display names, returning null for ID fields.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace OracleKutuphanem
{
    public partial class clsDatasetCustomization : DataSet
    {
        #region Degiskenler

        private string strDataSourceName;

        #endregion Degiskenler

        #region Constructors

        public clsDatasetCustomization(string Name)
        {
            strDataSourceName = Name;
        }

        #endregion Constructors

        #region Metodlar

        public string GetDataSourceDisplayName()
        {
            return strDataSourceName;
        }

        public string GetFieldDisplayName(string[] fieldAccessors)
        {
            // Null when the first or last accessor ends with "ID" (case-sensitive), e.g.
            // {"OrderID","Name"}; an empty array throws here.
            if (fieldAccessors[0].EndsWith("ID") || fieldAccessors[fieldAccessors.Length - 1].EndsWith("ID"))
            {
                return null;
            }
            else
            {
                // Only the last accessor is passed on.
                return ReturnCustomizedNames(fieldAccessors[fieldAccessors.Length - 1]);
            }
        }

        #endregion Metodlar
    }
}
