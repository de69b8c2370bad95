/*
 * Tests three helpers: _CryptoEngine round trips under two key and flag settings,
 * netsisgenel.turkcesorunu turning UTF-8 bytes misread as code page 1252 back into the text, and
 * the display names clsDatasetCustomization gives.
 */
using System;
using System.Text;
using OracleKutuphanem;
using Xunit;

namespace Kutuphanem.Tests
{
    public class GenelTests
    {
        [Fact]
        public void SifrelenenMetinAnahtarlaGeriCozulur()
        {
            _CryptoEngine ozetli = new _CryptoEngine("anahtar");
            Assert.Equal("Gizli metin ğüşıöç", ozetli.Decrypt(ozetli.Encrypt("Gizli metin ğüşıöç", true), true, false));

            _CryptoEngine duz = new _CryptoEngine("123456789012345678901234");
            string sifreli = duz.Encrypt("Gizli metin", false);
            // The same text under the other key and flag must encrypt differently.
            Assert.NotEqual(sifreli, ozetli.Encrypt("Gizli metin", true));
            Assert.Equal("Gizli metin", duz.Decrypt(sifreli, false, false));

            // With its last argument false, Decrypt answers input that is not base 64 with an
            // empty string and raises no exception.
            Assert.Equal("", duz.Decrypt("base 64 değil", false, false));
        }

        [Fact]
        public void Kod1252IleOkunanMetinUtf8OlarakYenidenOkunur()
        {
            string metin = "Çiğdem ışık şöyle";
            string bozuk = Encoding.GetEncoding(1252).GetString(Encoding.UTF8.GetBytes(metin));
            // Guards the test: the Turkish letters must really be garbled by the 1252 reading, or
            // the next assertion would prove nothing.
            Assert.NotEqual(metin, bozuk);

            Assert.Equal(metin, netsisgenel.turkcesorunu(bozuk));
        }

        [Fact]
        public void AlanAdlariIdIleBiteniGizlerDigerleriniSonErisimcidenAdlandirir()
        {
            clsDatasetCustomization ozellestirme = new clsDatasetCustomization("Satislar");
            Assert.Equal("Satislar", ozellestirme.GetDataSourceDisplayName());

            // Any accessor ending in ID, first or last, hides the field with a null name;
            // otherwise the last accessor names it.
            Assert.Null(ozellestirme.GetFieldDisplayName(new[] { "Satis", "URUNID" }));
            Assert.Null(ozellestirme.GetFieldDisplayName(new[] { "SATISID", "Tutar" }));
            Assert.Equal("Tutar", ozellestirme.GetFieldDisplayName(new[] { "Satis", "Tutar" }));
        }
    }
}
