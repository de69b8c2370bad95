/*
 * Checks DrabeDorIslemler's SQL fragment builders and helpers by comparing their output with
 * expected strings. GirisSql and CikisSql build SUM(CASE ...) terms over FISTUR codes: they drop
 * the codes passed as excluded and add one block per flag that is set. DiziSil,
 * LokasyonFilterFormDisi, NZ, NTS and SqlTarihFormati are each checked on small inputs and on
 * empty values. Most expected strings fix spacing and signs exactly, so a whitespace change in a
 * builder breaks them.
 */
using System;
using System.Data;
using OracleKutuphanem;
using Xunit;

namespace Kutuphanem.Tests
{
    public class SqlParcalariTests
    {
        /// <summary>
        /// Excluding all ten codes leaves no base term in GirisSql, so the flag assertions below
        /// see only their flag blocks.
        /// </summary>
        private static readonly int[] GirisTurleri = { 1, 5, 6, 10, 26, 25, 50, 17, 52, 57 };

        [Fact]
        public void GirisSqlHaricTutulanlariAtarVeBayraklarBlokEkler()
        {
            // Excluding every code but 25 leaves one term, which counts the amount only when GCKOD
            // is 1.
            Assert.Equal(" (0 + SUM(CASE FISTUR WHEN 25 THEN (CASE GCKOD WHEN 1 THEN MIKTAR ELSE 0 END) ELSE 0 END )) ",
                DrabeDorIslemler.GirisSql("MIKTAR", new[] { 1, 5, 6, 10, 26, 50, 17, 52, 57 }));
            // With only 6 left, the term is subtracted, so code 6 enters the total with a minus
            // sign.
            Assert.Equal(" (0 - SUM(CASE FISTUR WHEN 6 THEN MIKTAR ELSE 0 END )) ", DrabeDorIslemler.GirisSql("MIKTAR", new[] { 1, 5, 10, 26, 25, 50, 17, 52, 57 }));
            // When no code is left and no flag is set, the result falls back to SUM (0).
            Assert.Equal("SUM (0)", DrabeDorIslemler.GirisSql("MIKTAR", GirisTurleri));

            // With FF included, the TUTAR + KDVTUTAR field becomes FFTUTAR plus FFTUTAR * KDV
            // /100, applied only to FISTUR 1.
            Assert.Equal(" (0 + SUM(CASE WHEN FISTUR = 1 THEN FFTUTAR + FFTUTAR * KDV /100 ELSE 0 END)) ",
                DrabeDorIslemler.GirisSql("TUTAR + KDVTUTAR", GirisTurleri, boolFFDahil: true));
            Assert.Contains("CASE FISTUR WHEN 14 THEN", DrabeDorIslemler.GirisSql("TUTAR", GirisTurleri, boolFFDahil: true, boolFFKendiIcinde: true));
            Assert.StartsWith(" (0 + SUM(CASE FISTUR WHEN 58 THEN", DrabeDorIslemler.GirisSql("TUTAR", GirisTurleri, boolFFDahil: true, boolStokFFTutarDahil: true));
            Assert.Equal(" (0 + SUM(CASE FISTUR WHEN 11 THEN (CASE BILLED WHEN 0 THEN 0 ELSE TUTAR END) ELSE 0 END))",
                DrabeDorIslemler.GirisSql("TUTAR", GirisTurleri, boolHizmetFaturaDahil: true));
            // The gider flag adds two separate positive blocks, for 19 and 20, joined by a plus.
            Assert.Equal(" (0 + SUM(CASE FISTUR WHEN 19 THEN TUTAR ELSE 0 END )) + (0 + SUM(CASE FISTUR WHEN 20 THEN TUTAR ELSE 0 END ))",
                DrabeDorIslemler.GirisSql("TUTAR", GirisTurleri, boolGiderFaturaDahil: true));
            // boolDemirbasIade appends a subtracted 55 block after the added 53 block from
            // boolDemirbas, with a double space after the joining plus.
            Assert.Equal(" (0 + SUM(CASE FISTUR WHEN 53 THEN TUTAR ELSE 0 END )) +  (0 - SUM(CASE FISTUR WHEN 55 THEN TUTAR ELSE 0 END ))",
                DrabeDorIslemler.GirisSql("TUTAR", GirisTurleri, boolDemirbas: true, boolDemirbasIade: true));
        }

