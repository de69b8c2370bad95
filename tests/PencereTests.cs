/*
 * Tests the library's windows: the error box that Decrypt may show, the dump window with its text
 * and grid, and the error window with an exception's message and Data. The method that shows a
 * window blocks until the window closes, so PencereyiOku reads and closes the window from the
 * timer's tick, which the window's own message loop runs.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using OracleKutuphanem;
using Xunit;

namespace Kutuphanem.Tests
{
    // Each modal window is read and closed by a Windows Forms timer started before it opens.
    public class PencereTests
    {
        /// <summary>
        /// Returns what oku read from the last visible open form, or default(T) if no window opened
        /// while ac ran.
        /// </summary>
        private static T PencereyiOku<T>(Action ac, Func<Form, T> oku)
        {
            T okunan = default(T);
            Exception hata = null;
            Timer zamanlayici = new Timer();
            zamanlayici.Interval = 50;
            zamanlayici.Tick += delegate
            {
                // LastOrDefault with Visible takes the newest shown form; until one appears, the
                // tick returns and the timer fires again every 50 ms.
                Form pencere = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (pencere == null)
                {
                    return;
                }
                zamanlayici.Stop();
                try
                {
                    okunan = oku(pencere);
                }
                catch (Exception e)
                {
                    hata = e;
                }
                // The window is closed even when the read failed, so ac still returns.
                pencere.Close();
            };
            zamanlayici.Start();
            ac();
            zamanlayici.Dispose();
            if (hata != null)
            {
                // The read ran inside the window's message loop, so its exception was held until
                // now, after the window has closed and ac has returned.
                throw hata;
            }
            return okunan;
        }

        private static T Bul<T>(Control kap) where T : Control
        {
            // Searches the direct children first, then each child's subtree in order; gives null
            // when no control of type T exists.
            return kap.Controls.OfType<T>().FirstOrDefault() ?? kap.Controls.Cast<Control>().Select(Bul<T>).FirstOrDefault(c => c != null);
        }

        [Fact]
        public void CozulemeyenMetinHataKutusuGosterirVeBosVerir()
        {
            string sonuc = null;
            // With its last argument true, Decrypt shows a box titled Decrypt Hatası for text that
            // is not base 64 and still returns empty; GenelTests checks the silent case.
            string baslik = PencereyiOku(() => sonuc = new _CryptoEngine("anahtar").Decrypt("base 64 değil", true, true), f => f.Text);

            Assert.Equal("Decrypt Hatası", baslik);
            Assert.Equal("", sonuc);
        }

        [Fact]
        public void DokumPenceresiBaslikMetinVeTabloyuGosterir()
        {
            DataTable tablo = new DataTable();
            tablo.Columns.Add("KOD");
            tablo.Rows.Add("U001");
            tablo.Rows.Add("U002");

            string[] okunan = PencereyiOku(() => messageboxlarım.EkranaDokumVeDataVer("Rapor metni", tablo, "Rapor"), f =>
            {
                DataGridView tabloGorunumu = Bul<DataGridView>(f);
                // The column was added untyped, so the cells hold strings.
                return new[] { f.Text, Bul<TextBox>(f).Text, (string)tabloGorunumu.Rows[0].Cells[0].Value, (string)tabloGorunumu.Rows[1].Cells[0].Value };
            });

            Assert.Equal(new[] { "Rapor", "Rapor metni", "U001", "U002" }, okunan);
        }

        [Fact]
        public void HataPenceresiMesajiVeDataKayitlariniListeler()
        {
            Func<Form, string> oku = f =>
            {
                DataGridView tablo = Bul<DataGridView>(f);
                return f.Text + "|" + Bul<RichTextBox>(f).Text.Split('\n')[0] + "|" + tablo.Rows[0].Cells[0].Value + "=" + tablo.Rows[0].Cells[1].Value;
            };
            Exception genel = new Exception("Genel hata");
            FormatException bicim = new FormatException("Bicim hatasi");
            OverflowException tasma = new OverflowException("Tasma hatasi");
            ArgumentNullException bos = new ArgumentNullException("deger", "Bos deger");
            foreach (Exception hata in new Exception[] { genel, bicim, tasma, bos })
            {
                // Every exception gets the same Data entry, so each window's first grid row must
                // read URUNID=7.
                hata.Data["URUNID"] = 7;
            }

            Assert.Equal("Hata Raporlama :Rapor|Hata :Genel hata |URUNID=7", PencereyiOku(() => messageboxlarım.EkranaHataDetaylalarınıVer(genel, "Rapor"), oku));
            Assert.Equal("Hata Raporlama :Rapor|Hata :Bicim hatasi |URUNID=7", PencereyiOku(() => messageboxlarım.EkranaHataDetaylalarınıVer(bicim, "Rapor"), oku));
            Assert.Equal("Hata Raporlama :Rapor|Hata :Tasma hatasi |URUNID=7", PencereyiOku(() => messageboxlarım.EkranaHataDetaylalarınıVer(tasma, "Rapor"), oku));
            // ArgumentNullException adds its parameter name to Message, so only the start of the
            // text is compared.
            Assert.StartsWith("Hata Raporlama :Rapor|Hata :Bos deger", PencereyiOku(() => messageboxlarım.EkranaHataDetaylalarınıVer(bos, "Rapor"), oku));
        }
    }
}
