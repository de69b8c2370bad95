using System;
using System.Data;
using System.Linq;
using OracleKutuphanem;
using Xunit;

namespace Kutuphanem.Tests
{
    // The reports run through OrachleOle on the stand-in database; the figures are worked out by hand
    // from stubs/oracle/sample.sql, 1-4 March 2024.
    public class RaporTests : IDisposable
    {
        /// <summary>
        /// Both are midnight, yet Bit on 4 March still takes that day's movements, as
        /// UrunGirisHareketleriBirimFiyatiVerir shows.
        /// </summary>
        private static readonly DateTime Bas = new DateTime(2024, 3, 1);
        private static readonly DateTime Bit = new DateTime(2024, 3, 4);

        public RaporTests()
        {
            mytype.OrachleOlebaglanti = null;
            // The bool result is ignored; a wrong login throws here, as OracleBaglantiTests shows.
            mytype.OrachleOlebaglantiayarla("localhost/retail", "retail", "retail", "RETAIL");
        }

        public void Dispose()
        {
            mytype.OrachleOlebaglanti = null;
        }

        private static object[] Kolon(DataTable tablo, string ad, string sira = "")
        {
            // DataTable.Select with an empty filter takes every row and sorts by sira; an empty
            // sira keeps the order the query returned, which the tests that pass no sort rely on.
            return tablo.Select("", sira).Select(satir => satir[ad]).ToArray();
        }

        private static decimal[] Degerler(DataRow satir, params string[] adlar)
        {
            // Convert.ToDecimal lets integer, long and decimal cells compare alike; a DBNull cell
            // throws, which is why null prices are checked with Kolon instead.
            return adlar.Select(ad => Convert.ToDecimal(satir[ad])).ToArray();
        }

        private static string Dok(DataTable tablo)
        {
            // Rows are sorted by URUNID, with every column joined by | and one row per line, so
            // two tables give the same text only when they match cell for cell.
            return string.Join("\n", tablo.Select("", "URUNID").Select(satir => string.Join("|", satir.ItemArray)));
        }

        [Fact]
        public void GunlukKarZararTablosuSemaliVeVers1AyniSatirlariVerir()
        {
            DateTime gun = new DateTime(2024, 3, 2);
            DataTable tablo = DrabeDorIslemler.Gunlukkarzarartablo(gun);

            // Only products 1, 2 and 4 have a row for 2 March.
            Assert.Equal(new object[] { 1, 2, 4 }, Kolon(tablo, "URUNID", "URUNID"));
            Assert.Equal(new decimal[] { 7, 1, 1063, 180, 330, 50 }, Degerler(tablo.Select("URUNID = 1")[0],
                "SATISTOPLAMID", "CIKISMIKTAR", "ALISTUTAR", "ALIMMIKTAR", "SONALISTUTAR", "SONALISMIKTAR"));
            // A child product is costed by its parent's purchases.
            Assert.Equal(new decimal[] { 50, 2, 960, 40 }, Degerler(tablo.Select("URUNID = 4")[0],
                "SATISTOPLAMID", "CIKISMIKTAR", "ALISTUTAR", "ALIMMIKTAR"));
            // Dok compares every column, so the schema-taking variant and Vers1 must agree with
            // the plain call in full, not only in the columns checked above.
            Assert.Equal(Dok(tablo), Dok(DrabeDorIslemler.Gunlukkarzarartablo(gun, "RETAIL")));
            Assert.Equal(Dok(tablo), Dok(DrabeDorIslemler.GunlukkarzarartabloVers1(gun)));
        }

        [Fact]
        public void KarZararRaporuUstUruneAltUrunlerininSatislariniKatar()
        {
            // Product 2, asked for by the fourth argument, comes back as one row, with its two
            // child products under the ALTURUNLER relation.
            DataTable tablo = DrabeDorIslemler.KarZararRaporuOlustur(Bas, Bit, "", "2", false, "");

            DataRow tisort = Assert.Single(tablo.Select());
            Assert.Equal(2, tisort.GetChildRows("ALTURUNLER").Length);
            // Figures of the parent row: GIRISTUTAR 800 = 40 × 20, CIKISTUTAR 126 = 6 × 21,
            // KALANMIKTAR 34 = 40 − 6, KAR 6 = 126 − 6 × 20, and ORAN 5 = 6 / 120 × 100.
            Assert.Equal(new decimal[] { 40, 6, 20, 21, 800, 126, 34, 6, 0, 5 }, Degerler(tisort, "GIRISMIKTAR", "CIKISMIKTAR",
                "GIRISFIYAT", "CIKISFIYAT", "GIRISTUTAR", "CIKISTUTAR", "KALANMIKTAR", "KAR", "ZARAR", "ORAN"));

            // A code value containing an apostrophe still finds its single row.
            DataRow peynir = Assert.Single(DrabeDorIslemler.KarZararRaporuOlustur(Bas, Bit, "KAHVALTI'LIK", "", false, "").Select());
            Assert.Equal(new decimal[] { 20, 4, 5, 13.5m }, Degerler(peynir, "GIRISMIKTAR", "CIKISMIKTAR", "GIRISFIYAT", "CIKISFIYAT"));
        }