        [Fact]
        public void CikisSqlIadeleriDuserVeMiktardaFis16yiAtar()
        {
            // Of the full list of outgoing codes, only 3 and 16 are left unexcluded.
            int[] yalniz3ve16 = { 2, 4, 7, 8, 9, 15, 25, 51, 52, 57 };
            // For MIKTAR the 16 term is dropped, leaving only 3 subtracted.
            Assert.Equal(" (0 - SUM(CASE FISTUR WHEN 3 THEN MIKTAR ELSE 0 END)) ", DrabeDorIslemler.CikisSql("MIKTAR", yalniz3ve16));
            // For TUTAR, 16 comes back as a positive term after the subtracted 3.
            Assert.Equal(" (0 - SUM(CASE FISTUR WHEN 3 THEN TUTAR ELSE 0 END))  +  (0 + SUM(CASE FISTUR WHEN 16 THEN  TUTAR  ELSE 0 END))",
                DrabeDorIslemler.CikisSql("TUTAR", yalniz3ve16));
            // A null exclusion list keeps every code, with 25 counted only when GCKOD is 0, the
            // mirror of GirisSql's GCKOD 1.
            Assert.Contains("CASE FISTUR WHEN 25 THEN (CASE GCKOD WHEN 0 THEN", DrabeDorIslemler.CikisSql("MIKTAR", null));
            Assert.Equal("SUM (0)", DrabeDorIslemler.CikisSql("MIKTAR", new[] { 2, 3, 4, 7, 8, 9, 15, 16, 25, 51, 52, 57 }));

            int[] hepsi = { 2, 3, 4, 7, 8, 9, 15, 16, 25, 51, 52, 57 };
            // In CikisSql the FF rewrite applies to FISTUR 7 or 8.
            Assert.Equal(" (0 + SUM(CASE WHEN FISTUR = 7 OR FISTUR = 8 THEN FFTUTAR + FFTUTAR * KDV /100 ELSE 0 END)) ",
                DrabeDorIslemler.CikisSql("TUTAR + KDVTUTAR", hepsi, boolFFDahil: true));
            Assert.Contains("CASE FISTUR WHEN 13 THEN", DrabeDorIslemler.CikisSql("TUTAR", hepsi, boolFFDahil: true, boolFFKendiIcinde: true));
            // The three flags give three blocks joined by plus in a fixed order: 12 filtered on
            // BILLED, then 54 added, then 56 subtracted.
            Assert.Equal(" (0 + SUM(CASE FISTUR WHEN 12 THEN (CASE BILLED WHEN 0 THEN 0 ELSE TUTAR END) ELSE 0 END)) +  (0 + SUM(CASE FISTUR WHEN 54 THEN TUTAR ELSE 0 END )) +  (0 - SUM(CASE FISTUR WHEN 56 THEN TUTAR ELSE 0 END ))",
                DrabeDorIslemler.CikisSql("TUTAR", hepsi, boolHizmetFaturaDahil: true, boolDemirbasSatis: true, boolDemirbasSatisIade: true));
        }

        [Fact]
        public void DiziSilHaricTutulanlariCikarir()
        {
            // DiziSil removes by value whatever the order of the exclusion array. A null list
            // leaves the array untouched, and removing every element sets the reference to null
            // rather than to an empty array.
            int[] dizi = { 1, 2, 3, 4 };
            DrabeDorIslemler.DiziSil(ref dizi, new[] { 3, 1 });
            Assert.Equal(new[] { 2, 4 }, dizi);

            DrabeDorIslemler.DiziSil(ref dizi, null);
            Assert.Equal(new[] { 2, 4 }, dizi);

            DrabeDorIslemler.DiziSil(ref dizi, new[] { 4, 2 });
            Assert.Null(dizi);
        }

