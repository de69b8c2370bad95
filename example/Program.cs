// An example of the library's use: the profit and loss report of every product over a date range.
// mono Ornek.exe <Data Source> <user> <password> <schema> <start yyyy-MM-dd> <end yyyy-MM-dd>
using System;
using System.Data;
using System.Globalization;
using OracleKutuphanem;

namespace Ornek
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            DateTime baslangic = DateTime.ParseExact(args[4], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            DateTime bitis = DateTime.ParseExact(args[5], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            mytype.OrachleOlebaglantiayarla(args[0], args[1], args[2], args[3]);

            DataTable rapor = DrabeDorIslemler.KarZararRaporuOlustur(baslangic, bitis, "", "", false, "");

            string[] kolonlar = { "URUNKOD", "URUNACIKLAMA", "GIRISMIKTAR", "CIKISMIKTAR", "KALANMIKTAR", "GIRISFIYAT", "CIKISFIYAT", "KAR", "ZARAR", "ORAN" };
            Console.WriteLine(string.Join("\t", kolonlar));
            foreach (DataRow satir in rapor.Rows)
            {
                Console.WriteLine(string.Join("\t", Array.ConvertAll(kolonlar, kolon => string.Format(CultureInfo.InvariantCulture, "{0:0.##}", satir[kolon]))));
            }
        }
    }
}