        [Fact]
        public void SatisGetirVeKasaSatisGetirPuanVeMagazaSecimineGoreToplar()
        {
            foreach (Func<DateTime, DateTime, string, string, bool, string, DataTable> getir in
                new Func<DateTime, DateTime, string, string, bool, string, DataTable>[] { DrabeDorIslemler.SatisGetir, DrabeDorIslemler.KasaSatisGetir })
            {
                // Both methods must give the same totals; with the flag true and a last argument
                // of "1", the sum drops from 118 to 87 and the quantity from 17 to 12.
                DataRow hepsi = Assert.Single(getir(Bas, Bit, "", "1", false, "").Select());
                Assert.Equal(new decimal[] { 118, 138, 17, 20 }, Degerler(hepsi, "CIKISTUTAR", "CIKISTUTARYENI", "CIKISMIKTAR", "CIKISMIKTARYEN"));
                DataRow puanli = Assert.Single(getir(Bas, Bit, "", "1", true, "1").Select());
                Assert.Equal(new decimal[] { 87, 101, 12, 14 }, Degerler(puanli, "CIKISTUTAR", "CIKISTUTARYENI", "CIKISMIKTAR", "CIKISMIKTARYEN"));
                // GIYIM as the first argument keeps products 2, 3 and 4.
                Assert.Equal(new object[] { 2, 3, 4 }, Kolon(getir(Bas, Bit, "GIYIM", "", false, ""), "URUNID", "URUNID"));
            }
        }

        [Fact]
        public void FiyatDegisimKayitlariAraliktakiDegisimleriVerir()
        {
            Assert.Equal(new object[] { 1, 2 }, Kolon(DrabeDorIslemler.FiyatDegisimKayitlari(Bas, new DateTime(2024, 3, 31), ""), "FDBAID", "FDBAID"));
            // The third argument narrows the changes to record 1.
            Assert.Equal(new object[] { 1 }, Kolon(DrabeDorIslemler.FiyatDegisimKayitlari(Bas, new DateTime(2024, 3, 31), "1"), "FDBAID"));
        }

        [Fact]
        public void AnlasmaDetayiIkiTarihteDeGecerliAnlasmalariVerir()
        {
            Assert.Equal(new object[] { 1, 2 }, Kolon(DrabeDorIslemler.AnlasmaDetayGetir(Bas, new DateTime(2024, 3, 5), ""), "ANLASMAAYRID", "ANLASMAAYRID"));
            DateTime gun = new DateTime(2024, 3, 3);
            // Agreement 3 comes back for 3 March alone but not for the range 1 to 5 March.
            Assert.Equal(new object[] { 1, 2, 3 }, Kolon(DrabeDorIslemler.AnlasmaDetayGetir(gun, gun, ""), "ANLASMAAYRID", "ANLASMAAYRID"));
            Assert.Equal(new object[] { 1 }, Kolon(DrabeDorIslemler.AnlasmaDetayGetir(Bas, new DateTime(2024, 3, 5), "1"), "ANLASMAAYRID"));
        }

        [Fact]
        public void UrunGirisHareketleriBirimFiyatiVerir()
        {
            DataTable hepsi = DrabeDorIslemler.UrunHareketiGirisHareketi(Bas, Bit, "1", false);
            Assert.Equal(4, hepsi.Rows.Count);
            Assert.Equal(new DateTime(2024, 3, 4), hepsi.Rows[0]["FISTARIH"]);
            Assert.Equal(new object[] { 8m, 5m, 6m, 5.2m }, Kolon(hepsi, "BRMFIYAT", "FISTARIH DESC, ALIMMIKTAR"));
            // With the flag true, only two of the four movements remain.
            Assert.Equal(new object[] { 8m, 5.2m }, Kolon(DrabeDorIslemler.UrunHareketiGirisHareketi(Bas, Bit, "1", true), "BRMFIYAT"));
            // A start at 10:00 leaves out that day's movements, whose FISTARIH truncates to midnight.
            Assert.Equal(new object[] { 8m, 5m, 6m }, Kolon(DrabeDorIslemler.UrunHareketiGirisHareketi(Bas.AddHours(10), Bit, "1", false), "BRMFIYAT", "FISTARIH DESC, ALIMMIKTAR"));
        }