        [Fact]
        public void LokasyonFiltresiUstVeAltLokasyonlariKatar()
        {
            DataTable lokasyonlar = new DataTable();
            lokasyonlar.Columns.Add("LOKASYONNO", typeof(int));
            lokasyonlar.Columns.Add("BAGLILOKASYON", typeof(int));
            lokasyonlar.Columns.Add("BOLGEMUDURLUK", typeof(int));
            lokasyonlar.Columns.Add("TUR", typeof(int));
            // Location 5 is the root. Location 10 hangs under 5 with BOLGEMUDURLUK 1 and TUR 3,
            // and locations 1 and 2 hang under 10 with TUR 1 and 2.
            lokasyonlar.Rows.Add(5, 0, 0, 0);
            lokasyonlar.Rows.Add(10, 5, 1, 3);
            lokasyonlar.Rows.Add(1, 10, 0, 1);
            lokasyonlar.Rows.Add(2, 10, 0, 2);

            // Location 0 gives the always-true 1 = 1 instead of an IN list, while -1 is kept as a
            // literal value.
            Assert.Equal("1 = 1", DrabeDorIslemler.LokasyonFilterFormDisi(0, "STORE_NO", DTLokasyonlar: lokasyonlar));
            Assert.Equal("STORE_NO IN (-1)", DrabeDorIslemler.LokasyonFilterFormDisi(-1, "STORE_NO", DTLokasyonlar: lokasyonlar));
            // For 10 the list starts with 0, then 10 itself, its children 1 and 2, then its parent
            // 5.
            Assert.Equal("STORE_NO IN (0,10,1,2,5)", DrabeDorIslemler.LokasyonFilterFormDisi(10, "STORE_NO", DTLokasyonlar: lokasyonlar));
            // With the BOLGEMUDURLUK and depo flags off, only 0 and child 1 remain.
            Assert.Equal("STORE_NO IN (0,1)", DrabeDorIslemler.LokasyonFilterFormDisi(10, "STORE_NO", DTLokasyonlar: lokasyonlar,
                boolBolgeMudurlukDahil: false, boolDepoDahil: false));
            // With the all-locations and sub-location flags off, only the requested number
            // remains, with no leading 0.
            Assert.Equal("STORE_NO IN (10)", DrabeDorIslemler.LokasyonFilterFormDisi(10, "STORE_NO", boolTumLokasyonlar: false,
                DTLokasyonlar: lokasyonlar, boolAltLokasyonlarDahil: false));
        }

        [Fact]
        public void NzVeNtsBosDegerleriKarsilar()
        {
            // NZ turns DBNull, null and the empty string into 0 and returns other values
            // unchanged; NTS turns the same three into an empty string and writes other values as
            // text.
            Assert.Equal(new object[] { 0, 0, 0, "a" }, new[] { DrabeDorIslemler.NZ(DBNull.Value), DrabeDorIslemler.NZ(null), DrabeDorIslemler.NZ(""), DrabeDorIslemler.NZ("a") });
            Assert.Equal(new[] { "", "", "", "5" }, new[] { DrabeDorIslemler.NTS(DBNull.Value), DrabeDorIslemler.NTS(null), DrabeDorIslemler.NTS(""), DrabeDorIslemler.NTS(5) });
        }

        [Fact]
        public void SqlTarihFormatiSaatiDeYazar()
        {
            // Month, day, minute and second are written without zero padding, and the hour in
            // 24-hour form to match the HH24 mask.
            Assert.Equal("TO_DATE('2024-3-5 14:7:9', 'yyyy-mm-dd HH24:MI:SS')", DrabeDorIslemler.SqlTarihFormati(new DateTime(2024, 3, 5, 14, 7, 9)));
        }
    }
}
