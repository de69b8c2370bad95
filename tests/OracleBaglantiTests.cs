using System;
using System.Data;
using Oracle.DataAccess.Client;
using OracleKutuphanem;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Kutuphanem.Tests
{
    // The set-up calls keep the first connection they made, so each test starts with none.
    public class OracleBaglantiTests : IDisposable
    {
        public OracleBaglantiTests()
        {
            mytype.OrachleOlebaglanti = null;
            mytype.orachlebaglanti = null;
        }

        /// <summary>
        /// Clearing again on the way out leaves no connection behind for RaporTests or any later
        /// test.
        /// </summary>
        public void Dispose()
        {
            mytype.OrachleOlebaglanti = null;
            mytype.orachlebaglanti = null;
        }

        [Fact]
        public void OleDbBaglantisiSemayiSecerVeOrnekSatirlariDoldurur()
        {
            Assert.True(mytype.OrachleOlebaglantiayarla("localhost/retail", "retail", "retail", "RETAIL"));
            Assert.True(mytype.OrachleOleBaglantiState());

            DataTable tablo = OrachleOle.OrachleDataTableFill("SELECT KOD, ACIKLAMA FROM TBL_URUNLER WHERE URUNID <= 2 ORDER BY KOD");
            Assert.Equal(new[] { "KOD", "ACIKLAMA" }, new[] { tablo.Columns[0].ColumnName, tablo.Columns[1].ColumnName });
            Assert.Equal(new object[] { "U001", "Elma" }, tablo.Rows[0].ItemArray);
            Assert.Equal(new object[] { "U002", "Tisort" }, tablo.Rows[1].ItemArray);

            DataSet ds = OrachleOle.OrachleDatasetFill("SELECT COUNT(*) AS SAYI FROM TBL_URUNLER");
            // COUNT(*) is bigint in PostgreSQL, so the cell holds the long 6L.
            Assert.Equal(6L, ds.Tables[0].Rows[0]["SAYI"]);
        }

        [Fact]
        public void OleDbBaglantisiYanlisSifreVeSemaAdiniReddeder()
        {
            Assert.ThrowsAny<Exception>(() => mytype.OrachleOlebaglantiayarla("localhost/retail", "retail", "yanlis", "RETAIL"));
            // The failed attempt's field is cleared by hand so that the next call connects anew.
            mytype.OrachleOlebaglanti = null;
            // A schema name carrying a semicolon is refused with ArgumentException, even with the
            // right password.
            Assert.Throws<ArgumentException>(() => mytype.OrachleOlebaglantiayarla("localhost/retail", "retail", "retail", "x;drop"));

            Assert.True(mytype.OrachleOlebaglantiayarla("localhost/retail", "retail", "retail", "RETAIL"));
            // SHOW search_path reads back the schema on the PostgreSQL session; the unquoted
            // RETAIL is folded to retail.
            Assert.Equal("retail", OrachleOle.OrachleDataTableFill("SHOW search_path").Rows[0][0]);
        }

        [Fact]
        public void OdpBaglantisiParametreliKomutlaYalnizEslesenSatirlariDoldurur()
        {
            Assert.True(mytype.orachlebaglantiayarla("localhost/retail", "retail", "retail", "RETAIL"));
            Assert.True(mytype.OrachleBaglantiState());

            OracleCommand komut = new OracleCommand();
            komut.CommandText = "SELECT KOD FROM TBL_URUNLER WHERE USTURUNID = :ust ORDER BY KOD";
            // The parameter value 2 selects the children of product 2, U002-M and U002-S.
            komut.Parameters.Add(DrabeDorIslemler.CreateNewParameter("@ust", DrabeDorIslemler.MyCenterVeriTipleri.MCInteger, 2));
            DataTable tablo = Orachle.OrachleDataTableFill(komut);

            Assert.Equal(2, tablo.Rows.Count);
            Assert.Equal("U002-M", tablo.Rows[0]["KOD"]);
            Assert.Equal("U002-S", tablo.Rows[1]["KOD"]);
        }

        [Fact]
        public void OdpBaglantisiKurulamayincaDolgularNullVerir()
        {
            Assert.ThrowsAny<Exception>(() => mytype.orachlebaglantiayarla("localhost/retail", "retail", "yanlis", "RETAIL"));

            // After a failed ODP.NET set-up, the state is false and both fills return null rather
            // than throwing.
            Assert.False(mytype.OrachleBaglantiState());
            Assert.Null(Orachle.OrachleDataTableFill("SELECT KOD FROM TBL_URUNLER"));
            Assert.Null(Orachle.OrachleDatasetFill("SELECT KOD FROM TBL_URUNLER"));

            mytype.orachlebaglanti = null;
            // A null schema is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => mytype.orachlebaglantiayarla("localhost/retail", "retail", "retail", null));
            Assert.True(mytype.orachlebaglantiayarla("localhost/retail", "retail", "retail", "RETAIL"));
            Assert.Equal("retail", Orachle.OrachleDataTableFill("SHOW search_path").Rows[0][0]);
        }
    }
}