        [Fact]
        public void AksiyonlarTurDurumTarihVeSayiylaGelir()
        {
            DataTable tablo = DrabeDorIslemler.AksiyonDetayGetir(Bas, new DateTime(2024, 3, 5), "", DateTime.MinValue);
            Assert.Equal(new object[] { 1, 2, 3, 4 }, Kolon(tablo, "AKSIYONAYRID", "AKSIYONAYRID"));
            Assert.Equal(new object[] { "Hafta Sonu İndirim", "Sms Ürün", "İnsrört", "Şok İndirim" }, Kolon(tablo, "TURU", "AKSIYONAYRID"));
            Assert.Equal(new object[] { "Uygulandı", "Uygulanmadı", "İptal", "Uygulandı" }, Kolon(tablo, "DURUMACIKLAMASI", "AKSIYONAYRID"));
            Assert.Equal(new object[] { "Alper", "Burak", "Alper", "9" }, Kolon(tablo, "SATINALMACI", "AKSIYONAYRID"));

            // A last argument of 3 March keeps actions 1 and 4 of the four that DateTime.MinValue
            // lets through.
            DataTable sonGun = DrabeDorIslemler.AksiyonDetayGetir(Bas, new DateTime(2024, 3, 5), "", new DateTime(2024, 3, 3));
            Assert.Equal(new object[] { 1, 4 }, Kolon(sonGun, "AKSIYONAYRID", "AKSIYONAYRID"));

            DataTable baslayan = DrabeDorIslemler.AksiyonDetayGetirBaslanGicTarihAraligi(Bas, new DateTime(2024, 3, 3), "");
            Assert.Equal(new object[] { 1, 2 }, Kolon(baslayan, "AKSIYONAYRID", "AKSIYONAYRID"));
            // The test does not fix the column's type, so the cells are converted before
            // comparing.
            Assert.Equal(new decimal[] { 1, 2 }, Kolon(baslayan, "FFTUTARKDVHARIC", "AKSIYONAYRID").Select(Convert.ToDecimal));

            // The count agrees with the four rows above; a third argument of "1" leaves 2.
            Assert.Equal(4, DrabeDorIslemler.AksiyonSayisiGetir(Bas, new DateTime(2024, 3, 5), ""));
            Assert.Equal(2, DrabeDorIslemler.AksiyonSayisiGetir(Bas, new DateTime(2024, 3, 5), "1"));
        }

        [Fact]
        public void RehberlerEtkinKayitlariSiraliVerir()
        {
            // No sort is passed, so these check the order that each query returns.
            Assert.Equal(new object[] { "C001", "C002" }, Kolon(DrabeDorIslemler.CariRehber(), "KOD"));
            Assert.Equal(new object[] { "U001", "U002", "U002-M", "U002-S", "U005" }, Kolon(DrabeDorIslemler.MalzemeRehber(), "KOD"));
            Assert.Equal(new object[] { "U002", "U002-M", "U002-S" }, Kolon(DrabeDorIslemler.MalzemeRehber("GIYIM"), "KOD"));
            Assert.Equal(new object[] { "U002", "U002-M", "U002-S" }, Kolon(DrabeDorIslemler.MalzemeRehber("GIYIM", "UST"), "KOD"));
            // Each extra argument narrows the list: GIYIM, then UST, then B leaves U002 and
            // U002-S.
            Assert.Equal(new object[] { "U002", "U002-S" }, Kolon(DrabeDorIslemler.MalzemeRehber("GIYIM", "UST", "B"), "KOD"));
            // The argument is a raw SQL condition, including its leading AND.
            Assert.Equal(new object[] { "U001" }, Kolon(DrabeDorIslemler.MalzemeRehberSqlFiltreli(" AND BEDENKOD = '1'"), "KOD"));
            Assert.Equal(new object[] { "GIYIM", "KAHVALTI'LIK", "MEYVE" }, Kolon(DrabeDorIslemler.MalzemeOzelKod1Rehber(), "OZELKOD1"));
            Assert.Equal(new object[] { "TAZE", "UST" }, Kolon(DrabeDorIslemler.MalzemeOzelKod2Rehber(), "OZELKOD2"));
            Assert.Equal(new object[] { "A", "B", "C" }, Kolon(DrabeDorIslemler.MalzemeOzelKod3Rehber(), "OZELKOD3"));
            Assert.Equal(new object[] { "GYM - Giyim", "MYV - Meyve" }, Kolon(DrabeDorIslemler.MalzemeSınıfRehber(), "ACIKLAMA"));
            Assert.Equal(new object[] { "1", "2", "9" }, Kolon(DrabeDorIslemler.MalzemeBedenKodRehber(), "BEDENKOD"));
            Assert.Equal(new object[] { 1, 2 }, Kolon(DrabeDorIslemler.LokasyonlariGetir(), "LOKASYONNO"));
        }

        [Fact]
        public void HizmetFaturalariIptalsizVeCariyeGoreGelir()
        {
            // Invoices come highest id first; the argument "1" keeps only 11.
            Assert.Equal(new object[] { 12, 11 }, Kolon(DrabeDorIslemler.HizmetFaturasiRehberi(), "FATURAID"));
            Assert.Equal(new object[] { 11 }, Kolon(DrabeDorIslemler.HizmetFaturasiRehberi("1"), "FATURAID"));
            DataRow fatura = Assert.Single(DrabeDorIslemler.HizmetFaturasiGetir("12").Select());
            Assert.Equal("Tekstil Ltd.", fatura["CARIHESAP"]);
            // KDVDAHILTUTAR 60 = KDVHARICTUTAR 50 + KDV 10.
            Assert.Equal(new decimal[] { 50, 10, 60 }, Degerler(fatura, "KDVHARICTUTAR", "KDV", "KDVDAHILTUTAR"));
        }

        [Fact]
        public void AlimVeToptanSatisRaporlariFisTuruneGoreToplar()
        {
            string[] tutarlar = { "NETTUTARI", "TOPLAMTUTAR", "BRUTTUTAR", "KDVTUTARI", "MIKTAR" };
            DataTable alim = DrabeDorIslemler.AlimRapor(Bas, Bit, "", "", "", "", "", "", "", false);
            Assert.Equal(new object[] { "U001", "U002", "U005" }, Kolon(alim, "URUNKODU", "URUNKODU"));
            // In every row below, TOPLAMTUTAR is NETTUTARI plus KDVTUTARI: 880 = 800 + 80, 890 =
            // 810 + 80, 55 = 50 + 5, 176 = 160 + 16 and 44 = 40 + 4.
            Assert.Equal(new decimal[] { 800, 880, 820, 80, 150 }, Degerler(alim.Select("URUNKODU = 'U001'")[0], tutarlar));
            // Arguments with * and the last flag true give a single row whose totals differ from
            // U001's row, with SATINALMACI filled.
            DataRow farkli = Assert.Single(DrabeDorIslemler.AlimRapor(Bas, Bit, "*1", "", "", "", "", "C00*", "", true).Select());
            Assert.Equal(new decimal[] { 810, 890, 830, 80, 150 }, Degerler(farkli, tutarlar));
            Assert.Equal("Alper", farkli["SATINALMACI"]);
            // A ninth argument of "2" leaves U002 and U005.
            Assert.Equal(new object[] { "U002", "U005" }, Kolon(DrabeDorIslemler.AlimRapor(Bas, Bit, "", "", "", "", "", "", "2", false), "URUNKODU", "URUNKODU"));

            Assert.Equal(new decimal[] { 50, 55, 50, 5, 10 }, Degerler(Assert.Single(DrabeDorIslemler.AlimIadeRapor(Bas, Bit, "", "", "", "", "", "", "", false).Select()), tutarlar));
            Assert.Equal(new decimal[] { 160, 176, 160, 16, 20 }, Degerler(Assert.Single(DrabeDorIslemler.ToptanSatisRapor(Bas, Bit, "", "", "", "", "", "", "", false).Select()), tutarlar));
            Assert.Equal(new decimal[] { 40, 44, 40, 4, 5 }, Degerler(Assert.Single(DrabeDorIslemler.ToptanSatisIadeRapor(Bas, Bit, "", "", "", "", "", "", "", false).Select()), tutarlar));
        }

        [Fact]
        public void OzelKodRaporlariOzelKodaGoreToplar()
        {
            DataRow meyve = Assert.Single(DrabeDorIslemler.AlimVeIadeOzelRaporRapor(Bas, Bit, "1").Select());
            Assert.Equal("MEYVE", meyve["OZELKOD1"]);
            Assert.Equal(new decimal[] { 750, -10, 770, 780 }, Degerler(meyve, "NETTUTAR", "FIYATFARKI", "BRUTTUTAR", "NETFIYATFARKIDUSULMUS"));

            DataTable satis = DrabeDorIslemler.SatisPerakendeOzelRaporRapor(Bas, Bit, "1");
            Assert.Equal(new object[] { "GIYIM", "KAHVALTI'LIK", "MEYVE" }, Kolon(satis, "OZELKOD1"));
            string[] kolonlar = { "NETTUTAR", "NETTUTARPUANLI", "GENELTUTAR", "GENELTUTARPUANLI", "PUANTOPLAMI", "MIKTAR" };
            // The PUANLI columns exceed the plain ones by PUANTOPLAMI: 87 = 82 + 5 and 100 = 95 +
            // 5, and for MEYVE 87 = 81 + 6 and 96 = 90 + 6.
            Assert.Equal(new decimal[] { 82, 87, 95, 100, 5, 4 }, Degerler(satis.Rows[0], kolonlar));
            // A code with no sales still comes back, as a row of zeros.
            Assert.Equal(new decimal[] { 0, 0, 0, 0, 0, 0 }, Degerler(satis.Rows[1], kolonlar));
            Assert.Equal(new decimal[] { 81, 87, 90, 96, 6, 12 }, Degerler(satis.Rows[2], kolonlar));
        }

        [Fact]
        public void MagazaToplamlariVeAktifElemanSayisi()
        {
            // These match the special-code report rows for the same range and argument "1": 163 =
            // 82 + 81, 174 = 87 + 87, 196 = 100 + 96 and 11 = 5 + 6.
            Assert.Equal(163, DrabeDorIslemler.MagazaSatisToplamNetGetir(Bas, Bit, "1"));
            Assert.Equal(174, DrabeDorIslemler.MagazaSatisToplamNetPuanDahilGetir(Bas, Bit, "1"));
            Assert.Equal(196, DrabeDorIslemler.MagazaSatisToplamGenelPuanDahilGetir(Bas, Bit, "1"));
            Assert.Equal(11, DrabeDorIslemler.MagazaSatisToplamPuan(Bas, Bit, "1"));
            Assert.Equal(2, DrabeDorIslemler.MagazaAktifElemanSayisiGetir("1"));
        }

        [Fact]
        public void TekSatirFiyatLokasyonunUstLokasyonunVeMerkezinFiyatiniSirasiylaDener()
        {
            // The method returns a SQL expression, not a value; the expression is spliced into a
            // SELECT and evaluated for each product row.
            string fiyat = DrabeDorIslemler.TBLFIYATLARFiyatGetirTekSatir("FIYAT", false, "", false, "", false, "",
                true, "= TBL_URUNLER.URUNID", false, "", false, "", true, "= 1", "BASTARIH DESC", false, "", "RETAIL");
            DataTable tablo = OrachleOle.OrachleDataTableFill("SELECT URUNID, " + fiyat + " AS FIYAT FROM TBL_URUNLER WHERE URUNID IN (1, 2, 3, 5) ORDER BY URUNID");

            // Product 3 has no price under any setting, which gives DBNull; Kolon keeps that
            // value, where Degerler could not convert it.
            Assert.Equal(new object[] { 12m, 21m, DBNull.Value, 30m }, Kolon(tablo, "FIYAT"));

            string birimFiyati = DrabeDorIslemler.TBLFIYATLARFiyatGetirTekSatir("FIYAT", false, "", false, "", false, "",
                true, "= TBL_URUNLER.URUNID", false, "", false, "", true, "= 1", "BASTARIH DESC", true, "= 1", "RETAIL");
            tablo = OrachleOle.OrachleDataTableFill("SELECT URUNID, " + birimFiyati + " AS FIYAT FROM TBL_URUNLER WHERE URUNID IN (1, 2, 3, 5) ORDER BY URUNID");

            // The extra "= 1" condition changes product 1 from 12 to 7 and leaves product 5
            // without a price.
            Assert.Equal(new object[] { 7m, 21m, DBNull.Value, DBNull.Value }, Kolon(tablo, "FIYAT"));

            foreach (bool urunInner in new[] { true, false })
            {
                string lokasyonsuz = DrabeDorIslemler.TBLFIYATLARFiyatGetirTekSatir("FIYAT", false, "", false, "", false, "",
                    urunInner, "= TBL_URUNLER.URUNID", false, "", false, "", false, "", "BASTARIH DESC, LOKASYONNO DESC", false, "", "RETAIL");
                tablo = OrachleOle.OrachleDataTableFill("SELECT URUNID, " + lokasyonsuz + " AS FIYAT FROM TBL_URUNLER WHERE URUNID IN (1, 2, 3, 5) ORDER BY URUNID");

                // Without the location condition, both values of urunInner give the same prices,
                // 11 for product 1 instead of 12.
                Assert.Equal(new object[] { 11m, 21m, DBNull.Value, 30m }, Kolon(tablo, "FIYAT"));
            }
        }
    }
}
