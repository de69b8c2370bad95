/*
 * Builds Oracle SQL text for stock, purchase, sale, price, campaign and lookup reports over
 * product, movement and point-of-sale tables, runs each query through
 * OrachleOle.OrachleDataTableFill and returns the DataTable or a single number. Shared pieces come
 * from small helpers: SqlTarihFormati and SqlTarihFormatiTruncate handle day-level date
 * comparisons, and TruncateDecimal handles rounding. GirisSql and CikisSql turn lists of FISTUR
 * codes into signed SUM expressions for stock entries and exits, after DiziSil removes excluded
 * codes. KarZararRaporuOlustur adds a client-side layer: it relates parent and variant products in
 * a DataSet and derives prices, profit and loss through DataColumn expressions. Other helpers
 * build location IN lists, fallback price lookups and Oracle parameters. All members are static,
 * and the only shared state is two public static fields.
 */
using System;
using System.Linq;
using System.Data;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Oracle.DataAccess.Client;

namespace OracleKutuphanem
{
    /// <summary>
    /// Holds only static members, so each method builds its SQL from its arguments alone. The one
    /// exception is HataMesaji, which AksiyonDetayGetir overwrites.
    /// </summary>
    public class DrabeDorIslemler
    {
        /// <summary>
        /// Process-wide text slot. AksiyonDetayGetir stores its full generated SQL here just before
        /// running it, so the value always reflects whichever call of that method ran last, from
        /// any caller.
        /// </summary>
        public static string HataMesaji;

        /// <summary>
        /// Column kinds a caller can ask CreateNewParameter for. The explicit numbers fix each
        /// member's integer value, so reordering the members does not change numbers that are
        /// stored or passed around as integers.
        /// </summary>
        public enum MyCenterVeriTipleri
        {
            MCBit = 0, MCFloat = 1, MCInteger = 2, MCMoney = 3, MCPicture = 4, MCSmallInteger = 5, MCNVarchar = 6, MCTarih = 7, MCTimeStamp = 8, MCVarBinary = 9,MCRapor=10,MCClob=11
        }
        /// <summary>
        /// Static location table visible to every caller of the class; no method in this class
        /// reads or writes it.
        /// </summary>
        public static DataTable GlobalDTLokasyonlar;

        /// <summary>
        /// Oracle's null-replacement function name. The query builders splice it in front of '(' so
        /// that expressions such as NVL(SUM(...),0) turn sums over no rows into 0 instead of NULL.
        /// </summary>
        public static string IsNullString
        {
            get
            {
                return "NVL";
            }
        }

        /// <summary>
        /// Renders a DateTime as an Oracle TO_DATE call, so the comparison does not depend on
        /// session date settings. Parts are written without zero padding: month 3, day 5 and time
        /// 9:07:02 give '...-3-5 9:7:2', which the 'yyyy-mm-dd HH24:MI:SS' mask still reads. The
        /// time of day is kept, and this matters against TRUNC(column). As a lower bound, a value
        /// after midnight excludes its own day, because the truncated column is that day at 00:00.
        /// </summary>
        public static string SqlTarihFormati(DateTime tarih)
        {
            return "TO_DATE('" + tarih.Year + "-" + tarih.Month + "-" + tarih.Day + " " + tarih.Hour + ":" + tarih.Minute + ":" + tarih.Second + "', 'yyyy-mm-dd HH24:MI:SS')";
        }
        /// <summary>
        /// Returns one row per product and unit price for the point-of-sale lines stamped exactly
        /// at tarih. Each row has that day's signed sales total and quantity, beside purchase
        /// totals and last-purchase figures accumulated up to the day of tarih. TRANSACTION_DATE is
        /// matched with '=' against the full timestamp, so tarih must equal the stored values
        /// exactly, for example midnight when lines are stored without a time.
        /// </summary>
        public static DataTable Gunlukkarzarartablo(DateTime tarih)
        {
            // Null means no FISTUR code is excluded, so DiziSil leaves GirisSql's full entry list
            // in place.
            int[] DzGirisHaric = null;
            // Correlation predicate for the subqueries on TBL_URUNHAREKETLERI. The unqualified
            // URUNID binds to the movement row. For a product whose USTURUNKTRL is 2 it is
            // compared with USTURUNID, so that product's purchase figures come from its parent
            // product's movements.
            string URUNID = " URUNID = (CASE TBL_URUNLER.USTURUNKTRL WHEN 2 THEN TBL_URUNLER.USTURUNID ELSE TBL_URUNLER.URUNID END)";
            // Counts only movement rows with IPTAL 0, ONAY 1 and SATIRTUR 0, 1 or 2. The columns
            // carry the table prefix, so inside each subquery they bind to that subquery's
            // movement rows.
            string Filtre = "TBL_URUNHAREKETLERI.IPTAL = 0 AND TBL_URUNHAREKETLERI.ONAY = 1 AND TBL_URUNHAREKETLERI.SATIRTUR IN (0,1,2)";
            // Sales lines of transaction types 10 and 30 are left out of every point-of-sale sum
            // in this report.
            string SatisFilter = "TBL_TRANSACTION_LINES.TRANSACTION_TYPE NOT IN (10,30) ";
            // Receives exactly the same conditions as Filtre, so each ...LOKASYONSUZ column below
            // is computed with the same filter as its counterpart without the suffix.
            string FiltreLoksuz = "TBL_URUNHAREKETLERI.IPTAL = 0 AND TBL_URUNHAREKETLERI.ONAY = 1 AND TBL_URUNHAREKETLERI.SATIRTUR IN (0,1,2)";
            // Cumulative cut-off: any movement whose day is on or before tarih counts, because
            // TRUNC drops the movement's own time before the comparison.
            Filtre = Filtre + " AND (" + SqlTarihFormatiTruncate("FISTARIH") + " <= " + SqlTarihFormati(tarih) + ")";
            FiltreLoksuz = FiltreLoksuz + " AND (" + SqlTarihFormatiTruncate("FISTARIH") + " <= " + SqlTarihFormati(tarih) + ")";
            // Exact timestamp comparison, not a day range; a line stored at 10:15 on the same day
            // does not match a tarih at midnight.
            SatisFilter = SatisFilter + " AND (TBL_TRANSACTION_LINES.TRANSACTION_DATE = " + SqlTarihFormati(tarih) + ")";
            string Query = "";



            // SATISTOPLAMID is the signed line total after discount. With DOCUMENT_TYPE 2,
            // TRANSACTION_TYPE 0 is negated; with any other document type, TRANSACTION_TYPE 1 is
            // negated. For example, DOCUMENT_TYPE 1, TRANSACTION_TYPE 1, value 50 and discount 5
            // adds -45. CIKISMIKTAR uses the same sign rule on AMOUNT. Both are wrapped in
            // NVL(...,0) and rounded to 8 places by TruncateDecimal.
            Query = Query + "SELECT TBL_TRANSACTION_LINES.URUNID,TBL_TRANSACTION_LINES.UNIT_PRICE," + TruncateDecimal(IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT) ELSE (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT) END) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT) ELSE (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT) END ) END),0)", 8) + " AS SATISTOPLAMID,TBL_URUNLER.KOD AS URUNKOD,(SELECT BARKOD FROM TBL_BARKODLAR WHERE GRID = 0 AND SIRA = 1 AND URUNID = TBL_URUNLER.URUNID) AS BARKOD,TBL_URUNLER.ACIKLAMA AS URUNACIKLAMA,(SELECT BIRIMKOD FROM TBL_BIRIMLER WHERE BIRIMID = TBL_URUNLER.BIRIMID) AS BIRIM,TBL_URUNLER.BOLUMKOD,TBL_URUNLER.REYONKOD,TBL_URUNLER.TIPKOD,TBL_URUNLER.OZELKOD1,TBL_URUNLER.OZELKOD2,TBL_URUNLER.OZELKOD3,(SELECT SINIFACIKLAMA FROM TBL_SINIF_BAGLANTILARI WHERE SINIFID = TBL_URUNLER.SINIFID) AS URUNGRUBU," + TruncateDecimal(IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - AMOUNT ELSE AMOUNT END) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - AMOUNT ELSE AMOUNT END ) END),0)", 8) + " AS CIKISMIKTAR,";
            // ALISTUTAR is all stock entries up to the day of tarih, valued at amount plus VAT
            // plus line expense and its VAT. The true argument makes GirisSql add an FFTUTAR term
            // on FISTUR 1 rows. Because the column text contains KDVTUTAR, that term also carries
            // FFTUTAR * KDV / 100.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("TUTAR + KDVTUTAR + " + IsNullString + "(SATIRMASRAF,0) + " + IsNullString + "(SATIRMASRAFKDV,0)", DzGirisHaric, true) + ")),0) FROM TBL_URUNHAREKETLERI WHERE " + URUNID + " AND " + Filtre + ")", 8) + " AS ALISTUTAR, ";
            // ALIMMIKTAR is the entry quantity in base units (MIKTAR * CEVKAT) over the same codes
            // and filter, so ALISTUTAR / ALIMMIKTAR gives an average cost per base unit.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", DzGirisHaric) + ")),0) FROM TBL_URUNHAREKETLERI WHERE  " + URUNID + " AND " + Filtre + ")", 8) + " AS ALIMMIKTAR,";



            // SONALISTUTAR is the value of the most recent purchase. Each inner SELECT * orders
            // rows by FISTARIH then IRSALIYESATIR descending, and only the level above applies
            // ROWNUM <= 1, so that level receives the newest row first. The sum covers the newest
            // FISTUR 1, 26, 52 or 57 entry row with GCKOD 1, plus rows whose REFHAREKETSATIR
            // points at the newest FISTUR 1 or 26 row. All of these are limited to SATIRTUR 0.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("TUTAR + MFINDIRIM + KDVTUTAR + NVL(SATIRMASRAF,0) + NVL(SATIRMASRAFKDV,0)", null, true) + ")),0) FROM TBL_URUNHAREKETLERI WHERE " + Filtre + " AND " + URUNID + " AND SATIRTUR IN (0) AND ((URUNHAREKETID = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + Filtre + " AND FISTUR IN (1,26,52,57) AND GCKOD = 1 AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1)) OR (REFHAREKETSATIR = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + Filtre + " AND FISTUR IN (1,26) AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1))))", 8) + " AS SONALISTUTAR,";
            // SONALISMIKTAR is the quantity for the same newest-purchase rows. It also admits
            // SATIRTUR 2 rows, so the amount and the quantity can be summed over different row
            // sets.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", null) + ")),0) FROM TBL_URUNHAREKETLERI WHERE " + Filtre + " AND " + URUNID + " AND SATIRTUR IN (0,2) AND ((URUNHAREKETID = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + Filtre + " AND FISTUR IN (1,26,52,57) AND GCKOD = 1 AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1)) OR (REFHAREKETSATIR = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + Filtre + " AND FISTUR IN (1,26) AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1))))", 8) + " AS SONALISMIKTAR, ";
            // Same valuation as ALISTUTAR, built with FiltreLoksuz.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("TUTAR + KDVTUTAR + " + IsNullString + "(SATIRMASRAF,0) + " + IsNullString + "(SATIRMASRAFKDV,0)", DzGirisHaric, true) + ")),0) FROM TBL_URUNHAREKETLERI WHERE " + URUNID + " AND " + FiltreLoksuz + ")", 8) + " AS ALISTUTARLOKASYONSUZ, ";
            // Same quantity as ALIMMIKTAR, built with FiltreLoksuz.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", DzGirisHaric) + ")),0) FROM TBL_URUNHAREKETLERI WHERE  " + URUNID + " AND " + FiltreLoksuz + ")", 8) + " AS ALIMMIKTARLOKASYONSUZ,";



            // Same latest-purchase value as SONALISTUTAR, with FiltreLoksuz in every nested level.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("TUTAR + MFINDIRIM + KDVTUTAR + NVL(SATIRMASRAF,0) + NVL(SATIRMASRAFKDV,0)", null, true) + ")),0) FROM TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND " + URUNID + " AND SATIRTUR IN (0) AND ((URUNHAREKETID = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND FISTUR IN (1,26,52,57) AND GCKOD = 1 AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1)) OR (REFHAREKETSATIR = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND FISTUR IN (1,26) AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1))))", 8) + " AS SONALISTUTARLOKASYONSUZ,";
            // Besides the last column, this closes the query. The LEFT OUTER JOIN keeps sales
            // lines even when no TBL_URUNLER row matches; their product columns are then NULL.
            // GROUP BY lists every TBL_URUNLER column that the select list or the correlated
            // subqueries use outside an aggregate (USTURUNKTRL, USTURUNID, BIRIMID, SINIFID and
            // the code columns). Oracle requires this for those references to be accepted.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", null) + ")),0) FROM TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND " + URUNID + " AND SATIRTUR IN (0,2) AND ((URUNHAREKETID = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND FISTUR IN (1,26,52,57) AND GCKOD = 1 AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1)) OR (REFHAREKETSATIR = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND FISTUR IN (1,26) AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1))))", 8) + " AS SONALISMIKTARLOKASYONSUZ FROM TBL_TRANSACTION_LINES LEFT OUTER JOIN TBL_URUNLER ON TBL_URUNLER.URUNID = TBL_TRANSACTION_LINES.URUNID WHERE " + SatisFilter + " GROUP BY TBL_TRANSACTION_LINES.URUNID,TBL_TRANSACTION_LINES.UNIT_PRICE,TBL_URUNLER.URUNID,TBL_URUNLER.USTURUNKTRL,TBL_URUNLER.USTURUNID,TBL_URUNLER.KOD,TBL_URUNLER.ACIKLAMA,TBL_URUNLER.BIRIMID,TBL_URUNLER.BOLUMKOD,TBL_URUNLER.REYONKOD,TBL_URUNLER.TIPKOD,TBL_URUNLER.OZELKOD1,TBL_URUNLER.OZELKOD2,TBL_URUNLER.OZELKOD3,TBL_URUNLER.SINIFID";






            // Hands the assembled SQL to OrachleOle.OrachleDataTableFill and returns its table as
            // received.
            return OrachleOle.OrachleDataTableFill(Query);
        }

        /// <summary>
        /// Same report as the overload above, except that every table reference is prefixed with
        /// dbschema and a dot, so the query can read another schema. dbschema must be a bare schema
        /// name. The FISTARIH column inside the date filters is left unqualified and binds to the
        /// subquery's movement table.
        /// </summary>
        public static DataTable Gunlukkarzarartablo(DateTime tarih, string dbschema)
        {
            int[] DzGirisHaric = null;
            // Schema-qualified form of the parent-product predicate. A product with USTURUNKTRL 2
            // is matched through its USTURUNID, exactly as in the first overload.
            string URUNID = " URUNID = (CASE " + dbschema + ".TBL_URUNLER.USTURUNKTRL WHEN 2 THEN " + dbschema + ".TBL_URUNLER.USTURUNID ELSE " + dbschema + ".TBL_URUNLER.URUNID END)";
            // Movement filter with schema-qualified columns: not cancelled, approved, SATIRTUR 0,
            // 1 or 2.
            string Filtre = dbschema + ".TBL_URUNHAREKETLERI.IPTAL = 0 AND " + dbschema + ".TBL_URUNHAREKETLERI.ONAY = 1 AND " + dbschema + ".TBL_URUNHAREKETLERI.SATIRTUR IN (0,1,2)";
            // Excludes transaction types 10 and 30 from the schema's point-of-sale lines.
            string SatisFilter = dbschema + ".TBL_TRANSACTION_LINES.TRANSACTION_TYPE NOT IN (10,30) ";
            string FiltreLoksuz = dbschema + ".TBL_URUNHAREKETLERI.IPTAL = 0 AND " + dbschema + ".TBL_URUNHAREKETLERI.ONAY = 1 AND " + dbschema + ".TBL_URUNHAREKETLERI.SATIRTUR IN (0,1,2)";
            // Day-level cut-off: movements dated on or before the day of tarih count.
            Filtre = Filtre + " AND (" + SqlTarihFormatiTruncate("FISTARIH") + " <= " + SqlTarihFormati(tarih) + ")";
            FiltreLoksuz = FiltreLoksuz + " AND (" + SqlTarihFormatiTruncate("FISTARIH") + " <= " + SqlTarihFormati(tarih) + ")";
            // Exact timestamp match on TRANSACTION_DATE, as in the first overload.
            SatisFilter = SatisFilter + " AND (" + dbschema + ".TBL_TRANSACTION_LINES.TRANSACTION_DATE = "+SqlTarihFormati(tarih)+")";
            string Query = "";



            // The select list matches the first overload column for column, so callers can read
            // both results with the same column names.
            Query = Query + "SELECT " + dbschema + ".TBL_TRANSACTION_LINES.URUNID," + dbschema + ".TBL_TRANSACTION_LINES.UNIT_PRICE," + TruncateDecimal(IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT) ELSE (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT) END) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT) ELSE (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT) END ) END),0)", 8) + " AS SATISTOPLAMID," + dbschema + ".TBL_URUNLER.KOD AS URUNKOD,(SELECT BARKOD FROM " + dbschema + ".TBL_BARKODLAR WHERE GRID = 0 AND SIRA = 1 AND URUNID = " + dbschema + ".TBL_URUNLER.URUNID) AS BARKOD," + dbschema + ".TBL_URUNLER.ACIKLAMA AS URUNACIKLAMA,(SELECT BIRIMKOD FROM " + dbschema + ".TBL_BIRIMLER WHERE BIRIMID = " + dbschema + ".TBL_URUNLER.BIRIMID) AS BIRIM," + dbschema + ".TBL_URUNLER.BOLUMKOD," + dbschema + ".TBL_URUNLER.REYONKOD," + dbschema + ".TBL_URUNLER.TIPKOD," + dbschema + ".TBL_URUNLER.OZELKOD1," + dbschema + ".TBL_URUNLER.OZELKOD2," + dbschema + ".TBL_URUNLER.OZELKOD3,(SELECT SINIFACIKLAMA FROM " + dbschema + ".TBL_SINIF_BAGLANTILARI WHERE SINIFID = " + dbschema + ".TBL_URUNLER.SINIFID) AS URUNGRUBU," + TruncateDecimal(IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - AMOUNT ELSE AMOUNT END) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - AMOUNT ELSE AMOUNT END ) END),0)", 8) + " AS CIKISMIKTAR,";
            // ALISTUTAR over the schema's movement table, with the FF term from GirisSql and its
            // VAT share.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("TUTAR + KDVTUTAR + " + IsNullString + "(SATIRMASRAF,0) + " + IsNullString + "(SATIRMASRAFKDV,0)", DzGirisHaric, true) + ")),0) FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + URUNID + " AND " + Filtre + ")", 8) + " AS ALISTUTAR, ";
            // ALIMMIKTAR in base units over the same rows as ALISTUTAR.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", DzGirisHaric) + ")),0) FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE  " + URUNID + " AND " + Filtre + ")", 8) + " AS ALIMMIKTAR,";



            // Latest-purchase value. The inner ORDER BY runs before ROWNUM <= 1 at the level
            // above, so the newest row by FISTARIH and then IRSALIYESATIR is chosen.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("TUTAR + MFINDIRIM + KDVTUTAR + NVL(SATIRMASRAF,0) + NVL(SATIRMASRAFKDV,0)", null, true) + ")),0) FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + Filtre + " AND " + URUNID + " AND SATIRTUR IN (0) AND ((URUNHAREKETID = (SELECT URUNHAREKETID FROM (SELECT * FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + Filtre + " AND FISTUR IN (1,26,52,57) AND GCKOD = 1 AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1)) OR (REFHAREKETSATIR = (SELECT URUNHAREKETID FROM (SELECT * FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + Filtre + " AND FISTUR IN (1,26) AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1))))", 8) + " AS SONALISTUTAR,";
            // Latest-purchase quantity, admitting SATIRTUR 0 and 2.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", null) + ")),0) FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + Filtre + " AND " + URUNID + " AND SATIRTUR IN (0,2) AND ((URUNHAREKETID = (SELECT URUNHAREKETID FROM (SELECT * FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + Filtre + " AND FISTUR IN (1,26,52,57) AND GCKOD = 1 AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1)) OR (REFHAREKETSATIR = (SELECT URUNHAREKETID FROM (SELECT * FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + Filtre + " AND FISTUR IN (1,26) AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1))))", 8) + " AS SONALISMIKTAR, ";
            // ALISTUTAR counterpart built with FiltreLoksuz, which carries the same conditions as
            // Filtre.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("TUTAR + KDVTUTAR + " + IsNullString + "(SATIRMASRAF,0) + " + IsNullString + "(SATIRMASRAFKDV,0)", DzGirisHaric, true) + ")),0) FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + URUNID + " AND " + FiltreLoksuz + ")", 8) + " AS ALISTUTARLOKASYONSUZ, ";
            // ALIMMIKTAR counterpart built with FiltreLoksuz.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", DzGirisHaric) + ")),0) FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE  " + URUNID + " AND " + FiltreLoksuz + ")", 8) + " AS ALIMMIKTARLOKASYONSUZ,";



            // Latest-purchase value built with FiltreLoksuz at every nesting level.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("TUTAR + MFINDIRIM + KDVTUTAR + NVL(SATIRMASRAF,0) + NVL(SATIRMASRAFKDV,0)", null, true) + ")),0) FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND " + URUNID + " AND SATIRTUR IN (0) AND ((URUNHAREKETID = (SELECT URUNHAREKETID FROM (SELECT * FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND FISTUR IN (1,26,52,57) AND GCKOD = 1 AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1)) OR (REFHAREKETSATIR = (SELECT URUNHAREKETID FROM (SELECT * FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND FISTUR IN (1,26) AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1))))", 8) + " AS SONALISTUTARLOKASYONSUZ,";
            // GROUP BY spells each column with the same schema prefix as the select list, so
            // Oracle can recognise the non-aggregated references as grouped.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", null) + ")),0) FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND " + URUNID + " AND SATIRTUR IN (0,2) AND ((URUNHAREKETID = (SELECT URUNHAREKETID FROM (SELECT * FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND FISTUR IN (1,26,52,57) AND GCKOD = 1 AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1)) OR (REFHAREKETSATIR = (SELECT URUNHAREKETID FROM (SELECT * FROM " + dbschema + ".TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND FISTUR IN (1,26) AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1))))", 8) + " AS SONALISMIKTARLOKASYONSUZ FROM " + dbschema + ".TBL_TRANSACTION_LINES LEFT OUTER JOIN " + dbschema + ".TBL_URUNLER ON " + dbschema + ".TBL_URUNLER.URUNID = " + dbschema + ".TBL_TRANSACTION_LINES.URUNID WHERE " + SatisFilter + " GROUP BY " + dbschema + ".TBL_TRANSACTION_LINES.URUNID," + dbschema + ".TBL_TRANSACTION_LINES.UNIT_PRICE," + dbschema + ".TBL_URUNLER.URUNID," + dbschema + ".TBL_URUNLER.USTURUNKTRL," + dbschema + ".TBL_URUNLER.USTURUNID," + dbschema + ".TBL_URUNLER.KOD," + dbschema + ".TBL_URUNLER.ACIKLAMA," + dbschema + ".TBL_URUNLER.BIRIMID," + dbschema + ".TBL_URUNLER.BOLUMKOD," + dbschema + ".TBL_URUNLER.REYONKOD," + dbschema + ".TBL_URUNLER.TIPKOD," + dbschema + ".TBL_URUNLER.OZELKOD1," + dbschema + ".TBL_URUNLER.OZELKOD2," + dbschema + ".TBL_URUNLER.OZELKOD3," + dbschema + ".TBL_URUNLER.SINIFID";



            // Returns the filled table from OrachleOle.OrachleDataTableFill.
            return OrachleOle.OrachleDataTableFill(Query);
        }
        /// <summary>
        /// Variant of Gunlukkarzarartablo(DateTime) whose sales filter also keeps only products
        /// among the first 100 rows Oracle returns from TBL_URUNLER. That inner query has no ORDER
        /// BY, so which 100 products those are is not fixed.
        /// </summary>
        public static DataTable GunlukkarzarartabloVers1(DateTime tarih)
        {
            int[] DzGirisHaric = null;
            string URUNID = " URUNID = (CASE TBL_URUNLER.USTURUNKTRL WHEN 2 THEN TBL_URUNLER.USTURUNID ELSE TBL_URUNLER.URUNID END)";
            string Filtre = "TBL_URUNHAREKETLERI.IPTAL = 0 AND TBL_URUNHAREKETLERI.ONAY = 1 AND TBL_URUNHAREKETLERI.SATIRTUR IN (0,1,2)";
            // Besides excluding types 10 and 30, this limits lines to products whose URUNID is
            // among 100 rows taken by rownum.
            string SatisFilter = "TBL_TRANSACTION_LINES.TRANSACTION_TYPE NOT IN (10,30) AND TBL_TRANSACTION_LINES.URUNID IN (SELECT URUNID FROM TBL_URUNLER WHERE rownum <= 100  ) ";
            string FiltreLoksuz = "TBL_URUNHAREKETLERI.IPTAL = 0 AND TBL_URUNHAREKETLERI.ONAY = 1 AND TBL_URUNHAREKETLERI.SATIRTUR IN (0,1,2)";
            // Movements up to and including the day of tarih.
            Filtre = Filtre + " AND (" + SqlTarihFormatiTruncate("FISTARIH") + " <= " + SqlTarihFormati(tarih) + ")";
            FiltreLoksuz = FiltreLoksuz + " AND (" + SqlTarihFormatiTruncate("FISTARIH") + " <= " + SqlTarihFormati(tarih) + ")";
            // Sales lines whose TRANSACTION_DATE equals tarih exactly.
            SatisFilter = SatisFilter + " AND (TBL_TRANSACTION_LINES.TRANSACTION_DATE = " + SqlTarihFormati(tarih) + ")";
            string Query = "";



            // Signed daily sales amount and quantity per product and unit price, using the same
            // DOCUMENT_TYPE and TRANSACTION_TYPE sign rule as the other daily report.
            Query = Query + "SELECT TBL_TRANSACTION_LINES.URUNID,TBL_TRANSACTION_LINES.UNIT_PRICE," + TruncateDecimal(IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT) ELSE (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT) END) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT) ELSE (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT) END ) END),0)", 8) + " AS SATISTOPLAMID,TBL_URUNLER.KOD AS URUNKOD,(SELECT BARKOD FROM TBL_BARKODLAR WHERE GRID = 0 AND SIRA = 1 AND URUNID = TBL_URUNLER.URUNID) AS BARKOD,TBL_URUNLER.ACIKLAMA AS URUNACIKLAMA,(SELECT BIRIMKOD FROM TBL_BIRIMLER WHERE BIRIMID = TBL_URUNLER.BIRIMID) AS BIRIM,TBL_URUNLER.BOLUMKOD,TBL_URUNLER.REYONKOD,TBL_URUNLER.TIPKOD,TBL_URUNLER.OZELKOD1,TBL_URUNLER.OZELKOD2,TBL_URUNLER.OZELKOD3,(SELECT SINIFACIKLAMA FROM TBL_SINIF_BAGLANTILARI WHERE SINIFID = TBL_URUNLER.SINIFID) AS URUNGRUBU," + TruncateDecimal(IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - AMOUNT ELSE AMOUNT END) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - AMOUNT ELSE AMOUNT END ) END),0)", 8) + " AS CIKISMIKTAR,";


            // ALISTUTAR: cumulative entry value including VAT, line expenses and the FF term.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("TUTAR + KDVTUTAR + " + IsNullString + "(SATIRMASRAF,0) + " + IsNullString + "(SATIRMASRAFKDV,0)", DzGirisHaric, true) + ")),0) FROM TBL_URUNHAREKETLERI WHERE " + URUNID + " AND " + Filtre + ")", 8) + " AS ALISTUTAR, ";
            // ALIMMIKTAR: cumulative entry quantity in base units.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", DzGirisHaric) + ")),0) FROM TBL_URUNHAREKETLERI WHERE  " + URUNID + " AND " + Filtre + ")", 8) + " AS ALIMMIKTAR,";



            // Latest purchase value, found by ordering before ROWNUM <= 1 is applied.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("TUTAR + MFINDIRIM + KDVTUTAR + NVL(SATIRMASRAF,0) + NVL(SATIRMASRAFKDV,0)", null, true) + ")),0) FROM TBL_URUNHAREKETLERI WHERE " + Filtre + " AND " + URUNID + " AND SATIRTUR IN (0) AND ((URUNHAREKETID = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + Filtre + " AND FISTUR IN (1,26,52,57) AND GCKOD = 1 AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1)) OR (REFHAREKETSATIR = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + Filtre + " AND FISTUR IN (1,26) AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1))))", 8) + " AS SONALISTUTAR,";
            // Latest purchase quantity, admitting SATIRTUR 0 and 2.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", null) + ")),0) FROM TBL_URUNHAREKETLERI WHERE " + Filtre + " AND " + URUNID + " AND SATIRTUR IN (0,2) AND ((URUNHAREKETID = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + Filtre + " AND FISTUR IN (1,26,52,57) AND GCKOD = 1 AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1)) OR (REFHAREKETSATIR = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + Filtre + " AND FISTUR IN (1,26) AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1))))", 8) + " AS SONALISMIKTAR, ";
            // Location-free counterpart of ALISTUTAR, with the same conditions.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("TUTAR + KDVTUTAR + " + IsNullString + "(SATIRMASRAF,0) + " + IsNullString + "(SATIRMASRAFKDV,0)", DzGirisHaric, true) + ")),0) FROM TBL_URUNHAREKETLERI WHERE " + URUNID + " AND " + FiltreLoksuz + ")", 8) + " AS ALISTUTARLOKASYONSUZ, ";
            // Location-free counterpart of ALIMMIKTAR.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", DzGirisHaric) + ")),0) FROM TBL_URUNHAREKETLERI WHERE  " + URUNID + " AND " + FiltreLoksuz + ")", 8) + " AS ALIMMIKTARLOKASYONSUZ,";



            // Location-free latest purchase value.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("TUTAR + MFINDIRIM + KDVTUTAR + NVL(SATIRMASRAF,0) + NVL(SATIRMASRAFKDV,0)", null, true) + ")),0) FROM TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND " + URUNID + " AND SATIRTUR IN (0) AND ((URUNHAREKETID = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND FISTUR IN (1,26,52,57) AND GCKOD = 1 AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1)) OR (REFHAREKETSATIR = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND FISTUR IN (1,26) AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1))))", 8) + " AS SONALISTUTARLOKASYONSUZ,";
            // Closes the query with the outer join to TBL_URUNLER and the GROUP BY that permits
            // the product columns used in the select list.
            Query = Query + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", null) + ")),0) FROM TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND " + URUNID + " AND SATIRTUR IN (0,2) AND ((URUNHAREKETID = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND FISTUR IN (1,26,52,57) AND GCKOD = 1 AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1)) OR (REFHAREKETSATIR = (SELECT URUNHAREKETID FROM (SELECT * FROM TBL_URUNHAREKETLERI WHERE " + FiltreLoksuz + " AND FISTUR IN (1,26) AND SATIRTUR = 0 ORDER BY FISTARIH DESC,IRSALIYESATIR DESC) WHERE " + URUNID + " AND ROWNUM <= 1))))", 8) + " AS SONALISMIKTARLOKASYONSUZ FROM TBL_TRANSACTION_LINES LEFT OUTER JOIN TBL_URUNLER ON TBL_URUNLER.URUNID = TBL_TRANSACTION_LINES.URUNID WHERE " + SatisFilter + " GROUP BY TBL_TRANSACTION_LINES.URUNID,TBL_TRANSACTION_LINES.UNIT_PRICE,TBL_URUNLER.URUNID,TBL_URUNLER.USTURUNKTRL,TBL_URUNLER.USTURUNID,TBL_URUNLER.KOD,TBL_URUNLER.ACIKLAMA,TBL_URUNLER.BIRIMID,TBL_URUNLER.BOLUMKOD,TBL_URUNLER.REYONKOD,TBL_URUNLER.TIPKOD,TBL_URUNLER.OZELKOD1,TBL_URUNLER.OZELKOD2,TBL_URUNLER.OZELKOD3,TBL_URUNLER.SINIFID";





            // Returns the filled table.
            return OrachleOle.OrachleDataTableFill(Query);
        }

        /// <summary>
        /// Builds a profit and loss report per product for a date range. Two queries return the
        /// same columns: V holds the products picked by the filter, and T holds products whose
        /// USTURUNID is in that set. A DataSet relation links T to V, and expression columns then
        /// derive quantities, average prices, profit, loss and markup. Parent rows with USTURUNKTRL
        /// 0 add their children's sales. ozelkod, urunid and lokasyonno are optional; an empty
        /// string adds no condition.
        /// </summary>
        public static DataTable KarZararRaporuOlustur(DateTime tarihbas, DateTime tarihbit, string ozelkod, string urunid, bool puanlarisatisolarakgor, string lokasyonno)
        {

            // Each of these arrays removes FISTUR 25 from the code list that GirisSql or CikisSql
            // would otherwise use. DiziSil sorts them in place, which is harmless for a single
            // element.
            int[] dzCikis1 = new int[1] {25 };
            int[] dzCikis4 = new int[1] {25 };

            int[] dzGiris1 = new int[1] { 25 };

            // The date range is appended below; this filter drives the period's entry and exit
            // quantities and the document exit amounts.
            string UrunHaraketFilter = "TBL_URUNHAREKETLERI.IPTAL = 0 AND TBL_URUNHAREKETLERI.ONAY = 1 AND TBL_URUNHAREKETLERI.SATIRTUR IN (0,1,2)";
            // Starts as 1=1 so each later condition can be appended with AND.
            string SatisFilter = "1=1";

            // Never receives a date range. ALISTUTAR and ALIMMIKTAR, and the purchase price
            // derived from them, therefore cover movements of every date, not only the period.
            string UrunHaraketFilter2 = "TBL_URUNHAREKETLERI.IPTAL = 0 AND TBL_URUNHAREKETLERI.ONAY = 1 AND TBL_URUNHAREKETLERI.SATIRTUR IN (0,1,2)";

            // These commands only carry CommandText into the OleDbCommand overload of
            // OrachleDataTableFill; no connection is set on them here.
            System.Data.OleDb.OleDbCommand Komut = new System.Data.OleDb.OleDbCommand();
            System.Data.OleDb.OleDbCommand Komut2 = new System.Data.OleDb.OleDbCommand();

            string UrunFilter = "1=1";

            // ozelkod is compared as a quoted literal after TirnakKacir doubles its quotes. urunid
            // goes into the IN list as written, so it must be a comma-separated list of product
            // IDs.
            if (ozelkod != "")
            {
                UrunFilter = UrunFilter + " AND (TBL_URUNLER.OZELKOD1 = '" + TirnakKacir(ozelkod) + "')";
            }
            if (urunid != "")
            {
                UrunFilter = UrunFilter + " AND (TBL_URUNLER.URUNID IN( " + urunid + ") ) ";
            }

            // Both bounds compare TRUNC(FISTARIH) with the given DateTime values. tarihbas should
            // be at midnight for its own day to count, while a tarihbit at any time of day still
            // includes that day.
            UrunHaraketFilter = UrunHaraketFilter + " AND (" + SqlTarihFormatiTruncate("TBL_URUNHAREKETLERI.FISTARIH") + " >= " + SqlTarihFormati(tarihbas) + ") AND (" + SqlTarihFormatiTruncate("TBL_URUNHAREKETLERI.FISTARIH") + " <= " + SqlTarihFormati(tarihbit) + ") ";
            // Same day range on the point-of-sale lines.
            SatisFilter = SatisFilter + " AND (" + SqlTarihFormatiTruncate("TBL_TRANSACTION_LINES.TRANSACTION_DATE") + " >= " + SqlTarihFormati(tarihbas) + ") AND (" + SqlTarihFormatiTruncate("TBL_TRANSACTION_LINES.TRANSACTION_DATE") + " <= " + SqlTarihFormati(tarihbit) + ") ";
            // lokasyonno is placed inside IN (...), so it may be one store number or a
            // comma-separated list.
            if (lokasyonno != "")
            {
                SatisFilter = SatisFilter + " AND TBL_TRANSACTION_LINES.STORE_NO IN (" + lokasyonno + ") ";
            }


            string sGirisColName2 = "";
            string sCikisColName2 = "";


            // Purchase valuation column: TUTAR plus line expense, without VAT. The text has no
            // KDVTUTAR, so the FF term GirisSql adds for FISTUR 1 carries no VAT share.
            sGirisColName2 = "TUTAR + " + IsNullString + "(SATIRMASRAF,0) ";
            // When puanlarisatisolarakgor is true, the line discount is not subtracted, so points
            // spent are counted as revenue. Both forms remove VAT. A line of 118 with discount 18
            // and VAT 15 counts 103 in the first form and 85 in the second.
            if (puanlarisatisolarakgor)
            {
                sCikisColName2 = "LINE_TOTAL_VALUE  - LINE_TOTAL_VAT";
            }
            else
            {

                sCikisColName2 = "LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT - LINE_TOTAL_VAT";
            }
            // Turns the product filter into a subquery. For each matching product it yields the
            // parent ID when USTURUNKTRL is 2, and the product's own ID otherwise. V selects rows
            // whose URUNID is in this set, and T selects rows whose USTURUNID is in it.
            UrunFilter = " (SELECT (CASE USTURUNKTRL WHEN 2 THEN USTURUNID ELSE URUNID END) FROM TBL_URUNLER WHERE " + UrunFilter + ") ";

            // Column meanings: UUGIRISMIKTAR is the period's entry quantity without FISTUR 25.
            // AUCIKISMIKTAR is the period's exit quantity from movements (without 25), plus signed
            // point-of-sale AMOUNT in the range and stores. ALISTUTAR is the all-time entry value
            // with the FF term, over the entry list minus 25.
            string Sorgu2 = "SELECT (SELECT BARKOD FROM TBL_BARKODLAR WHERE GRID = 0 AND SIRA = 1 AND URUNID = TBL_URUNLER.URUNID) AS BARKOD,TBL_URUNLER.URUNID,TBL_URUNLER.USTURUNID,TBL_URUNLER.USTURUNKTRL,TBL_URUNLER.KOD AS URUNKOD,TBL_URUNLER.ACIKLAMA AS URUNACIKLAMA,(SELECT BIRIMKOD FROM TBL_BIRIMLER WHERE BIRIMID = TBL_URUNLER.BIRIMID) AS BIRIM,TBL_URUNLER.BOLUMKOD,TBL_URUNLER.REYONKOD,TBL_URUNLER.TIPKOD,TBL_URUNLER.OZELKOD1,TBL_URUNLER.OZELKOD2,TBL_URUNLER.OZELKOD3,(SELECT SINIFACIKLAMA FROM TBL_SINIF_BAGLANTILARI WHERE SINIFID = TBL_URUNLER.SINIFID) AS URUNGRUBU," + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", dzCikis4) + ")),0) FROM TBL_URUNHAREKETLERI WHERE  URUNID = TBL_URUNLER.URUNID AND " + UrunHaraketFilter + ")", 8) + " AS UUGIRISMIKTAR," + TruncateDecimal("((SELECT " + IsNullString + "(((" + CikisSql("MIKTAR * CEVKAT", dzCikis1) + ")),0) FROM TBL_URUNHAREKETLERI WHERE URUNID = TBL_URUNLER.URUNID AND  " + UrunHaraketFilter + ") + (SELECT " + IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - AMOUNT ELSE AMOUNT END) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - AMOUNT ELSE AMOUNT END ) END),0) FROM TBL_TRANSACTION_LINES WHERE URUNID = TBL_URUNLER.URUNID AND " + SatisFilter + "))", 8) + " AS AUCIKISMIKTAR," + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql(sGirisColName2, dzGiris1, true) + ")),0) FROM TBL_URUNHAREKETLERI WHERE URUNID = TBL_URUNLER.URUNID AND " + UrunHaraketFilter2 + ")", 8) + " AS ALISTUTAR, ";
            // ALIMMIKTAR covers the same rows as ALISTUTAR. BELGEKASASATISTUTAR adds two parts.
            // The first is document exit value from CikisSql, with codes 25, 15, 16 and 51 removed
            // and the FF term on FISTUR 7 and 8 included. The second is the signed point-of-sale
            // revenue built from sCikisColName2.
            Sorgu2 = Sorgu2 + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", dzGiris1) + ")),0) FROM TBL_URUNHAREKETLERI WHERE  URUNID = TBL_URUNLER.URUNID AND " + UrunHaraketFilter2 + ")", 8) + " AS ALIMMIKTAR," + TruncateDecimal("((SELECT " + IsNullString + "(((" + CikisSql(sGirisColName2, new int[] { 25, 15, 16, 51 }, true) + ")),0) FROM TBL_URUNHAREKETLERI WHERE URUNID = TBL_URUNLER.URUNID AND  " + UrunHaraketFilter + ") + (SELECT " + IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (" + sCikisColName2 + ") ELSE " + sCikisColName2 + " END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - (" + sCikisColName2 + ") ELSE " + sCikisColName2 + " END  )END),0) FROM TBL_TRANSACTION_LINES WHERE URUNID = TBL_URUNLER.URUNID AND " + SatisFilter + "))", 8) + " AS BELGEKASASATISTUTAR FROM TBL_URUNLER WHERE URUNID IN " + UrunFilter;

            // Same select list as Sorgu2 for the variant rows, so both tables carry the column
            // names that the expressions below refer to.
            string Sorgu21 = "SELECT (SELECT BARKOD FROM TBL_BARKODLAR WHERE GRID = 0 AND SIRA = 1 AND URUNID = TBL_URUNLER.URUNID) AS BARKOD,TBL_URUNLER.URUNID,TBL_URUNLER.USTURUNID,TBL_URUNLER.USTURUNKTRL,TBL_URUNLER.KOD AS URUNKOD,TBL_URUNLER.ACIKLAMA AS URUNACIKLAMA,(SELECT BIRIMKOD FROM TBL_BIRIMLER WHERE BIRIMID = TBL_URUNLER.BIRIMID) AS BIRIM,TBL_URUNLER.BOLUMKOD,TBL_URUNLER.REYONKOD,TBL_URUNLER.TIPKOD,TBL_URUNLER.OZELKOD1,TBL_URUNLER.OZELKOD2,TBL_URUNLER.OZELKOD3,(SELECT SINIFACIKLAMA FROM TBL_SINIF_BAGLANTILARI WHERE SINIFID = TBL_URUNLER.SINIFID) AS URUNGRUBU," + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", dzCikis4) + ")),0) FROM TBL_URUNHAREKETLERI WHERE  URUNID = TBL_URUNLER.URUNID AND " + UrunHaraketFilter + ")", 8) + " AS UUGIRISMIKTAR," + TruncateDecimal("((SELECT " + IsNullString + "(((" + CikisSql("MIKTAR * CEVKAT", dzCikis1) + ")),0) FROM TBL_URUNHAREKETLERI WHERE URUNID = TBL_URUNLER.URUNID AND  " + UrunHaraketFilter + ") + (SELECT " + IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - AMOUNT ELSE AMOUNT END) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - AMOUNT ELSE AMOUNT END ) END),0) FROM TBL_TRANSACTION_LINES WHERE URUNID = TBL_URUNLER.URUNID AND " + SatisFilter + "))", 8) + " AS AUCIKISMIKTAR," + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql(sGirisColName2, dzGiris1, true) + ")),0) FROM TBL_URUNHAREKETLERI WHERE URUNID = TBL_URUNLER.URUNID AND " + UrunHaraketFilter2 + ")", 8) + " AS ALISTUTAR, ";
            // Ends with USTURUNID IN the filter set, so this table holds the children of the rows
            // selected into V.
            Sorgu21 = Sorgu21 + TruncateDecimal("(SELECT " + IsNullString + "(((" + GirisSql("MIKTAR * CEVKAT", dzGiris1) + ")),0) FROM TBL_URUNHAREKETLERI WHERE  URUNID = TBL_URUNLER.URUNID AND " + UrunHaraketFilter2 + ")", 8) + " AS ALIMMIKTAR," + TruncateDecimal("((SELECT " + IsNullString + "(((" + CikisSql(sGirisColName2, new int[] { 25, 15, 16, 51 }, true) + ")),0) FROM TBL_URUNHAREKETLERI WHERE URUNID = TBL_URUNLER.URUNID AND  " + UrunHaraketFilter + ") + (SELECT " + IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (" + sCikisColName2 + ") ELSE " + sCikisColName2 + " END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - (" + sCikisColName2 + ") ELSE " + sCikisColName2 + " END  )END),0) FROM TBL_TRANSACTION_LINES WHERE URUNID = TBL_URUNLER.URUNID AND " + SatisFilter + "))", 8) + " AS BELGEKASASATISTUTAR FROM TBL_URUNLER WHERE USTURUNID IN " + UrunFilter;
            // The parent query goes through Komut.
            Komut.CommandText = Sorgu2;
            // The child query goes through Komut2.
            Komut2.CommandText = Sorgu21;

            DataSet ds = new DataSet();
            DataTable dtV = new DataTable("V");
            // The order of Tables.Add matters: index 0 is the parent side and index 1 the child
            // side for the relation and all the expression columns below.
            dtV = OrachleOle.OrachleDataTableFill(Komut);

            ds.Tables.Add(dtV);



            DataTable dtT = new DataTable("T");
            // Child rows come from the second query.
            dtT = OrachleOle.OrachleDataTableFill(Komut2);

            ds.Tables.Add(dtT);

            // The relation must exist before the CHILD and PARENT expression columns are added,
            // because a DataColumn expression is bound to its relations when the column is added.
            // By default Relations.Add also creates a unique constraint on V.URUNID and a foreign
            // key on T.USTURUNID, so every child USTURUNID must have a parent row in V.
            ds.Relations.Add("ALTURUNLER", ds.Tables[0].Columns["URUNID"], ds.Tables[1].Columns["USTURUNID"]);
            // GIRISMIKTAR mirrors UUGIRISMIKTAR under the name the later expressions use.
            ds.Tables[0].Columns.Add("GIRISMIKTAR", System.Type.GetType("System.Decimal"), "UUGIRISMIKTAR");
            // For a parent with USTURUNKTRL 0, exits include its children's: its own 4 plus
            // children's 3 and 2 gives 9. Any other row keeps its own AUCIKISMIKTAR.
            ds.Tables[0].Columns.Add("CIKISMIKTAR", System.Type.GetType("System.Decimal"), "IIF(USTURUNKTRL = 0, AUCIKISMIKTAR + SUM(CHILD.AUCIKISMIKTAR), AUCIKISMIKTAR)");
            // Average cost per base unit over all-time purchases. It is 0 when nothing was bought,
            // which keeps the division from running on zero. For example, 1000 over 100 units
            // gives 10.
            ds.Tables[0].Columns.Add("GIRISFIYAT", System.Type.GetType("System.Decimal"), "IIF(ALIMMIKTAR = 0, 0, ALISTUTAR / ALIMMIKTAR)");
            // Average sale price. For USTURUNKTRL 0 it is own plus children's BELGEKASASATISTUTAR
            // (ISNULL turns missing sums into 0) divided by the combined CIKISMIKTAR; 60 + 30 over
            // 9 units gives 10. Other rows use their own revenue over their own quantity. The
            // price is 0 whenever the quantity is 0.
            ds.Tables[0].Columns.Add("CIKISFIYAT", System.Type.GetType("System.Decimal"), "IIF(USTURUNKTRL = 0, IIf(CIKISMIKTAR = 0, 0, (ISNULL(BELGEKASASATISTUTAR, 0) + ISNULL(SUM(CHILD.BELGEKASASATISTUTAR),0)) / CIKISMIKTAR),IIF(CIKISMIKTAR = 0, 0, BELGEKASASATISTUTAR / CIKISMIKTAR))");
            // Period entries at average cost: GIRISFIYAT 10 and GIRISMIKTAR 8 give 80.
            ds.Tables[0].Columns.Add("GIRISTUTAR", System.Type.GetType("System.Decimal"), "GIRISFIYAT * GIRISMIKTAR");
            // Period exits at average sale price.
            ds.Tables[0].Columns.Add("CIKISTUTAR", System.Type.GetType("System.Decimal"), "CIKISFIYAT * CIKISMIKTAR");
            // Quantity left from the period; it goes negative when more left than came in.
            ds.Tables[0].Columns.Add("KALANMIKTAR", System.Type.GetType("System.Decimal"), "GIRISMIKTAR - CIKISMIKTAR");
            // Remaining stock valued at cost and clamped at 0: KALANMIKTAR 3 at cost 10 gives 30,
            // and -2 gives 0.
            ds.Tables[0].Columns.Add("GIRISKALANTUTAR", System.Type.GetType("System.Decimal"), "IIF(KALANMIKTAR <= 0,0,KALANMIKTAR * GIRISFIYAT)");
            // Profit only when the sale price is at or above cost: cost 10, price 12 and 5 units
            // give 10; any price below cost gives 0.
            ds.Tables[0].Columns.Add("KAR", System.Type.GetType("System.Decimal"), "IIF(CIKISFIYAT < GIRISFIYAT,0, CIKISMIKTAR * (CIKISFIYAT - GIRISFIYAT))");
            // Loss as a value at or below zero: cost 10, price 8 and 5 units give -10. Equal
            // prices give 0 in both KAR and ZARAR.
            ds.Tables[0].Columns.Add("ZARAR", System.Type.GetType("System.Decimal"), "IIF(CIKISFIYAT > GIRISFIYAT,0, CIKISMIKTAR * (CIKISFIYAT - GIRISFIYAT))");
            // Markup on cost in percent, 0 if either price is 0: cost 10 and price 12 give 20.
            ds.Tables[0].Columns.Add("ORAN", System.Type.GetType("System.Decimal"), "IIF(CIKISFIYAT = 0 OR GIRISFIYAT = 0, 0, (100 * (CIKISFIYAT - GIRISFIYAT)) / GIRISFIYAT)");

            // The child table gets the same derived column names, so rows of both tables can be
            // shown with one layout.
            ds.Tables[1].Columns.Add("GIRISMIKTAR", System.Type.GetType("System.Decimal"), "");
            // Child exit quantity is its own AUCIKISMIKTAR; children are not summed further.
            ds.Tables[1].Columns.Add("CIKISMIKTAR", System.Type.GetType("System.Decimal"), "AUCIKISMIKTAR");
            // Variants read cost from the parent row's ALISTUTAR and ALIMMIKTAR through PARENT, so
            // a variant and its parent share one purchase price.
            ds.Tables[1].Columns.Add("GIRISFIYAT", System.Type.GetType("System.Decimal"), "IIF(PARENT.ALIMMIKTAR = 0, 0, PARENT.ALISTUTAR / PARENT.ALIMMIKTAR)");
            // Child sale price uses only its own revenue and quantity, 0 when the quantity is 0.
            ds.Tables[1].Columns.Add("CIKISFIYAT", System.Type.GetType("System.Decimal"), "IIF(CIKISMIKTAR = 0, 0, BELGEKASASATISTUTAR / CIKISMIKTAR)");
            ds.Tables[1].Columns.Add("GIRISTUTAR", System.Type.GetType("System.Decimal"), "GIRISFIYAT * GIRISMIKTAR");
            ds.Tables[1].Columns.Add("CIKISTUTAR", System.Type.GetType("System.Decimal"), "CIKISFIYAT * CIKISMIKTAR");
            ds.Tables[1].Columns.Add("KALANMIKTAR", System.Type.GetType("System.Decimal"), "GIRISMIKTAR - CIKISMIKTAR");
            ds.Tables[1].Columns.Add("GIRISKALANTUTAR", System.Type.GetType("System.Decimal"), "IIF(KALANMIKTAR <= 0,0,KALANMIKTAR * GIRISFIYAT)");
            // Same profit rule as the parent table, applied with the child's prices.
            ds.Tables[1].Columns.Add("KAR", System.Type.GetType("System.Decimal"), "IIF(CIKISFIYAT < GIRISFIYAT,0, CIKISMIKTAR * (CIKISFIYAT - GIRISFIYAT))");
            ds.Tables[1].Columns.Add("ZARAR", System.Type.GetType("System.Decimal"), "IIF(CIKISFIYAT > GIRISFIYAT,0, CIKISMIKTAR * (CIKISFIYAT - GIRISFIYAT))");
            ds.Tables[1].Columns.Add("ORAN", System.Type.GetType("System.Decimal"), "IIF(CIKISFIYAT = 0 OR GIRISFIYAT = 0, 0, (100 * (CIKISFIYAT - GIRISFIYAT)) / GIRISFIYAT)");

            // Returns the parent table. Its DataSet still holds the child table and the ALTURUNLER
            // relation, so callers can reach variant rows with GetChildRows.
            return ds.Tables[0];
        }
        /// <summary>
        /// Returns point-of-sale figures per product for a day range, with an optional store list,
        /// special code and product IDs. Four scalar subqueries read TBL_TRANSACTION_LINES: signed
        /// revenue, revenue with return-type lines counted as 0, signed quantity, and quantity with
        /// return-type lines counted as 0. Every product passing UrunFilter gets a row, holding 0
        /// when it had no sales, because each sum is wrapped in NVL.
        /// </summary>
        public static DataTable SatisGetir(DateTime tarihbas, DateTime tarihbit, string ozelkod, string urunid, bool puanlarisatisolarakgor, string lokasyonno)
        {

            // 1=1 lets each later condition be appended with a leading AND.
            string SatisFilter = "1=1";
            System.Data.OleDb.OleDbCommand Komut = new System.Data.OleDb.OleDbCommand();
            string UrunFilter = "1=1";

            // The special code is matched exactly after TirnakKacir doubles its quotes.
            if (ozelkod != "")
            {
                UrunFilter = UrunFilter + " AND (TBL_URUNLER.OZELKOD1 = '" + TirnakKacir(ozelkod) + "')";
            }
            // urunid is inserted into IN (...) as given and must be a comma-separated list of IDs.
            if (urunid != "")
            {
                UrunFilter = UrunFilter + " AND (TBL_URUNLER.URUNID IN( " + urunid + ") ) ";
            }

            // Day-level range on TRANSACTION_DATE; a tarihbas after midnight drops its own day.
            SatisFilter = SatisFilter + " AND (" + SqlTarihFormatiTruncate("TBL_TRANSACTION_LINES.TRANSACTION_DATE") + " >= " + SqlTarihFormati(tarihbas) + ") AND (" + SqlTarihFormatiTruncate("TBL_TRANSACTION_LINES.TRANSACTION_DATE") + " <= " + SqlTarihFormati(tarihbit) + ") ";
            // lokasyonno is inserted into IN (...) as one store number or a comma-separated list.
            if (lokasyonno != "")
            {
                SatisFilter = SatisFilter + " AND TBL_TRANSACTION_LINES.STORE_NO IN (" + lokasyonno + ") ";
            }
            string sCikisColName2 = "";
            // true keeps the discount in the revenue (value minus VAT); false subtracts it as
            // well.
            if (puanlarisatisolarakgor)
            {
                sCikisColName2 = "LINE_TOTAL_VALUE  - LINE_TOTAL_VAT";
            }
            else
            {

                sCikisColName2 = "LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT - LINE_TOTAL_VAT";
            }

            string Sorgu2 = "SELECT   (SELECT BARKOD FROM TBL_BARKODLAR WHERE GRID = 0 AND SIRA = 1 AND URUNID = TBL_URUNLER.URUNID) AS BARKOD, ";
            Sorgu2 = Sorgu2 + " TBL_URUNLER.URUNID,TBL_URUNLER.USTURUNID,TBL_URUNLER.USTURUNKTRL,TBL_URUNLER.KOD AS URUNKOD,TBL_URUNLER.ACIKLAMA AS URUNACIKLAMA,";
            Sorgu2 = Sorgu2 + " (SELECT BIRIMKOD FROM TBL_BIRIMLER WHERE BIRIMID = TBL_URUNLER.BIRIMID) AS BIRIM,TBL_URUNLER.BOLUMKOD,TBL_URUNLER.REYONKOD,TBL_URUNLER.TIPKOD,";
            Sorgu2 = Sorgu2 + " TBL_URUNLER.OZELKOD1,TBL_URUNLER.OZELKOD2,TBL_URUNLER.OZELKOD3,(SELECT SINIFACIKLAMA FROM TBL_SINIF_BAGLANTILARI WHERE SINIFID = TBL_URUNLER.SINIFID) AS URUNGRUBU, ";
            // CIKISTUTAR: revenue with the usual sign rule. DOCUMENT_TYPE 2 negates
            // TRANSACTION_TYPE 0, and any other document type negates TRANSACTION_TYPE 1.
            Sorgu2 = Sorgu2 + " (SELECT " + IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (" + sCikisColName2 + ") ELSE " + sCikisColName2 + " END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - (" + sCikisColName2 + ") ELSE " + sCikisColName2 + " END  )END),0) FROM TBL_TRANSACTION_LINES WHERE URUNID = TBL_URUNLER.URUNID AND " + SatisFilter + ") ";
            Sorgu2 = Sorgu2 + " AS CIKISTUTAR, ";
            // Return-type lines add 0 here instead of a negative value. Selling 4 units and taking
            // 1 back gives CIKISTUTAR for 3 units and CIKISTUTARYENI for 4.
            Sorgu2 = Sorgu2 + " (SELECT " + IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN  0 ELSE " + sCikisColName2 + " END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 ELSE " + sCikisColName2 + " END  )END),0) FROM TBL_TRANSACTION_LINES WHERE URUNID = TBL_URUNLER.URUNID AND " + SatisFilter + ") ";
            Sorgu2 = Sorgu2 + " AS CIKISTUTARYENI, ";
            // CIKISMIKTAR: signed AMOUNT under the same sign rule.
            Sorgu2 = Sorgu2 + " (SELECT " + IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - AMOUNT ELSE AMOUNT END) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - AMOUNT ELSE AMOUNT END ) END),0) FROM TBL_TRANSACTION_LINES WHERE URUNID = TBL_URUNLER.URUNID AND " + SatisFilter + ") ";
            Sorgu2 = Sorgu2 + " AS CIKISMIKTAR, ";
            // CIKISMIKTARYEN: AMOUNT with return-type lines counted as 0, so 4 sold and 1 returned
            // gives 4.
            Sorgu2 = Sorgu2 + " (SELECT " + IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 ELSE AMOUNT END) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 ELSE AMOUNT END ) END),0) FROM TBL_TRANSACTION_LINES WHERE URUNID = TBL_URUNLER.URUNID AND " + SatisFilter + ") ";
            Sorgu2 = Sorgu2 + " AS CIKISMIKTARYEN ";
            // Products are not limited to those with sales; every TBL_URUNLER row matching
            // UrunFilter is returned.
            Sorgu2 = Sorgu2 + " FROM TBL_URUNLER WHERE  " + UrunFilter + "";

            Komut.CommandText = Sorgu2;

            // Passes the command text to the OleDbCommand overload of OrachleDataTableFill.
            return OrachleOle.OrachleDataTableFill(Komut);
        }

        /// <summary>
        /// Lists price-change lines from TBL_FDBA with product code, name, first barcode and the
        /// header's start and end dates. A header qualifies only when its whole validity lies
        /// inside the range: start day on or after tarihbas and end day on or before tarihbit.
        /// </summary>
        public static DataTable FiyatDegisimKayitlari(DateTime tarihbas, DateTime tarihbit, string urunid)
        {
            DataTable dtMain = new DataTable();
            string Sorgu
                = "select URUNID,FDBID,FDBAID," +
                "(SELECT KOD FROM TBL_URUNLER WHERE URUNID=TBL_FDBA.URUNID) AS URUNKODU, " +
                "(SELECT ACIKLAMA FROM TBL_URUNLER WHERE URUNID=TBL_FDBA.URUNID) AS URUNACIKLAMA, " +
                "(SELECT BARKOD FROM TBL_BARKODLAR WHERE GRID = 0 AND SIRA = 1 AND URUNID = TBL_FDBA.URUNID) AS BARKOD, " +
               
                "ALISFIYAT," +
                "KAR," +
                "ESKISF," +
                "YENISF," +
                "AKDV," +
                "SKDV," +
                "ALISMALIYET, " +
                "(SELECT BASTARIH FROM TBL_FDB WHERE TBL_FDB.FDBID= TBL_FDBA.FDBID ) AS BASTARIH, " +
                "(SELECT BITISTARIH FROM TBL_FDB WHERE TBL_FDB.FDBID= TBL_FDBA.FDBID ) AS BITTARIH  " +
                " FROM TBL_FDBA  WHERE 1=1 ";
            // Empty urunid means all products; otherwise it goes into IN (...) unchanged.
            if(urunid!="")
            {
                Sorgu = Sorgu + " AND TBL_FDBA.URUNID IN (" + urunid + ")";
            }
            // Both bounds use TRUNC on the header dates, so a header running from the first to the
            // last day of the range qualifies.
            Sorgu = Sorgu + " AND TBL_FDBA.FDBID IN ( SELECT FDBID FROM TBL_FDB  WHERE (" + SqlTarihFormatiTruncate("TBL_FDB.BASTARIH") + " >= " + SqlTarihFormati(tarihbas) + ") AND (" + SqlTarihFormatiTruncate("TBL_FDB.BITISTARIH") + " <= " + SqlTarihFormati(tarihbit) + ") )"; 

            // Returns the filled table as received.
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }

        /// <summary>
        /// Returns agreement lines whose agreement is in force on both tarihbas and tarihbit. Each
        /// of the two IN conditions requires start day &lt;= date &lt;= end day, so together they
        /// keep only agreements spanning the whole range. An agreement that ends inside the range
        /// is left out.
        /// </summary>
        public static DataTable AnlasmaDetayGetir(DateTime tarihbas, DateTime tarihbit, string urunid)
        {
            DataTable dtMain = new DataTable();
            string Sorgu
                = "select URUNID,ANLASMAID,ANLASMAAYRID," +
                "(SELECT KOD FROM TBL_URUNLER WHERE URUNID=TBL_ANLASMA_AYRINTI.URUNID) AS URUNKODU, " +
                "(SELECT ACIKLAMA FROM TBL_URUNLER WHERE URUNID=TBL_ANLASMA_AYRINTI.URUNID) AS URUNACIKLAMA, " +
                "(SELECT BARKOD FROM TBL_BARKODLAR WHERE GRID = 0 AND SIRA = 1 AND URUNID = TBL_ANLASMA_AYRINTI.URUNID) AS BARKOD, " +
               
                "BIRIMFIYAT," +
                "KAR," +
                "NETNETFIYAT," +
                "NETFIYAT," +
                "KDV," +
                "MIKTAR," +
                "(SELECT BASTARIH FROM TBL_ANLASMALAR WHERE TBL_ANLASMALAR.ANLASMAID= TBL_ANLASMA_AYRINTI.ANLASMAID ) AS BASTARIH, " +
                "(SELECT BITISTARIH FROM TBL_ANLASMALAR WHERE TBL_ANLASMALAR.ANLASMAID= TBL_ANLASMA_AYRINTI.ANLASMAID ) AS BITTARIH  " +
                " FROM TBL_ANLASMA_AYRINTI  WHERE 1=1 ";
            // Empty urunid adds no product condition.
            if (urunid != "")
            {
                Sorgu = Sorgu + " AND TBL_ANLASMA_AYRINTI.URUNID IN (" + urunid + ")";
            }
            // Agreement must cover tarihbas.
            Sorgu = Sorgu + " AND TBL_ANLASMA_AYRINTI.ANLASMAID IN ( SELECT ANLASMAID FROM TBL_ANLASMALAR  WHERE (" + SqlTarihFormatiTruncate("TBL_ANLASMALAR.BASTARIH") + " <= " + SqlTarihFormati(tarihbas) + ") AND (" + SqlTarihFormatiTruncate("TBL_ANLASMALAR.BITISTARIH") + " >= " + SqlTarihFormati(tarihbas) + ") )";
            // Agreement must also cover tarihbit.
            Sorgu = Sorgu + " AND TBL_ANLASMA_AYRINTI.ANLASMAID IN ( SELECT ANLASMAID FROM TBL_ANLASMALAR  WHERE (" + SqlTarihFormatiTruncate("TBL_ANLASMALAR.BASTARIH") + " <= " + SqlTarihFormati(tarihbit) + ") AND (" + SqlTarihFormatiTruncate("TBL_ANLASMALAR.BITISTARIH") + " >= " + SqlTarihFormati(tarihbit) + ") )"; 
           
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }

        /// <summary>
        /// Lists individual entry movements (GCKOD 1, not cancelled, approved, SATIRTUR 0 to 2) in
        /// a day range, with quantity in base units and value without VAT. Rows come newest first,
        /// with undated rows last. sadecefaturalanmislar keeps only rows whose FATURAID is above 0.
        /// </summary>
        public static DataTable UrunHareketiGirisHareketi(DateTime tarihbas, DateTime tarihbit, string urunid,bool sadecefaturalanmislar)
        {
            DataTable dtMain = new DataTable();

            string Sorgu
                       = "select FISTARIH,"+
                       "(SELECT ACIKLAMA FROM  TBL_URUNLER WHERE TBL_URUNLER.URUNID=TBL_URUNHAREKETLERI.URUNID ) AS URUNACIKLAMA, " +
               
                       " (MIKTAR * CEVKAT) AS ALIMMIKTAR, " +
                        " (TUTAR + " + IsNullString + "(SATIRMASRAF,0) )  AS ALISTUTAR "+
            
                       " FROM  TBL_URUNHAREKETLERI WHERE   1=1  ";
            // Empty urunid returns entries of every product.
            if (urunid != "")
            {
                Sorgu = Sorgu + " AND TBL_URUNHAREKETLERI.URUNID IN (" + urunid + ")";
            }

            // Only entry movements count here: GCKOD 1 together with the usual cancel, approval
            // and SATIRTUR filter.
            Sorgu = Sorgu + " AND TBL_URUNHAREKETLERI.IPTAL = 0 AND TBL_URUNHAREKETLERI.ONAY = 1 AND TBL_URUNHAREKETLERI.SATIRTUR IN (0,1,2) AND GCKOD IN (1) ";
            Sorgu = Sorgu + " AND   (" + SqlTarihFormatiTruncate("TBL_URUNHAREKETLERI.FISTARIH") + " >= " + SqlTarihFormati(tarihbas) + ") AND (" + SqlTarihFormatiTruncate("TBL_URUNHAREKETLERI.FISTARIH") + " <= " + SqlTarihFormati(tarihbit) + ") ";
              if(sadecefaturalanmislar)
            {
                Sorgu = Sorgu + " AND TBL_URUNHAREKETLERI.FATURAID > 0 ";
            }
            // NULLS LAST keeps rows without a FISTARIH below all dated ones.
            Sorgu = Sorgu + " ORDER BY TBL_URUNHAREKETLERI.FISTARIH DESC NULLS LAST ";

            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            // BRMFIYAT is computed on the client as ALISTUTAR / ALIMMIKTAR, 0 for zero quantity:
            // 120 over 12 gives 10.
            dtMain.Columns.Add("BRMFIYAT", System.Type.GetType("System.Decimal"), "IIF(ALIMMIKTAR = 0, 0, ALISTUTAR / ALIMMIKTAR)");
            return dtMain;
        }
        /// <summary>
        /// Returns campaign lines from campaigns with LOKASYONNO 0 whose period overlaps the range:
        /// end day on or after tarihbas and start day on or before tarihbit. Header fields come
        /// from correlated subqueries. TURU comes from the description prefix rule of
        /// AksiyonTuruGetirAciklamadan and SATINALMACI from the BEDENKOD mapping. DateTime.MinValue
        /// as aksiyonsontarihi means no further filter; any other value also requires the campaign
        /// to end on that calendar day.
        /// </summary>
        public static DataTable AksiyonDetayGetir(DateTime tarihbas, DateTime tarihbit, string urunid,DateTime aksiyonsontarihi)
        {
            DataTable dtMain = new DataTable();
            // DURUMACIKLAMASI maps DURUM 0, 1 and -1 to fixed labels and any other value to an
            // unknown label. GRAMAJ is read from BIRIMCARPAN.
            string Sorgu
                = "select URUNID,AKSIYONID,AKSIYONAYRID, (SELECT BELGENO FROM TBL_AKSIYON_FL WHERE TBL_AKSIYON_FL.AKSIYONID= TBL_AKSIYON_FL_AYRINTI.AKSIYONID ) AS BELGENO ," +
                 " (SELECT ACIKLAMA FROM TBL_AKSIYON_FL WHERE TBL_AKSIYON_FL.AKSIYONID= TBL_AKSIYON_FL_AYRINTI.AKSIYONID ) AS ACIKLAMA," +
                  "(SELECT " + AksiyonTuruGetirAciklamadan() + " FROM TBL_AKSIYON_FL WHERE TBL_AKSIYON_FL.AKSIYONID= TBL_AKSIYON_FL_AYRINTI.AKSIYONID )  as TURU," +
                 "  (SELECT  CASE  DURUM  WHEN 0 THEN 'İptal' when 1 then 'Uygulandı' when -1 then 'Uygulanmadı' else 'Bilinmiyor' end FROM TBL_AKSIYON_FL WHERE TBL_AKSIYON_FL.AKSIYONID= TBL_AKSIYON_FL_AYRINTI.AKSIYONID ) as DURUMACIKLAMASI, " +
                "(SELECT KOD FROM TBL_URUNLER WHERE URUNID=TBL_AKSIYON_FL_AYRINTI.URUNID) AS URUNKODU, " +
                "(SELECT ACIKLAMA FROM TBL_URUNLER WHERE URUNID=TBL_AKSIYON_FL_AYRINTI.URUNID) AS URUNACIKLAMA, " +
                "(SELECT " + SatinalmaciGetirBedenKod("TBL_URUNLER") + " FROM TBL_URUNLER WHERE URUNID=TBL_AKSIYON_FL_AYRINTI.URUNID) AS SATINALMACI, " +
                "(SELECT BARKOD FROM TBL_BARKODLAR WHERE GRID = 0 AND SIRA = 1 AND URUNID = TBL_AKSIYON_FL_AYRINTI.URUNID) AS BARKOD, " +
                "(SELECT OZELKOD1 FROM TBL_URUNLER WHERE  URUNID = TBL_AKSIYON_FL_AYRINTI.URUNID) AS OZELKODU1, " +
                "(SELECT OZELKOD3 FROM TBL_URUNLER WHERE   URUNID = TBL_AKSIYON_FL_AYRINTI.URUNID) AS OZELKODU3, " +
                "(SELECT OZELKOD2 FROM TBL_URUNLER WHERE   URUNID = TBL_AKSIYON_FL_AYRINTI.URUNID) AS OZELKODU2, " +
                "(SELECT SEZONKOD FROM TBL_URUNLER WHERE   URUNID = TBL_AKSIYON_FL_AYRINTI.URUNID) AS SEZONKOD, " +
                "(SELECT BIRIMCARPAN FROM TBL_URUNLER WHERE   URUNID = TBL_AKSIYON_FL_AYRINTI.URUNID) AS GRAMAJ, " +
                "(select SINIFACIKLAMA FROM TBL_SINIF_BAGLANTILARI WHERE SINIFID=(SELECT SINIFID FROM TBL_URUNLER WHERE URUNID = TBL_AKSIYON_FL_AYRINTI.URUNID) ) as URUNGRUBU," +
               
                "AKSIYONSF," +
                "KAR," +
                "BIRIMFIYAT," +
                "ALISMALIYET," +
                "KDV," +
                "(SELECT BASTARIH FROM TBL_AKSIYON_FL WHERE TBL_AKSIYON_FL.AKSIYONID= TBL_AKSIYON_FL_AYRINTI.AKSIYONID ) AS BASTARIH, " +
                "(SELECT BITISTARIH FROM TBL_AKSIYON_FL WHERE TBL_AKSIYON_FL.AKSIYONID= TBL_AKSIYON_FL_AYRINTI.AKSIYONID ) AS BITTARIH  " +
                " FROM TBL_AKSIYON_FL_AYRINTI  WHERE  TBL_AKSIYON_FL_AYRINTI.AKSIYONID IN ( SELECT AKSIYONID  FROM TBL_AKSIYON_FL WHERE LOKASYONNO=0) ";
            // Empty urunid adds no product condition.
            if (urunid != "")
            {
                Sorgu = Sorgu + " AND TBL_AKSIYON_FL_AYRINTI.URUNID IN (" + urunid + ")";
            }
            // Overlap test: a campaign from the 10th to the 20th overlaps a range from the 15th to
            // the 25th, because 20 >= 15 and 10 <= 25.
            Sorgu = Sorgu + " AND TBL_AKSIYON_FL_AYRINTI.AKSIYONID IN ( SELECT AKSIYONID  FROM TBL_AKSIYON_FL  WHERE (" + SqlTarihFormatiTruncate("TBL_AKSIYON_FL.BITISTARIH") + " >= " + SqlTarihFormati(tarihbas) + ") AND (" + SqlTarihFormatiTruncate("TBL_AKSIYON_FL.BASTARIH") + " <= " + SqlTarihFormati(tarihbit) + ") ) ";
           
            
            // DateTime.MinValue means the caller gave no end date, so this extra condition is
            // skipped.
            if (aksiyonsontarihi!=DateTime.MinValue)
            {
                // The window runs from the day's midnight to 23:59:59. Since BITISTARIH is
                // truncated to its day, only campaigns ending on that date pass.
                Sorgu = Sorgu + " AND TBL_AKSIYON_FL_AYRINTI.AKSIYONID IN ( SELECT AKSIYONID  FROM TBL_AKSIYON_FL WHERE  (" + SqlTarihFormatiTruncate("TBL_AKSIYON_FL.BITISTARIH") + " >= " + SqlTarihFormati(aksiyonsontarihi.Date) + ") " +
                    "AND (" + SqlTarihFormatiTruncate("TBL_AKSIYON_FL.BITISTARIH") + " <= " + SqlTarihFormati(aksiyonsontarihi.Date.AddHours(23).AddMinutes(59).AddSeconds(59)) + ") ) ";
           
            }
            
            // Stores the final SQL in the shared HataMesaji just before the query runs, replacing
            // any earlier value.
            DrabeDorIslemler.HataMesaji = Sorgu;
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }

        /// <summary>
        /// Like AksiyonDetayGetir, but selects campaigns whose start day lies between tarih1 and
        /// tarih2 inclusive, with fewer product fields and two FF columns. FFTUTARKDVHARIC removes
        /// VAT from FFTUTAR: 118 with KDV 18 gives 118 / 118 * 100 = 100.
        /// </summary>
        public static DataTable AksiyonDetayGetirBaslanGicTarihAraligi(DateTime tarih1, DateTime tarih2, string urunid)
        {
            DataTable dtMain = new DataTable();
            string Sorgu
                = "select URUNID,AKSIYONID,AKSIYONAYRID, (SELECT BELGENO FROM TBL_AKSIYON_FL WHERE TBL_AKSIYON_FL.AKSIYONID= TBL_AKSIYON_FL_AYRINTI.AKSIYONID ) AS BELGENO ," +
                 " (SELECT ACIKLAMA FROM TBL_AKSIYON_FL WHERE TBL_AKSIYON_FL.AKSIYONID= TBL_AKSIYON_FL_AYRINTI.AKSIYONID ) AS ACIKLAMA," +
                  "(SELECT " + AksiyonTuruGetirAciklamadan() + " FROM TBL_AKSIYON_FL WHERE TBL_AKSIYON_FL.AKSIYONID= TBL_AKSIYON_FL_AYRINTI.AKSIYONID )  as TURU," +
                 "  (SELECT  CASE  DURUM  WHEN 0 THEN 'İptal' when 1 then 'Uygulandı' when -1 then 'Uygulanmadı' else 'Bilinmiyor' end FROM TBL_AKSIYON_FL WHERE TBL_AKSIYON_FL.AKSIYONID= TBL_AKSIYON_FL_AYRINTI.AKSIYONID ) as DURUMACIKLAMASI, " +
                "(SELECT KOD FROM TBL_URUNLER WHERE URUNID=TBL_AKSIYON_FL_AYRINTI.URUNID) AS URUNKODU, " +
                "(SELECT ACIKLAMA FROM TBL_URUNLER WHERE URUNID=TBL_AKSIYON_FL_AYRINTI.URUNID) AS URUNACIKLAMA, " +
                "(SELECT " + SatinalmaciGetirBedenKod("TBL_URUNLER") + " FROM TBL_URUNLER WHERE URUNID=TBL_AKSIYON_FL_AYRINTI.URUNID) AS SATINALMACI, " +
                "(SELECT BARKOD FROM TBL_BARKODLAR WHERE GRID = 0 AND SIRA = 1 AND URUNID = TBL_AKSIYON_FL_AYRINTI.URUNID) AS BARKOD, " +
                "(SELECT OZELKOD1 FROM TBL_URUNLER WHERE  URUNID = TBL_AKSIYON_FL_AYRINTI.URUNID) AS OZELKODU1, " +
                "(SELECT OZELKOD3 FROM TBL_URUNLER WHERE   URUNID = TBL_AKSIYON_FL_AYRINTI.URUNID) AS OZELKODU3, " +


                "AKSIYONSF," +
                "KAR," +
                "BIRIMFIYAT," +
                "ALISMALIYET," +
                "KDV," +
                "(SELECT BASTARIH FROM TBL_AKSIYON_FL WHERE TBL_AKSIYON_FL.AKSIYONID= TBL_AKSIYON_FL_AYRINTI.AKSIYONID ) AS BASTARIH, " +
                "(SELECT BITISTARIH FROM TBL_AKSIYON_FL WHERE TBL_AKSIYON_FL.AKSIYONID= TBL_AKSIYON_FL_AYRINTI.AKSIYONID ) AS BITTARIH," + 

                " FFTUTAR , (FFTUTAR / (100+KDV)*100) AS FFTUTARKDVHARIC  "+

                " FROM TBL_AKSIYON_FL_AYRINTI  WHERE  TBL_AKSIYON_FL_AYRINTI.AKSIYONID IN ( SELECT AKSIYONID  FROM TBL_AKSIYON_FL WHERE LOKASYONNO=0) ";
            // Empty urunid adds no product condition.
            if (urunid != "")
            {
                Sorgu = Sorgu + " AND TBL_AKSIYON_FL_AYRINTI.URUNID IN (" + urunid + ")";
            }
            // Both bounds test the start day; the end date does not matter here.
            Sorgu = Sorgu + " AND TBL_AKSIYON_FL_AYRINTI.AKSIYONID IN ( SELECT AKSIYONID  FROM TBL_AKSIYON_FL  WHERE (" + SqlTarihFormatiTruncate("TBL_AKSIYON_FL.BASTARIH") + " >= " + SqlTarihFormati(tarih1) + ") AND (" + SqlTarihFormatiTruncate("TBL_AKSIYON_FL.BASTARIH") + " <= " + SqlTarihFormati(tarih2) + ") ) ";
 
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }

        /// <summary>
        /// Counts campaign detail rows, not distinct campaigns, for LOKASYONNO 0 campaigns
        /// overlapping the range, so a campaign with three matching products adds 3. The count is
        /// returned as a double.
        /// </summary>
        public static double AksiyonSayisiGetir(DateTime tarihbas, DateTime tarihbit, string urunid)
        {
            DataTable dtMain = new DataTable();
            string Sorgu
                = "select URUNID,AKSIYONID,AKSIYONAYRID "+
                " FROM TBL_AKSIYON_FL_AYRINTI  WHERE  TBL_AKSIYON_FL_AYRINTI.AKSIYONID IN ( SELECT AKSIYONID  FROM TBL_AKSIYON_FL WHERE LOKASYONNO=0) ";
            if (urunid != "")
            {
                Sorgu = Sorgu + " AND TBL_AKSIYON_FL_AYRINTI.URUNID IN (" + urunid + ") ";
            }
            // Same overlap test as AksiyonDetayGetir.
            Sorgu = Sorgu + " AND TBL_AKSIYON_FL_AYRINTI.AKSIYONID IN ( SELECT AKSIYONID  FROM TBL_AKSIYON_FL  WHERE (" + SqlTarihFormatiTruncate("TBL_AKSIYON_FL.BITISTARIH") + " >= " + SqlTarihFormati(tarihbas) + ") AND (" + SqlTarihFormatiTruncate("TBL_AKSIYON_FL.BASTARIH") + " <= " + SqlTarihFormati(tarihbit) + ") ) ";

            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            // Every returned row is fetched to the client just to be counted.
            return dtMain.Rows.Count;
        }
        /// <summary>
        /// Removes from GirisDizi every value found in HaricDizi and hands the result back through
        /// ref. A null or empty HaricDizi leaves GirisDizi unchanged. Kept values stay in their
        /// original order, so {1,5,6} minus {5} gives {1,6}. When every value is removed, GirisDizi
        /// becomes null rather than an empty array, and GirisSql and CikisSql test for that.
        /// </summary>
        public static void DiziSil(ref int[] GirisDizi, int[] HaricDizi)
        {
            if (HaricDizi != null)
            {
                int[] YeniDizi = null;
                // Array.BinarySearch below only works on sorted input, so HaricDizi is sorted
                // first; this reorders the caller's exclusion array in place.
                Array.Sort(HaricDizi);
                if ((HaricDizi.Length != 0))
                {
                    int I;
                    // UBound of dimension 1 is Length - 1, so the loop visits every element.
                    int SonIndex = Information.UBound(GirisDizi, 1);
                    for (I = 0; I <= SonIndex; I++)
                    {
                        // A negative result means the value is not excluded and is kept.
                        if (Array.BinarySearch(HaricDizi, GirisDizi[I]) < 0)
                        {
                            // The result grows one slot at a time; Utils.CopyArray keeps existing
                            // values while enlarging.
                            if (YeniDizi == null)
                            {
                                YeniDizi = new int[1];
                            }
                            else
                            {
                                YeniDizi = (int[])Utils.CopyArray(YeniDizi, new int[YeniDizi.Length + 1]);
                            }
                            YeniDizi[YeniDizi.Length - 1] = GirisDizi[I];
                        }
                    }
                    // Replaces the caller's array only when exclusions were actually applied.
                    GirisDizi = YeniDizi;
                }
            }
        }
        /// <summary>
        /// Builds a SQL expression that totals sKolon over stock-entry rows, as per-FISTUR SUM(CASE
        /// ...) terms joined by ' + '. The base list holds codes 1, 5, 6, 10, 26, 25, 50, 17, 52
        /// and 57, and dzHaric removes codes from it first. Optional flags add terms for FF rows,
        /// service and expense invoices, and fixed-asset entries and returns. The text is placed
        /// inside a caller's SELECT over TBL_URUNHAREKETLERI, so sKolon must name columns of that
        /// table.
        /// </summary>
        public static string GirisSql(string sKolon, int[] dzHaric, bool boolFFDahil = false, bool boolHizmetFaturaDahil = false, bool boolGiderFaturaDahil = false, bool boolFFKendiIcinde = false, bool boolDemirbas = false, bool boolDemirbasIade = false, bool boolFFTutarKDVDahil = false, bool boolStokFFTutarDahil = false)
        {
            int UB;
            var GirisSql = string.Empty;
            // Base entry codes; the terms appear in this order after DiziSil.
            int[] dzGiris = new int[] { 1, 5, 6, 10, 26, 25, 50, 17, 52, 57 };
            DiziSil(ref dzGiris, dzHaric);
            // With no codes left and no flag that would add a term, the result would be empty
            // text, so SUM (0) is returned to keep the caller's NVL(...) valid.
            if (dzGiris == null & boolFFDahil == false & boolHizmetFaturaDahil == false & boolGiderFaturaDahil == false & boolDemirbas == false & boolDemirbasIade == false)
            {
                return "SUM (0)";
            }
            string girissqlbirim;
            string ffsqlkodu;
            int k;

            girissqlbirim = "";
            ffsqlkodu = "";
            // Strings.InStr returns a 1-based position, so > 0 means the text contains FFTUTAR.
            // This branch needs boolStokFFTutarDahil together with FF being requested or named. It
            // adds FISTUR 58 rows only when billed: FFDURUMBASLIK 1 subtracts sKolon, 0 adds it,
            // and any other value adds 0.
            if ((boolFFDahil | Strings.InStr(sKolon, "FFTUTAR") > 0) & boolStokFFTutarDahil)
            {
                girissqlbirim = " (0 + SUM(CASE FISTUR WHEN 58 THEN (CASE BILLED WHEN 0 THEN 0 ELSE (CASE FFDURUMBASLIK WHEN " + "1" + " THEN 0 - (" + sKolon + ") WHEN " + "0" + " THEN " + sKolon + " ELSE 0 END)  END) ELSE 0 END))";
                // Every branch appends through this same pattern: the first term becomes the whole
                // text, and later ones are joined with ' + '.
                if (girissqlbirim != string.Empty)
                {
                    if (GirisSql == string.Empty)
                    {
                        GirisSql = girissqlbirim;
                    }
                    else
                    {
                        GirisSql = GirisSql + " + " + girissqlbirim;
                    }
                }
            }
            if (boolFFDahil)
            {
                //FF Giriş
                if (boolFFKendiIcinde)
                {
                    // With boolFFKendiIcinde, FF comes from FISTUR 14 rows under the same BILLED
                    // and FFDURUMBASLIK sign rule.
                    girissqlbirim = " (0 + SUM(CASE FISTUR WHEN 14 THEN (CASE BILLED WHEN 0 THEN 0 ELSE (CASE FFDURUMBASLIK WHEN " + "1" + " THEN 0 - (" + sKolon + ") WHEN " + "0" + " THEN " + sKolon + " ELSE 0 END)  END) ELSE 0 END))";
                }
                else
                {
                    // Otherwise the FF amount is FFTUTAR read on FISTUR 1 rows, whatever sKolon
                    // is.
                    ffsqlkodu = "FFTUTAR";
                    // A VAT-inclusive sKolon, recognised by KDVTUTAR in its text, also gets
                    // FFTUTAR's VAT share: FFTUTAR 50 with KDV 18 adds 9.
                    if (Strings.InStr(sKolon, "KDVTUTAR") > 0)
                    {
                        ffsqlkodu = ffsqlkodu + " + FFTUTAR * KDV /100";
                    }
                    // boolFFTutarKDVDahil appends a VAT share as well, independently of the check
                    // above.
                    if (boolFFTutarKDVDahil)
                    {
                        ffsqlkodu = ffsqlkodu + " + FFTUTAR * KDV /100";
                    }
                    girissqlbirim = " (0 + SUM(CASE WHEN FISTUR = 1 THEN " + ffsqlkodu + " ELSE 0 END)) ";
                }
                if (girissqlbirim != string.Empty)
                {
                    if (GirisSql == string.Empty)
                    {
                        GirisSql = girissqlbirim;
                    }
                    else
                    {
                        GirisSql = GirisSql + " + " + girissqlbirim;
                    }
                }
            }
            // Service invoices, FISTUR 11, count only when billed.
            if (boolHizmetFaturaDahil)
            {
                //Hizmet
                girissqlbirim = " (0 + SUM(CASE FISTUR WHEN 11 THEN (CASE BILLED WHEN 0 THEN 0 ELSE " + sKolon + " END) ELSE 0 END))";
                if (girissqlbirim != string.Empty)
                {
                    if (GirisSql == string.Empty)
                    {
                        GirisSql = girissqlbirim;
                    }
                    else
                    {
                        GirisSql = GirisSql + " + " + girissqlbirim;
                    }
                }
            }
            // Expense documents, FISTUR 19 and 20, are added without a billing check.
            if (boolGiderFaturaDahil)
            {
                //Gider
                girissqlbirim = " (0 + SUM(CASE FISTUR WHEN 19 THEN " + sKolon + " ELSE 0 END )) + (0 + SUM(CASE FISTUR WHEN 20 THEN " + sKolon + " ELSE 0 END ))";
                if (girissqlbirim != string.Empty)
                {
                    if (GirisSql == string.Empty)
                    {
                        GirisSql = girissqlbirim;
                    }
                    else
                    {
                        GirisSql = GirisSql + " + " + girissqlbirim;
                    }
                }
            }
            // Fixed-asset entries use FISTUR 53. With FF on, FFTUTAR is added to sKolon on those
            // rows, plus its VAT share when the combined text contains KDVTUTAR.
            if (boolDemirbas)
            {
                //Demirbas
                if (boolFFDahil)
                {
                    ffsqlkodu = sKolon + " + FFTUTAR";
                    if (Strings.InStr(ffsqlkodu, "KDVTUTAR") > 0)
                    {
                        ffsqlkodu = ffsqlkodu + " + FFTUTAR * KDV /100";
                    }
                }
                else
                {
                    ffsqlkodu = sKolon;
                }
                girissqlbirim = " (0 + SUM(CASE FISTUR WHEN 53 THEN " + ffsqlkodu + " ELSE 0 END ))";
                if (girissqlbirim != string.Empty)
                {
                    if (GirisSql == string.Empty)
                    {
                        GirisSql = girissqlbirim;
                    }
                    else
                    {
                        GirisSql = GirisSql + " + " + girissqlbirim;
                    }
                }
            }
            // Fixed-asset returns, FISTUR 55, enter with a minus sign.
            if (boolDemirbasIade)
            {
                //DemirbasIade
                girissqlbirim = " (0 - SUM(CASE FISTUR WHEN 55 THEN " + sKolon + " ELSE 0 END ))";
                if (girissqlbirim != string.Empty)
                {
                    if (GirisSql == string.Empty)
                    {
                        GirisSql = girissqlbirim;
                    }
                    else
                    {
                        GirisSql = GirisSql + " + " + girissqlbirim;
                    }
                }
            }
            // A null list from DiziSil sets UB to -1, so the loop below does not run.
            if (dzGiris == null)
            {
                UB = -1;
            }
            else
            {
                UB = Information.UBound(dzGiris, 1);
            }
            // Builds one term per remaining code. Codes 10 and 6 subtract. Codes 25, 52 and 57
            // count only rows with GCKOD 1; CikisSql counts the same codes with GCKOD 0, so each
            // such row lands on exactly one side. All other codes add. Example: sKolon 'MIKTAR *
            // CEVKAT' and code 6 give ' (0 - SUM(CASE FISTUR WHEN 6 THEN MIKTAR * CEVKAT ELSE 0
            // END )) '.
            for (k = 0; k <= UB; k++)
            {
                if (dzGiris[k] == 10 | dzGiris[k] == 6)
                {
                    girissqlbirim = " (0 - SUM(CASE FISTUR WHEN " + Conversions.ToString(dzGiris[k]) + " THEN " + sKolon + " ELSE 0 END )) ";
                }
                else if (dzGiris[k] == 25 | dzGiris[k] == 52 | dzGiris[k] == 57)
                {
                    girissqlbirim = " (0 + SUM(CASE FISTUR WHEN " + Conversions.ToString(dzGiris[k]) + " THEN (CASE GCKOD WHEN 1 THEN " + sKolon + " ELSE 0 END) ELSE 0 END )) ";
                }
                else
                {
                    girissqlbirim = " (0 + SUM(CASE FISTUR WHEN " + Conversions.ToString(dzGiris[k]) + " THEN  " + sKolon + " ELSE 0 END )) ";
                }
                if (girissqlbirim != string.Empty)
                {
                    if (GirisSql == string.Empty)
                    {
                        GirisSql = girissqlbirim;
                    }
                    else
                    {
                        GirisSql = GirisSql + " + " + girissqlbirim;
                    }
                }
            }
            // Returns the joined text; the callers wrap it in NVL(...,0) and ROUND.
            return GirisSql;
        }

        /// <summary>
        /// Exit counterpart of GirisSql. It builds ' + '-joined SUM(CASE FISTUR ...) terms over
        /// codes 2, 3, 4, 7, 8, 9, 15, 16, 25, 51, 52 and 57, after dzHaric removals. Optional
        /// terms cover FF, service invoices, and fixed-asset sales and sale returns. It returns SUM
        /// (0) when nothing would be summed.
        /// </summary>
        public static string CikisSql(string sKolon, int[] dzHaric, bool boolFFDahil = false, bool boolHizmetFaturaDahil = false, bool boolFFKendiIcinde = false, bool boolDemirbasSatis = false, bool boolDemirbasSatisIade = false)
        {
            string cikissqlbirim;
            int UB;
            // Base exit codes, used in this order after DiziSil.
            int[] dzCikis = new int[] { 2, 3, 4, 7, 8, 9, 15, 16, 25, 51, 52, 57 };
            string CikisSql = string.Empty;
            string ffsqlkodu = "";
            int k;

            // Exclusions are applied before the empty test, so excluding every code and setting no
            // flag gives SUM (0).
            DiziSil(ref dzCikis, dzHaric);
            if (dzCikis == null & boolFFDahil == false & boolHizmetFaturaDahil == false & boolDemirbasSatis == false & boolDemirbasSatisIade == false)
            {
                return "SUM (0)";
            }
            if (boolFFDahil)
            {
                //FF Çıkış
                if (boolFFKendiIcinde)
                {
                    // With boolFFKendiIcinde, FF comes from FISTUR 13 rows that are billed, signed
                    // by FFDURUMBASLIK: 1 subtracts and 0 adds.
                    cikissqlbirim = " (0 + SUM(CASE FISTUR WHEN 13 THEN (CASE BILLED WHEN 0 THEN 0 ELSE ( CASE FFDURUMBASLIK WHEN " + "1" + " THEN 0 - (" + sKolon + ") WHEN " + "0" + " THEN " + sKolon + " ELSE 0 END)  END) ELSE 0 END))";
                }
                else
                {
                    // Otherwise FF is FFTUTAR on FISTUR 7 or 8 rows, with the VAT share added when
                    // sKolon contains KDVTUTAR.
                    ffsqlkodu = "FFTUTAR";

                    if (Strings.InStr(sKolon, "KDVTUTAR") > 0)
                    {
                        ffsqlkodu = ffsqlkodu + " + FFTUTAR * KDV /100";
                    }
                    cikissqlbirim = " (0 + SUM(CASE WHEN FISTUR = 7 OR FISTUR = 8 THEN " + ffsqlkodu + " ELSE 0 END)) ";
                }
                if (cikissqlbirim != string.Empty)
                {
                    if (CikisSql == string.Empty)
                    {
                        CikisSql = cikissqlbirim;
                    }
                    else
                    {
                        CikisSql = CikisSql + " + " + cikissqlbirim;
                    }
                }
            }
            // Service invoices on the exit side use FISTUR 12 and count only when billed.
            if (boolHizmetFaturaDahil)
            {
                //Hizmet
                cikissqlbirim = " (0 + SUM(CASE FISTUR WHEN 12 THEN (CASE BILLED WHEN 0 THEN 0 ELSE " + sKolon + " END) ELSE 0 END))";
                if (cikissqlbirim != string.Empty)
                {
                    if (CikisSql == string.Empty)
                    {
                        CikisSql = cikissqlbirim;
                    }
                    else
                    {
                        CikisSql = CikisSql + " + " + cikissqlbirim;
                    }
                }
            }
            // Fixed-asset sales, FISTUR 54; with FF on, FFTUTAR is added to sKolon on those rows.
            if (boolDemirbasSatis)
            {
                //DemirbasSatis
                if (boolFFDahil)
                {
                    ffsqlkodu = sKolon + " + FFTUTAR";
                    if (Strings.InStr(ffsqlkodu, "KDVTUTAR") > 0)
                    {
                        ffsqlkodu = ffsqlkodu + " + FFTUTAR * KDV /100";
                    }
                }
                else
                {
                    ffsqlkodu = sKolon;
                }
                cikissqlbirim = " (0 + SUM(CASE FISTUR WHEN 54 THEN " + ffsqlkodu + " ELSE 0 END ))";
                if (cikissqlbirim != string.Empty)
                {
                    if (CikisSql == string.Empty)
                    {
                        CikisSql = cikissqlbirim;
                    }
                    else
                    {
                        CikisSql = CikisSql + " + " + cikissqlbirim;
                    }
                }
            }
            // Fixed-asset sale returns, FISTUR 56, subtract.
            if (boolDemirbasSatisIade)
            {
                //DemirbasSatisIade
                cikissqlbirim = " (0 - SUM(CASE FISTUR WHEN 56 THEN " + sKolon + " ELSE 0 END ))";
                if (cikissqlbirim != string.Empty)
                {
                    if (CikisSql == string.Empty)
                    {
                        CikisSql = cikissqlbirim;
                    }
                    else
                    {
                        CikisSql = CikisSql + " + " + cikissqlbirim;
                    }
                }
            }
            // A null list means there are no per-code terms.
            if (dzCikis == null)
            {
                UB = -1;
            }
            else
            {
                UB = Information.UBound(dzCikis, 1);
            }
            // Codes 25, 52 and 57 count only GCKOD 0 rows, and 2, 3 and 4 subtract. Code 16 is
            // left out when sKolon is exactly 'MIKTAR' and added otherwise; all other codes add.
            // With 25, 15, 16 and 51 removed, as KarZararRaporuOlustur does, the terms are 2, 3
            // and 4 negative, 7, 8 and 9 positive, and 52 and 57 for GCKOD 0.
            for (k = 0; k <= UB; k++)
            {
                if (dzCikis[k] == 25 | dzCikis[k] == 52 | dzCikis[k] == 57)
                {
                    cikissqlbirim = " (0 + SUM(CASE FISTUR WHEN " + Conversions.ToString(dzCikis[k]) + " THEN (CASE GCKOD WHEN 0 THEN " + sKolon + " ELSE 0 END) ELSE 0 END)) ";
                }
                else if (dzCikis[k] == 16)
                {
                    if (sKolon == "MIKTAR")
                    {
                        cikissqlbirim = "";
                    }
                    else
                    {
                        cikissqlbirim = " (0 + SUM(CASE FISTUR WHEN " + Conversions.ToString(dzCikis[k]) + " THEN  " + sKolon + "  ELSE 0 END))";
                    }
                }
                else if (dzCikis[k] == 2 | dzCikis[k] == 3 | dzCikis[k] == 4)
                {
                    cikissqlbirim = " (0 - SUM(CASE FISTUR WHEN " + Conversions.ToString(dzCikis[k]) + " THEN " + sKolon + " ELSE 0 END)) ";
                }
                else
                {
                    cikissqlbirim = " (0 + SUM(CASE FISTUR WHEN " + Conversions.ToString(dzCikis[k]) + " THEN " + sKolon + " ELSE 0 END)) ";
                }
                // An empty cikissqlbirim from the code 16 case is skipped, so no stray ' + ' is
                // written.
                if (cikissqlbirim != string.Empty)
                {
                    if (CikisSql == string.Empty)
                    {
                        CikisSql = cikissqlbirim;
                    }
                    else
                    {
                        CikisSql = CikisSql + " + " + cikissqlbirim;
                    }
                }
            }
            return CikisSql;
          
        }

        /// <summary>
        /// Builds a 'FieldName IN (...)' condition for a location from DTLokasyonlar rows, which
        /// need LOKASYONNO, BAGLILOKASYON, BOLGEMUDURLUK and TUR columns. The list holds the
        /// location itself, locations attached to it, and its own BAGLILOKASYON. Region offices
        /// (BOLGEMUDURLUK 1) and depots (TUR 2) are dropped when their switches are false. 0 and -1
        /// are fixed cases handled before the list is used.
        /// </summary>
        public static string LokasyonFilterFormDisi(int iLokasyonNo, string FieldName, int LokasyonTur = 0, bool boolTumLokasyonlar = true, DataTable DTLokasyonlar = null, bool boolBolgeMudurlukDahil = true, bool boolDepoDahil = true, bool boolAltLokasyonlarDahil = true, bool boolUstLokasyonlarDahil = true)
        {
            string BaglıLokasyonNo = "";
            string AltLokasyonNo = "";

            // Without a table both lists stay empty, and only the fixed cases below shape the
            // result.
            if ((DTLokasyonlar != null))
            {
                if (DTLokasyonlar.Select("LOKASYONNO = " + Conversions.ToString(iLokasyonNo)).Length > 0)
                {
                    // The parent number is kept when it is not 0 (NZ turns DBNull into 0) and
                    // either region offices are allowed or this location is not one.
                    if (Operators.ConditionalCompareObjectNotEqual(DrabeDorIslemler.NZ(DTLokasyonlar.Select("LOKASYONNO = " + Conversions.ToString(iLokasyonNo))[0]["BAGLILOKASYON"]), 0, false) && (boolBolgeMudurlukDahil || Operators.ConditionalCompareObjectEqual(DTLokasyonlar.Select("LOKASYONNO = " + Conversions.ToString(iLokasyonNo))[0]["BOLGEMUDURLUK"], 1, false) == false))
                    {
                        BaglıLokasyonNo = Conversions.ToString(DTLokasyonlar.Select("LOKASYONNO = " + Conversions.ToString(iLokasyonNo))[0]["BAGLILOKASYON"]);
                    }
                }
                // The location itself goes first in the list, unless it is a region office and
                // those are excluded, or it is TUR 2 and depots are excluded.
                if (DTLokasyonlar.Select("LOKASYONNO = " + Conversions.ToString(iLokasyonNo)).Length > 0)
                {
                    if (boolBolgeMudurlukDahil || Operators.ConditionalCompareObjectEqual(DTLokasyonlar.Select("LOKASYONNO = " + Conversions.ToString(iLokasyonNo))[0]["BOLGEMUDURLUK"], 1, false) == false)
                    {
                        if (boolDepoDahil || Operators.ConditionalCompareObjectEqual(DTLokasyonlar.Select("LOKASYONNO = " + Conversions.ToString(iLokasyonNo))[0]["TUR"], 2, false) == false)
                        {
                            AltLokasyonNo = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(AltLokasyonNo, Interaction.IIf(AltLokasyonNo == "", "", ",")), DTLokasyonlar.Select("LOKASYONNO = " + Conversions.ToString(iLokasyonNo))[0]["LOKASYONNO"]));
                        }
                    }
                }
                // Children are rows whose BAGLILOKASYON equals iLokasyonNo. They are added in
                // table order under the same region and depot rules, and Select is run again on
                // every access.
                if (boolAltLokasyonlarDahil)
                {
                    if (DTLokasyonlar.Select("BAGLILOKASYON = " + Conversions.ToString(iLokasyonNo)).Length > 0)
                    {
                        int I;
                        int SonIndex = DTLokasyonlar.Select("BAGLILOKASYON = " + Conversions.ToString(iLokasyonNo)).Length - 1;
                        for (I = 0; I <= SonIndex; I++)
                        {
                            if (boolBolgeMudurlukDahil || Operators.ConditionalCompareObjectEqual(DTLokasyonlar.Select("BAGLILOKASYON = " + Conversions.ToString(iLokasyonNo))[I]["BOLGEMUDURLUK"], 1, false) == false)
                            {
                                if (boolDepoDahil || Operators.ConditionalCompareObjectEqual(DTLokasyonlar.Select("BAGLILOKASYON = " + Conversions.ToString(iLokasyonNo))[I]["TUR"], 2, false) == false)
                                {
                                    AltLokasyonNo = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(AltLokasyonNo, Interaction.IIf(AltLokasyonNo == "", "", ",")), DTLokasyonlar.Select("BAGLILOKASYON = " + Conversions.ToString(iLokasyonNo))[I]["LOKASYONNO"]));
                                }
                            }
                        }
                    }
                }
                
                
            }
            string LocationFilter;
            // 0 means no restriction, and -1 gives a condition that matches only the value -1.
            if (iLokasyonNo == 0)
            {
                LocationFilter = "1 = 1";
            }
            else if (iLokasyonNo == -1)
            {
                LocationFilter = FieldName + " IN (-1)";
            }
            else if (boolTumLokasyonlar)
            {
                // The full list always starts with 0, then the location and its children, then the
                // parent when boolUstLokasyonlarDahil. Location 5 with parent 2 and children 7 and
                // 8 gives 'FieldName IN (0,5,7,8,2)'; with no table it gives 'FieldName IN (0)'.
                LocationFilter = "";
                if (AltLokasyonNo != "")
                {
                    LocationFilter = LocationFilter + AltLokasyonNo;
                }
                if (BaglıLokasyonNo != "" && boolUstLokasyonlarDahil)
                {
                    LocationFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(LocationFilter, Interaction.IIf(LocationFilter == "", "", ",")), BaglıLokasyonNo));
                }
                LocationFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(FieldName + " IN (0", Interaction.IIf(LocationFilter == "", "", ",")), LocationFilter), ")"));
            }
            else
            {
                // Otherwise only the location and its children are listed, without 0 and without
                // the parent.
                LocationFilter = "";
                if (AltLokasyonNo != "")
                {
                    LocationFilter = LocationFilter + AltLokasyonNo;
                }
                LocationFilter = FieldName + " IN (" + LocationFilter + ")";
            }
            return LocationFilter;
        }

        /// <summary>
        /// Emits Oracle ROUND whatever its name, so values are rounded, not cut.
        /// TruncateDecimal("X") gives "ROUND(X,8)", and 1.123456785 becomes 1.12345679.
        /// </summary>
        public static string TruncateDecimal(string colName, int iDecPlace = 8)
        {
            return "ROUND(" + colName + "," + Conversions.ToString(iDecPlace) + ")";
        }
        /// <summary>
        /// Returns an Oracle CASE over tablourun.BEDENKOD that maps the codes '1' to '8' to fixed
        /// labels and returns BEDENKOD itself for any other value. tablourun is the table name or
        /// alias used to qualify the column.
        /// </summary>
        public static string  SatinalmaciGetirBedenKod(string tablourun)
        {
             string Sorgu
                = "case "+tablourun+".BEDENKOD " +
                "when '1' then 'Alper'" +
                "when '2' then 'Burak'" +
                "when '3' then 'Caner'" +
                "when '4' then 'Demirci'" +
                "when '5' then 'Emre'" +
                "when '6' then 'F.Yalcin'" +
                "when '7' then 'Gokay'" +
                "when '8' then 'Sarf'" +
                "else " + tablourun + ".BEDENKOD " +
                "end";
            return Sorgu;
        }
        /// <summary>
        /// Returns a CASE that labels a campaign by the start of TBL_AKSIYON_FL.ACIKLAMA, testing
        /// four prefixes in order with LIKE, which is case-sensitive in Oracle by default.
        /// Unmatched descriptions get '', which Oracle treats as NULL. The expression names
        /// TBL_AKSIYON_FL directly, so it must be used inside a query on that table.
        /// </summary>
        public static string AksiyonTuruGetirAciklamadan()
        {
            string Sorgu
                = " case  when "+
                "  TBL_AKSIYON_FL.ACIKLAMA like 'hsi%' "+
                "  then 'Hafta Sonu İndirim' when "+
                "  TBL_AKSIYON_FL.ACIKLAMA like  'sms%' "+
                "  then 'Sms Ürün' when "+
                "  TBL_AKSIYON_FL.ACIKLAMA like  'ins%' "+
                "  then 'İnsrört' when "+
                "  TBL_AKSIYON_FL.ACIKLAMA like   'şok%' "+
                "   then 'Şok İndirim' " +
                " else "+
                " '' "+
                " end "; 
            return Sorgu;
        }
        public static IDataParameter CreateNewParameter(string strParamName, MyCenterVeriTipleri enumVeriTip, System.Object value, int intSize = 0)
        {
            IDataParameter ParametreRet = null;
            strParamName = strParamName.Replace("@",":");
            switch (enumVeriTip)
            {
                case MyCenterVeriTipleri.MCBit:
                    // MCBit maps to a 16-bit integer.
                    ParametreRet = new OracleParameter(strParamName, OracleDbType.Int16);
                    ParametreRet.Value = value;
                    break;
                case MyCenterVeriTipleri.MCFloat:
                    // MCFloat and MCMoney both map to Decimal.
                    ParametreRet = new OracleParameter(strParamName, OracleDbType.Decimal);
                    ParametreRet.Value = value;
                    break;
                case MyCenterVeriTipleri.MCInteger:
                    // MCInteger maps to a 32-bit integer.
                    ParametreRet = new OracleParameter(strParamName, OracleDbType.Int32);
                    ParametreRet.Value = value;
                    break;
                case MyCenterVeriTipleri.MCMoney:
                    ParametreRet = new OracleParameter(strParamName, OracleDbType.Decimal);
                    ParametreRet.Value = value;
                    break;
                case MyCenterVeriTipleri.MCPicture:
                    // Picture data goes through a Blob parameter.
                    ParametreRet = new OracleParameter(strParamName, OracleDbType.Blob);
                    ParametreRet.Value = value;
                    break;
                case MyCenterVeriTipleri.MCSmallInteger:
                    // MCSmallInteger also uses Int32, like MCInteger.
                    ParametreRet = new OracleParameter(strParamName, OracleDbType.Int32);
                    ParametreRet.Value = value;
                    break;
                case MyCenterVeriTipleri.MCNVarchar:
                   // intSize 0 leaves the Varchar2 size unset; any other value is passed as the
                   // size.
                   if(intSize==0)
                   {
                       ParametreRet = new OracleParameter(strParamName, OracleDbType.Varchar2 );
                   }
                   else
                   {
                    ParametreRet = new OracleParameter(strParamName, OracleDbType.Varchar2, intSize);
                   }
                    ParametreRet.Value = value;
                    break;
                case MyCenterVeriTipleri.MCTarih:
                    // MCTarih maps to TimeStamp, keeping the time of day.
                    ParametreRet = new OracleParameter(strParamName, OracleDbType.TimeStamp);
                    ParametreRet.Value = value;
                    break;
                case MyCenterVeriTipleri.MCTimeStamp:
                    
                    break;
                case MyCenterVeriTipleri.MCVarBinary:
                    // MCVarBinary maps to Raw.
                    ParametreRet = new OracleParameter(strParamName, OracleDbType.Raw);
                    ParametreRet.Value = value;
                    break;
                case MyCenterVeriTipleri.MCRapor:

                    break;
                case MyCenterVeriTipleri.MCClob:
                    // MCClob maps to Clob for long text.
                    ParametreRet = new OracleParameter(strParamName, OracleDbType.Clob);
                    ParametreRet.Value = value;
                    break;
                default:

                    break;
            }
            
            return ParametreRet;
        }

        /// <summary>
        /// Wraps a column in TRUNC(col,'DD'), which cuts the time to midnight for day-level
        /// comparisons: a value at 14:30 compares as its date at 00:00.
        /// </summary>
        public static string SqlTarihFormatiTruncate(string colName)
        {
            return "TRUNC(" + colName + ",'DD')";
        }

        /// <summary>
        /// Text for display: DBNull and null give '', and anything else goes through
        /// Conversions.ToString.
        /// </summary>
        public static string NTS(object obj)
        {
            if (obj is System.DBNull || obj == null)
            {
                obj = "";
            }
            return Conversions.ToString(obj);
        }

        /// <summary>
        /// Replaces DBNull, null and the empty string with a boxed 0 and returns other values
        /// unchanged, so a non-empty string stays a string. LokasyonFilterFormDisi compares the
        /// result with 0 through Operators.ConditionalCompareObjectNotEqual.
        /// </summary>
        public static object NZ(object obj)
        {
            if (obj is System.DBNull)
            {
                obj = 0;
                return obj;
            }
            else if (obj is string)
            {
                if (((string)obj).Length == 0)
                {
                    obj = 0;
                }
                return obj;
            }
            if (obj == null)
            {
                obj = 0;
            }
            return obj;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal: a'b becomes a''b.
        /// A null value is returned as null.
        /// </summary>
        private static string TirnakKacir(string deger)
        {
            if (deger == null)
            {
                return deger;
            }
            return deger.Replace("'", "''");
        }

        /// <summary>
        /// Returns a scalar SQL fragment that looks up one column expression in TBL_FIYATLAR with a
        /// fallback chain: NVL(price at the location, NVL(price at the location's parent, price at
        /// location 0)). Each criterion is a SQL tail such as '= 5' or 'IN (1,2)' written after its
        /// column name, and an empty string skips it. strOrderColumns decides which row ROWNUM
        /// &lt;= 1 returns, so it must put the preferred price first. strSecilenKolonlar must yield
        /// a single value, because each lookup is used as a scalar subquery.
        /// </summary>
        public static string TBLFIYATLARFiyatGetirTekSatir(string strSecilenKolonlar, bool boolTurKriterInner, string strTurKriter, bool boolBasTarihKriterInner, string strBasTarihKriter, bool boolBitisTarihKriterInner, string strBitisTarihKriter, bool boolUrunKriterInner, string strUrunKriter, bool boolOncelikKriterInner, string strOncelikKriter, bool boolCariKriterInner, string strCariKriter, bool boolLokasyonKriterInner, string strLokasyonKriter, string strOrderColumns, [Optional, DefaultParameterValue(false)]  bool boolBirimKriterInner, [Optional, DefaultParameterValue("")] string strBirimKriter, string dbschema)
        {
            string TBLFIYATLARSelect = "";
            string TBLFIYATLARHistorySelect = "";
            string TBLFIYATLARFilter = "";
            string TBLFIYATLARLocationFilter = "";
            string TBLFIYATLARTUMLokasyonFilter = "";
            string TBLFIYATLARLocationHistoryFilter = "";
            string TBLFIYATLARTUMLokasyonHistoryFilter = "";
            string TBLFIYATLARSelectHistoryFilter = "";
            string TBLFIYATLARJoin = "";
            // Criteria whose Inner flag is true collect in TBLFIYATLARFilter against the
            // schema-qualified column. Those with false collect in TBLFIYATLARHistorySelect
            // against DRV, the ordered derived table.
            if (strTurKriter != "")
            {
                // With TUR '= 1' and URUNID '= 42' both inner, the filter becomes the two
                // parenthesised conditions joined by AND.
                if (boolTurKriterInner)
                {
                    TBLFIYATLARFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARFilter, Interaction.IIf(TBLFIYATLARFilter == "", "", " AND")), "(" + dbschema + ".TBL_FIYATLAR.TUR "), strTurKriter), ")"));
                }
                else
                {
                    // Outer conditions are tested on DRV at the same level as ROWNUM <= 1.
                    TBLFIYATLARHistorySelect = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARHistorySelect, Interaction.IIf(TBLFIYATLARHistorySelect == "", "", " AND ")), "(DRV.TUR "), strTurKriter), ")"));
                }
            }
            // Start-date criterion, placed on the side chosen by its flag.
            if (strBasTarihKriter != "")
            {
                if (boolBasTarihKriterInner)
                {
                    TBLFIYATLARFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARFilter, Interaction.IIf(TBLFIYATLARFilter == "", "", " AND")), "(" + dbschema + ".TBL_FIYATLAR.BASTARIH "), strBasTarihKriter), ")"));
                }
                else
                {
                    TBLFIYATLARHistorySelect = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARHistorySelect, Interaction.IIf(TBLFIYATLARHistorySelect == "", "", " AND ")), "(DRV.BASTARIH "), strBasTarihKriter), ")"));
                }
            }
            // End-date criterion, placed the same way.
            if (strBitisTarihKriter != "")
            {
                if (boolBitisTarihKriterInner)
                {
                    TBLFIYATLARFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARFilter, Interaction.IIf(TBLFIYATLARFilter == "", "", " AND ")), "(" + dbschema + ".TBL_FIYATLAR.BITISTARIH "), strBitisTarihKriter), ")"));
                }
                else
                {
                    TBLFIYATLARHistorySelect = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARHistorySelect, Interaction.IIf(TBLFIYATLARHistorySelect == "", "", " AND ")), "(DRV.BITISTARIH "), strBitisTarihKriter), ")"));
                }
            }
            // Product criterion.
            if (strUrunKriter != "")
            {
                if (boolUrunKriterInner)
                {
                    TBLFIYATLARFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARFilter, Interaction.IIf(TBLFIYATLARFilter == "", "", " AND ")), "(" + dbschema + ".TBL_FIYATLAR.URUNID "), strUrunKriter), ")"));
                }
                else
                {
                    TBLFIYATLARHistorySelect = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARHistorySelect, Interaction.IIf(TBLFIYATLARHistorySelect == "", "", " AND ")), "(DRV.URUNID "), strUrunKriter), ")"));
                }
            }
            // Priority criterion.
            if (strOncelikKriter != "")
            {
                if (boolOncelikKriterInner)
                {
                    TBLFIYATLARFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARFilter, Interaction.IIf(TBLFIYATLARFilter == "", "", " AND ")), "(" + dbschema + ".TBL_FIYATLAR.ONCELIK "), strOncelikKriter), ")"));
                }
                else
                {
                    TBLFIYATLARHistorySelect = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARHistorySelect, Interaction.IIf(TBLFIYATLARHistorySelect == "", "", " AND ")), "(DRV.ONCELIK "), strOncelikKriter), ")"));
                }
            }
            // Account criterion.
            if (strCariKriter != "")
            {
                if (boolCariKriterInner)
                {
                    TBLFIYATLARFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARFilter, Interaction.IIf(TBLFIYATLARFilter == "", "", " AND ")), "(" + dbschema + ".TBL_FIYATLAR.CARIID "), strCariKriter), ")"));
                }
                else
                {
                    TBLFIYATLARHistorySelect = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARHistorySelect, Interaction.IIf(TBLFIYATLARHistorySelect == "", "", " AND ")), "(DRV.CARIID "), strCariKriter), ")"));
                }
            }
            // Unit criterion; its parameters are optional.
            if (strBirimKriter != "")
            {
                if (boolBirimKriterInner)
                {
                    TBLFIYATLARFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARFilter, Interaction.IIf(TBLFIYATLARFilter == "", "", " AND ")), "(" + dbschema + ".TBL_FIYATLAR.BIRIMID "), strBirimKriter), ")"));
                }
                else
                {
                    TBLFIYATLARHistorySelect = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARHistorySelect, Interaction.IIf(TBLFIYATLARHistorySelect == "", "", " AND ")), "(DRV.BIRIMID "), strBirimKriter), ")"));
                }
            }
            // A location criterion produces three filter variants on the chosen side. The first
            // matches the location itself. The second matches the BAGLILOKASYON of TBL_LOKASYONLAR
            // rows selected by the criterion. The third matches LOKASYONNO = 0. The other side's
            // three variants are plain copies of its shared filter.
            if (strLokasyonKriter != "")
            {
                if (boolLokasyonKriterInner)
                {
                    // Built on TBLFIYATLARFilter, so all earlier inner criteria stay in each
                    // variant.
                    TBLFIYATLARLocationFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARFilter, Interaction.IIf(TBLFIYATLARFilter == "", "", " AND ")), "(" + dbschema + ".TBL_FIYATLAR.LOKASYONNO "), strLokasyonKriter), ")"));
                    TBLFIYATLARTUMLokasyonFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARFilter, Interaction.IIf(TBLFIYATLARFilter == "", "", " AND ")), "(" + dbschema + ".TBL_FIYATLAR.LOKASYONNO IN (SELECT BAGLILOKASYON FROM " + dbschema + ".TBL_LOKASYONLAR WHERE LOKASYONNO "), strLokasyonKriter), "))"));
                    TBLFIYATLARSelect = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARFilter, Interaction.IIf(TBLFIYATLARFilter == "", "", " AND ")), "(" + dbschema + ".TBL_FIYATLAR.LOKASYONNO = 0)"));
                    TBLFIYATLARLocationHistoryFilter = TBLFIYATLARHistorySelect;
                    TBLFIYATLARTUMLokasyonHistoryFilter = TBLFIYATLARHistorySelect;
                    TBLFIYATLARSelectHistoryFilter = TBLFIYATLARHistorySelect;
                }
                else
                {
                    // Outer variants against DRV, built on all earlier outer criteria.
                    TBLFIYATLARLocationHistoryFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARHistorySelect, Interaction.IIf(TBLFIYATLARHistorySelect == "", "", " AND")), "(DRV.LOKASYONNO "), strLokasyonKriter), ")"));
                    TBLFIYATLARTUMLokasyonHistoryFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARHistorySelect, Interaction.IIf(TBLFIYATLARHistorySelect == "", "", " AND ")), "(DRV.LOKASYONNO IN (SELECT BAGLILOKASYON FROM " + dbschema + ".TBL_LOKASYONLAR WHERE LOKASYONNO "), strLokasyonKriter), "))"));
                    TBLFIYATLARSelectHistoryFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(TBLFIYATLARHistorySelect, Interaction.IIf(TBLFIYATLARHistorySelect == "", "", " AND ")), "(DRV.LOKASYONNO = 0)"));
                    TBLFIYATLARLocationFilter = TBLFIYATLARFilter;
                    TBLFIYATLARTUMLokasyonFilter = TBLFIYATLARFilter;
                    TBLFIYATLARSelect = TBLFIYATLARFilter;
                }
            }
            else
            {
                // Without a location criterion all three variants are identical. The NVL chain
                // then runs the same lookup up to three times and returns the first non-null
                // result.
                TBLFIYATLARLocationFilter = TBLFIYATLARFilter;
                TBLFIYATLARTUMLokasyonFilter = TBLFIYATLARFilter;
                TBLFIYATLARSelect = TBLFIYATLARFilter;
                TBLFIYATLARLocationHistoryFilter = TBLFIYATLARHistorySelect;
                TBLFIYATLARTUMLokasyonHistoryFilter = TBLFIYATLARHistorySelect;
                TBLFIYATLARSelectHistoryFilter = TBLFIYATLARHistorySelect;
            }
            // Inner filters become ' WHERE ...' placed right after the table name. Outer filters
            // get a trailing ' AND ' so they sit in front of ROWNUM <= 1; an empty one leaves just
            // the ROWNUM test.
            TBLFIYATLARLocationFilter = Conversions.ToString(Interaction.IIf(TBLFIYATLARLocationFilter == "", "", " WHERE " + TBLFIYATLARLocationFilter));
            TBLFIYATLARTUMLokasyonFilter = Conversions.ToString(Interaction.IIf(TBLFIYATLARTUMLokasyonFilter == "", "", " WHERE " + TBLFIYATLARTUMLokasyonFilter));
            TBLFIYATLARSelect = Conversions.ToString(Interaction.IIf(TBLFIYATLARSelect == "", "", " WHERE " + TBLFIYATLARSelect));
            TBLFIYATLARLocationHistoryFilter = Conversions.ToString(Interaction.IIf(TBLFIYATLARLocationHistoryFilter == "", "", TBLFIYATLARLocationHistoryFilter + " AND "));
            TBLFIYATLARTUMLokasyonHistoryFilter = Conversions.ToString(Interaction.IIf(TBLFIYATLARTUMLokasyonHistoryFilter == "", "", TBLFIYATLARTUMLokasyonHistoryFilter + " AND "));
            TBLFIYATLARSelectHistoryFilter = Conversions.ToString(Interaction.IIf(TBLFIYATLARSelectHistoryFilter == "", "", TBLFIYATLARSelectHistoryFilter + " AND "));
            // Template slots: {0} is the selected expression, {1} the inner WHERE, {3} the ORDER
            // BY and {2} the outer conditions. Ordering inside the derived table before ROWNUM is
            // applied is what makes the first row the preferred one.
            TBLFIYATLARJoin = "(SELECT {0} FROM (SELECT * FROM " + dbschema + ".TBL_FIYATLAR{1} ORDER BY {3}) DRV WHERE {2} ROWNUM <= 1)";
            // With a location criterion '= 7', the result is NVL(lookup at LOKASYONNO = 7,
            // NVL(lookup at location 7's BAGLILOKASYON, lookup at LOKASYONNO = 0)). A missing
            // location price falls back to the parent's, then to the general price.
            return IsNullString + "(" + string.Format(TBLFIYATLARJoin, new object[] { strSecilenKolonlar, TBLFIYATLARLocationFilter, TBLFIYATLARLocationHistoryFilter, strOrderColumns }) + "," + IsNullString + "(" + string.Format(TBLFIYATLARJoin, new object[] { strSecilenKolonlar, TBLFIYATLARTUMLokasyonFilter, TBLFIYATLARTUMLokasyonHistoryFilter, strOrderColumns }) + "," + string.Format(TBLFIYATLARJoin, new object[] { strSecilenKolonlar, TBLFIYATLARSelect, TBLFIYATLARSelectHistoryFilter, strOrderColumns }) + "))";
        }

        /// <summary>
        /// Active accounts (STATU 1) with title, code and ID, ordered by code.
        /// </summary>
        public static DataTable CariRehber()
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "select UNVAN,KOD,CARIID FROM TBL_CARI WHERE STATU=1 ORDER BY KOD";
          
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }

        /// <summary>
        /// Active products with ID, code and description, ordered by code. The overloads below
        /// narrow the list by special codes, quoting each value with TirnakKacir.
        /// </summary>
        public static DataTable MalzemeRehber()
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT URUNID,KOD,ACIKLAMA   FROM TBL_URUNLER WHERE STATU=1 ORDER BY KOD";
          
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }
        /// <summary>
        /// Products whose OZELKOD1 equals the given value exactly.
        /// </summary>
        public static DataTable MalzemeRehber(string ozelkod1)
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT URUNID,KOD,ACIKLAMA   FROM TBL_URUNLER WHERE  STATU=1  and OZELKOD1='" + TirnakKacir(ozelkod1) + "' ORDER BY KOD";
          
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }
        /// <summary>
        /// Both OZELKOD1 and OZELKOD2 must match exactly; the special-code columns are also
        /// returned.
        /// </summary>
        public static DataTable MalzemeRehber(string ozelkod1, string ozelkod2)
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT URUNID,KOD,ACIKLAMA,OZELKOD1,OZELKOD2,OZELKOD3   FROM TBL_URUNLER WHERE STATU=1 and OZELKOD1='" + TirnakKacir(ozelkod1) + "' AND OZELKOD2='" + TirnakKacir(ozelkod2) + "' ORDER BY KOD";
           
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }
        /// <summary>
        /// All three special codes must match exactly.
        /// </summary>
        public static DataTable MalzemeRehber(string ozelkod1, string ozelkod2,string ozelkod3)
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT URUNID,KOD,ACIKLAMA ,OZELKOD1,OZELKOD2,OZELKOD3  FROM TBL_URUNLER WHERE STATU=1 and OZELKOD1='" + TirnakKacir(ozelkod1) + "' AND OZELKOD2='" + TirnakKacir(ozelkod2) + "' AND OZELKOD3='"+TirnakKacir(ozelkod3)+"' ORDER BY KOD";

            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }
        /// <summary>
        /// sqlfiltre is appended right after 'STATU=1', so it must be empty or start with AND or OR
        /// to form valid SQL.
        /// </summary>
        public static DataTable MalzemeRehberSqlFiltreli(string sqlfiltre)
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT URUNID,KOD,ACIKLAMA,OZELKOD1,OZELKOD2,OZELKOD3   FROM TBL_URUNLER WHERE STATU=1  " + sqlfiltre + " ORDER BY KOD";

            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }
        /// <summary>
        /// Distinct OZELKOD1 values of active products via GROUP BY, sorted; NULL values form one
        /// group of their own.
        /// </summary>
        public static DataTable MalzemeOzelKod1Rehber()
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT OZELKOD1  FROM TBL_URUNLER WHERE STATU=1 GROUP BY OZELKOD1 ORDER BY OZELKOD1";
          
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }
        /// <summary>
        /// Distinct OZELKOD2 values of active products, sorted.
        /// </summary>
        public static DataTable MalzemeOzelKod2Rehber()
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT OZELKOD2  FROM TBL_URUNLER WHERE STATU=1 GROUP BY OZELKOD2 ORDER BY OZELKOD2";
          
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }

        /// <summary>
        /// Product classes except SINIFID 0, with a 'code - description' label in ACIKLAMA built
        /// with Oracle's || operator.
        /// </summary>
        public static DataTable MalzemeSınıfRehber()
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT SINIFID,SINIFKOD ||' - '|| SINIFACIKLAMA AS ACIKLAMA,SINIFACIKLAMA FROM TBL_SINIF_BAGLANTILARI WHERE SINIFID<>0 ORDER BY SINIFKOD  "; 
                   
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }
        /// <summary>
        /// Distinct OZELKOD3 values of active products, sorted.
        /// </summary>
        public static DataTable MalzemeOzelKod3Rehber()
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT OZELKOD3  FROM TBL_URUNLER WHERE STATU=1 GROUP BY OZELKOD3 ORDER BY OZELKOD3";
           
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }

        /// <summary>
        /// Distinct BEDENKOD values of active products, sorted.
        /// </summary>
        public static DataTable MalzemeBedenKodRehber()
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT BEDENKOD  FROM TBL_URUNLER WHERE STATU=1 GROUP BY BEDENKOD ORDER BY BEDENKOD";
           
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }

        /// <summary>
        /// Non-cancelled invoices with TUR 12, newest first, with the account title from TBL_CARI
        /// and totals renamed as VAT-exclusive and VAT-inclusive amounts.
        /// </summary>
        public static DataTable HizmetFaturasiRehberi()
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT FATURAID,FISNO,BELGENO,TARIH,HAREKETKOD, ";
            Sorgu = Sorgu + "(SELECT UNVAN FROM TBL_CARI WHERE CARIID=FAT.CARIID) AS CARIHESAP, ";
            Sorgu = Sorgu + " TOPLAM as KDVHARICTUTAR,KDV,NETTOPLAM as KDVDAHILTUTAR,ACIKLAMA ";
            Sorgu = Sorgu + " FROM TBL_FATURA FAT WHERE TUR=12 AND IPTAL=0 ORDER BY TARIH DESC";

            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }

        /// <summary>
        /// Same list for one account; cariid is inserted as a bare number.
        /// </summary>
        public static DataTable HizmetFaturasiRehberi(string cariid)
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT FATURAID,FISNO,BELGENO,TARIH,HAREKETKOD, ";
            Sorgu = Sorgu + "(SELECT UNVAN FROM TBL_CARI WHERE CARIID=FAT.CARIID) AS CARIHESAP, ";
            Sorgu = Sorgu + " TOPLAM as KDVHARICTUTAR,KDV,NETTOPLAM as KDVDAHILTUTAR,ACIKLAMA ";
            Sorgu = Sorgu + " FROM TBL_FATURA FAT WHERE TUR=12 AND IPTAL=0 AND CARIID=" + cariid + " ORDER BY TARIH DESC";

            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);

            return dtMain;
        }

        /// <summary>
        /// Returns the invoice with this FATURAID, or no rows when it is not TUR 12 or is
        /// cancelled.
        /// </summary>
        public static DataTable HizmetFaturasiGetir(string Faturaıd)
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT FATURAID,FISNO,BELGENO,TARIH,HAREKETKOD, ";
            Sorgu = Sorgu + "(SELECT UNVAN FROM TBL_CARI WHERE CARIID=FAT.CARIID) AS CARIHESAP, ";
            Sorgu = Sorgu + " TOPLAM as KDVHARICTUTAR,KDV,NETTOPLAM as KDVDAHILTUTAR,ACIKLAMA ";
            Sorgu = Sorgu + " FROM TBL_FATURA FAT WHERE TUR=12 AND IPTAL=0 " +
                " and FATURAID=" + Faturaıd +
                "  ORDER BY TARIH DESC";

            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);

            return dtMain;
        }

        /// <summary>
        /// Active (DURUM 1) locations of TUR 1, ordered by name.
        /// </summary>
        public static DataTable LokasyonlariGetir()
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT LOKASYONNO,ACIKLAMA,ADRES,SINIF FROM  TBL_LOKASYONLAR WHERE   TUR=1 AND DURUM=1 order by ACIKLAMA ";


            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);

            return dtMain;
        }

        /// <summary>
        /// Purchase totals per product and account for FISTUR 1 and 26 in a day range. Code, name,
        /// special codes, account and the BEDENKOD label are looked up per group. Text filters
        /// accept '*' as a wildcard, so 'AB*' becomes LIKE 'AB%', and quotes are doubled. cariid
        /// must be a number. ffarkidus adds FFTUTAR to the three amount columns.
        /// </summary>
        public static DataTable AlimRapor(DateTime baslangic, DateTime bitis, string Malzemekodu, string bedenkod,
            string ozelkod1, string ozelkod2, string ozelkod3, string carikod, string cariid, bool ffarkidus)
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT (SELECT KOD FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNKODU,";
            Sorgu = Sorgu + "(SELECT ACIKLAMA FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNADI,";
            Sorgu = Sorgu + "(SELECT OZELKOD1 FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNOZELKOD1,";
            Sorgu = Sorgu + "(SELECT OZELKOD2 FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNOZELKOD2,";
            Sorgu = Sorgu + "(SELECT OZELKOD3 FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNOZELKOD3,";
            Sorgu = Sorgu + "(SELECT KOD FROM  TBL_CARI WHERE CARIID=HAR.CARIID) AS CARIKOD,";
            Sorgu = Sorgu + "(SELECT UNVAN FROM  TBL_CARI WHERE CARIID=HAR.CARIID) AS CARIAD,";
            // Same BEDENKOD-to-label mapping as SatinalmaciGetirBedenKod, written out inline
            // against the unqualified column.
            Sorgu = Sorgu + "(SELECT case BEDENKOD when '1' then 'Alper'" +
                "when '2' then 'Burak'" +
                "when '3' then 'Caner'" +
                "when '4' then 'Demirci'" +
                "when '5' " +
                "then 'Emre'" +
                "when '6' then 'F.Yalcin'" +
                "when '7' then 'Gokay'" +
                "when '8' then 'Sarf'" +
                "else BEDENKOD end FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS SATINALMACI,";

            // Every row adds TUTAR, NETTUTAR and TOPLAM plus FFTUTAR, whatever its FISTUR.
            if (ffarkidus)
            {
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TUTAR+FFTUTAR ELSE TUTAR+FFTUTAR END ) AS NETTUTARI,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN NETTUTAR+FFTUTAR ELSE NETTUTAR+FFTUTAR  END ) AS TOPLAMTUTAR,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TOPLAM+FFTUTAR ELSE TOPLAM+FFTUTAR  END ) AS BRUTTUTAR,";
            }
            else
            {
                // Without ffarkidus, the same three amounts are summed without FFTUTAR.
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TUTAR ELSE TUTAR END ) AS NETTUTARI,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN NETTUTAR ELSE NETTUTAR  END ) AS TOPLAMTUTAR,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TOPLAM ELSE TOPLAM  END ) AS BRUTTUTAR,";
            }

            // VAT and base-unit quantity are summed the same way for every row.
            Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN KDVTUTAR ELSE KDVTUTAR  END ) AS KDVTUTARI,";
            Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN (MIKTAR*CEVKAT) ELSE (MIKTAR*CEVKAT)  END ) AS MIKTAR ";
            Sorgu = Sorgu + " FROM TBL_URUNHAREKETLERI HAR";
            // Only IPTAL is checked here, not ONAY.
            Sorgu = Sorgu + " WHERE FISTUR IN (26,1) AND IPTAL=0 ";

            // Day range on the movement date; a baslangic after midnight drops its own day.
            Sorgu = Sorgu + " AND   (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " <= " + SqlTarihFormati(bitis) + ") ";

            if (Malzemekodu != "")
            {
                // '*' becomes '%' before quotes are doubled, so 'A*' matches every product code
                // starting with A.
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE KOD LIKE '" + Malzemekodu.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (bedenkod != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE BEDENKOD LIKE '" + bedenkod.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (ozelkod1 != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE OZELKOD1 LIKE '" + ozelkod1.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (ozelkod2 != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE OZELKOD2 LIKE '" + ozelkod2.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (ozelkod3 != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE OZELKOD3 LIKE '" + ozelkod3.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (carikod != "")
            {
                Sorgu = Sorgu + " and (HAR.CARIID IN(SELECT CARIID FROM  TBL_CARI WHERE KOD LIKE '" + carikod.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (cariid != "")
            {
                // Exact account match on a bare numeric ID.
                Sorgu = Sorgu + " and (HAR.CARIID=" + cariid + "   )";
            }
            // One row per product and account; the scalar subqueries correlate on these grouped
            // columns.
            Sorgu = Sorgu + "GROUP BY URUNID,CARIID ";

            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);

            return dtMain;
        }

        /// <summary>
        /// Same layout and filters as AlimRapor, limited to FISTUR 6, so the amounts are positive
        /// return totals.
        /// </summary>
        public static DataTable AlimIadeRapor(DateTime baslangic, DateTime bitis, string Malzemekodu, string bedenkod,
            string ozelkod1, string ozelkod2, string ozelkod3, string carikod, string cariid, bool ffarkidus)
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT (SELECT KOD FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNKODU,";
            Sorgu = Sorgu + "(SELECT ACIKLAMA FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNADI,";
            Sorgu = Sorgu + "(SELECT OZELKOD1 FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNOZELKOD1,";
            Sorgu = Sorgu + "(SELECT OZELKOD2 FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNOZELKOD2,";
            Sorgu = Sorgu + "(SELECT OZELKOD3 FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNOZELKOD3,";
            Sorgu = Sorgu + "(SELECT KOD FROM  TBL_CARI WHERE CARIID=HAR.CARIID) AS CARIKOD,";
            Sorgu = Sorgu + "(SELECT UNVAN FROM  TBL_CARI WHERE CARIID=HAR.CARIID) AS CARIAD,";
            Sorgu = Sorgu + "(SELECT case BEDENKOD when '1' then 'Alper'" +
                "when '2' then 'Burak'" +
                "when '3' then 'Caner'" +
                "when '4' then 'Demirci'" +
                "when '5' " +
                "then 'Emre'" +
                "when '6' then 'F.Yalcin'" +
                "when '7' then 'Gokay'" +
                "when '8' then 'Sarf'" +
                "else BEDENKOD end FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS SATINALMACI,";

            if (ffarkidus)
            {
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TUTAR+FFTUTAR ELSE TUTAR+FFTUTAR END ) AS NETTUTARI,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN NETTUTAR+FFTUTAR ELSE NETTUTAR+FFTUTAR  END ) AS TOPLAMTUTAR,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TOPLAM+FFTUTAR ELSE TOPLAM+FFTUTAR  END ) AS BRUTTUTAR,";
            }
            else
            {
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TUTAR ELSE TUTAR END ) AS NETTUTARI,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN NETTUTAR ELSE NETTUTAR  END ) AS TOPLAMTUTAR,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TOPLAM ELSE TOPLAM  END ) AS BRUTTUTAR,";
            }

            Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN KDVTUTAR ELSE KDVTUTAR  END ) AS KDVTUTARI,";
            Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN (MIKTAR*CEVKAT) ELSE (MIKTAR*CEVKAT)  END ) AS MIKTAR ";
            Sorgu = Sorgu + " FROM TBL_URUNHAREKETLERI HAR";
            // FISTUR 6 only; IPTAL is the only status check.
            Sorgu = Sorgu + " WHERE FISTUR IN (6)  AND IPTAL=0 ";

            Sorgu = Sorgu + " AND   (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " <= " + SqlTarihFormati(bitis) + ") ";

            if (Malzemekodu != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE KOD LIKE '" + Malzemekodu.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (bedenkod != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE BEDENKOD LIKE '" + bedenkod.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (ozelkod1 != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE OZELKOD1 LIKE '" + ozelkod1.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (ozelkod2 != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE OZELKOD2 LIKE '" + ozelkod2.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (ozelkod3 != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE OZELKOD3 LIKE '" + ozelkod3.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (carikod != "")
            {
                Sorgu = Sorgu + " and (HAR.CARIID IN(SELECT CARIID FROM  TBL_CARI WHERE KOD LIKE '" + carikod.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (cariid != "")
            {
                Sorgu = Sorgu + " and (HAR.CARIID=" + cariid + "   )";
            }
            Sorgu = Sorgu + "GROUP BY URUNID,CARIID ";

            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);

            return dtMain;
        }

        /// <summary>
        /// Same layout and filters as AlimRapor, limited to FISTUR 8.
        /// </summary>
        public static DataTable ToptanSatisRapor(DateTime baslangic, DateTime bitis, string Malzemekodu, string bedenkod,
            string ozelkod1, string ozelkod2, string ozelkod3, string carikod, string cariid, bool ffarkidus)
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT (SELECT KOD FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNKODU,";
            Sorgu = Sorgu + "(SELECT ACIKLAMA FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNADI,";
            Sorgu = Sorgu + "(SELECT OZELKOD1 FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNOZELKOD1,";
            Sorgu = Sorgu + "(SELECT OZELKOD2 FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNOZELKOD2,";
            Sorgu = Sorgu + "(SELECT OZELKOD3 FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNOZELKOD3,";
            Sorgu = Sorgu + "(SELECT KOD FROM  TBL_CARI WHERE CARIID=HAR.CARIID) AS CARIKOD,";
            Sorgu = Sorgu + "(SELECT UNVAN FROM  TBL_CARI WHERE CARIID=HAR.CARIID) AS CARIAD,";
            Sorgu = Sorgu + "(SELECT case BEDENKOD when '1' then 'Alper'" +
                "when '2' then 'Burak'" +
                "when '3' then 'Caner'" +
                "when '4' then 'Demirci'" +
                "when '5' " +
                "then 'Emre'" +
                "when '6' then 'F.Yalcin'" +
                "when '7' then 'Gokay'" +
                "when '8' then 'Sarf'" +
                "else BEDENKOD end FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS SATINALMACI,";

            if (ffarkidus)
            {
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TUTAR+FFTUTAR ELSE TUTAR+FFTUTAR END ) AS NETTUTARI,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN NETTUTAR+FFTUTAR ELSE NETTUTAR+FFTUTAR  END ) AS TOPLAMTUTAR,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TOPLAM+FFTUTAR ELSE TOPLAM+FFTUTAR  END ) AS BRUTTUTAR,";
            }
            else
            {
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TUTAR ELSE TUTAR END ) AS NETTUTARI,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN NETTUTAR ELSE NETTUTAR  END ) AS TOPLAMTUTAR,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TOPLAM ELSE TOPLAM  END ) AS BRUTTUTAR,";
            }

            Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN KDVTUTAR ELSE KDVTUTAR  END ) AS KDVTUTARI,";
            Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN (MIKTAR*CEVKAT) ELSE (MIKTAR*CEVKAT)  END ) AS MIKTAR ";
            Sorgu = Sorgu + " FROM TBL_URUNHAREKETLERI HAR";
            // FISTUR 8 only.
            Sorgu = Sorgu + " WHERE FISTUR IN (8)  AND IPTAL=0 ";

            Sorgu = Sorgu + " AND   (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " <= " + SqlTarihFormati(bitis) + ") ";

            if (Malzemekodu != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE KOD LIKE '" + Malzemekodu.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (bedenkod != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE BEDENKOD LIKE '" + bedenkod.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (ozelkod1 != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE OZELKOD1 LIKE '" + ozelkod1.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (ozelkod2 != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE OZELKOD2 LIKE '" + ozelkod2.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (ozelkod3 != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE OZELKOD3 LIKE '" + ozelkod3.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (carikod != "")
            {
                Sorgu = Sorgu + " and (HAR.CARIID IN(SELECT CARIID FROM  TBL_CARI WHERE KOD LIKE '" + carikod.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (cariid != "")
            {
                Sorgu = Sorgu + " and (HAR.CARIID=" + cariid + "   )";
            }
            Sorgu = Sorgu + "GROUP BY URUNID,CARIID ";

            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }

        /// <summary>
        /// Same layout and filters as AlimRapor, limited to FISTUR 3.
        /// </summary>
        public static DataTable ToptanSatisIadeRapor(DateTime baslangic, DateTime bitis, string Malzemekodu, string bedenkod,
            string ozelkod1, string ozelkod2, string ozelkod3, string carikod, string cariid, bool ffarkidus)
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "SELECT (SELECT KOD FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNKODU,";
            Sorgu = Sorgu + "(SELECT ACIKLAMA FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNADI,";
            Sorgu = Sorgu + "(SELECT OZELKOD1 FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNOZELKOD1,";
            Sorgu = Sorgu + "(SELECT OZELKOD2 FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNOZELKOD2,";
            Sorgu = Sorgu + "(SELECT OZELKOD3 FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS URUNOZELKOD3,";
            Sorgu = Sorgu + "(SELECT KOD FROM  TBL_CARI WHERE CARIID=HAR.CARIID) AS CARIKOD,";
            Sorgu = Sorgu + "(SELECT UNVAN FROM  TBL_CARI WHERE CARIID=HAR.CARIID) AS CARIAD,";
            Sorgu = Sorgu + "(SELECT case BEDENKOD when '1' then 'Alper'" +
                "when '2' then 'Burak'" +
                "when '3' then 'Caner'" +
                "when '4' then 'Demirci'" +
                "when '5' " +
                "then 'Emre'" +
                "when '6' then 'F.Yalcin'" +
                "when '7' then 'Gokay'" +
                "when '8' then 'Sarf'" +
                "else BEDENKOD end FROM  TBL_URUNLER WHERE URUNID=HAR.URUNID) AS SATINALMACI,";

            if (ffarkidus)
            {
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TUTAR+FFTUTAR ELSE TUTAR+FFTUTAR END ) AS NETTUTARI,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN NETTUTAR+FFTUTAR ELSE NETTUTAR+FFTUTAR  END ) AS TOPLAMTUTAR,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TOPLAM+FFTUTAR ELSE TOPLAM+FFTUTAR  END ) AS BRUTTUTAR,";
            }
            else
            {
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TUTAR ELSE TUTAR END ) AS NETTUTARI,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN NETTUTAR ELSE NETTUTAR  END ) AS TOPLAMTUTAR,";
                Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN TOPLAM ELSE TOPLAM  END ) AS BRUTTUTAR,";
            }

            Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN KDVTUTAR ELSE KDVTUTAR  END ) AS KDVTUTARI,";
            Sorgu = Sorgu + "SUM(CASE FISTUR WHEN 6 THEN (MIKTAR*CEVKAT) ELSE (MIKTAR*CEVKAT)  END ) AS MIKTAR ";
            Sorgu = Sorgu + " FROM TBL_URUNHAREKETLERI HAR";
            // FISTUR 3 only.
            Sorgu = Sorgu + " WHERE FISTUR IN (3)  AND IPTAL=0 ";

            Sorgu = Sorgu + " AND   (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " <= " + SqlTarihFormati(bitis) + ") ";

            if (Malzemekodu != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE KOD LIKE '" + Malzemekodu.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (bedenkod != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE BEDENKOD LIKE '" + bedenkod.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (ozelkod1 != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE OZELKOD1 LIKE '" + ozelkod1.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (ozelkod2 != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE OZELKOD2 LIKE '" + ozelkod2.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (ozelkod3 != "")
            {
                Sorgu = Sorgu + " and (HAR.URUNID IN(SELECT URUNID FROM  TBL_URUNLER WHERE OZELKOD3 LIKE '" + ozelkod3.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (carikod != "")
            {
                Sorgu = Sorgu + " and (HAR.CARIID IN(SELECT CARIID FROM  TBL_CARI WHERE KOD LIKE '" + carikod.Replace("*", "%").Replace("'", "''") + "' ) )";
            }
            if (cariid != "")
            {
                Sorgu = Sorgu + " and (HAR.CARIID=" + cariid + "   )";
            }
            Sorgu = Sorgu + "GROUP BY URUNID,CARIID ";

            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }
        /// <summary>
        /// Builds the same per-product point-of-sale query as SatisGetir from the same arguments:
        /// signed revenue and quantity, and return-free revenue and quantity, for every product
        /// passing UrunFilter.
        /// </summary>
        public static DataTable KasaSatisGetir(DateTime tarihbas, DateTime tarihbit, string ozelkod, string urunid, bool puanlarisatisolarakgor, string lokasyonno)
        {

            string SatisFilter = "1=1";
            System.Data.OleDb.OleDbCommand Komut = new System.Data.OleDb.OleDbCommand();
            string UrunFilter = "1=1";

            if (ozelkod != "")
            {
                UrunFilter = UrunFilter + " AND (TBL_URUNLER.OZELKOD1 = '" + TirnakKacir(ozelkod) + "')";
            }
            if (urunid != "")
            {
                UrunFilter = UrunFilter + " AND (TBL_URUNLER.URUNID IN( " + urunid + ") ) ";
            }

            // Day-level range on TRANSACTION_DATE.
            SatisFilter = SatisFilter + " AND (" + SqlTarihFormatiTruncate("TBL_TRANSACTION_LINES.TRANSACTION_DATE") + " >= " + SqlTarihFormati(tarihbas) + ") AND (" + SqlTarihFormatiTruncate("TBL_TRANSACTION_LINES.TRANSACTION_DATE") + " <= " + SqlTarihFormati(tarihbit) + ") ";
            if (lokasyonno != "")
            {
                SatisFilter = SatisFilter + " AND TBL_TRANSACTION_LINES.STORE_NO IN (" + lokasyonno + ") ";
            }
            string sCikisColName2 = "";
            // true counts points spent as revenue by not subtracting the discount.
            if (puanlarisatisolarakgor)
            {
                sCikisColName2 = "LINE_TOTAL_VALUE  - LINE_TOTAL_VAT";
            }
            else
            {

                sCikisColName2 = "LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT - LINE_TOTAL_VAT";
            }

            string Sorgu2 = "SELECT   (SELECT BARKOD FROM TBL_BARKODLAR WHERE GRID = 0 AND SIRA = 1 AND URUNID = TBL_URUNLER.URUNID) AS BARKOD, ";
            Sorgu2 = Sorgu2 + " TBL_URUNLER.URUNID,TBL_URUNLER.USTURUNID,TBL_URUNLER.USTURUNKTRL,TBL_URUNLER.KOD AS URUNKOD,TBL_URUNLER.ACIKLAMA AS URUNACIKLAMA,";
            Sorgu2 = Sorgu2 + " (SELECT BIRIMKOD FROM TBL_BIRIMLER WHERE BIRIMID = TBL_URUNLER.BIRIMID) AS BIRIM,TBL_URUNLER.BOLUMKOD,TBL_URUNLER.REYONKOD,TBL_URUNLER.TIPKOD,";
            Sorgu2 = Sorgu2 + " TBL_URUNLER.OZELKOD1,TBL_URUNLER.OZELKOD2,TBL_URUNLER.OZELKOD3,(SELECT SINIFACIKLAMA FROM TBL_SINIF_BAGLANTILARI WHERE SINIFID = TBL_URUNLER.SINIFID) AS URUNGRUBU, ";
            Sorgu2 = Sorgu2 + " (SELECT " + IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (" + sCikisColName2 + ") ELSE " + sCikisColName2 + " END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - (" + sCikisColName2 + ") ELSE " + sCikisColName2 + " END  )END),0) FROM TBL_TRANSACTION_LINES WHERE URUNID = TBL_URUNLER.URUNID AND " + SatisFilter + ") ";
            Sorgu2 = Sorgu2 + " AS CIKISTUTAR, ";
            // Return-type lines add 0 in CIKISTUTARYENI instead of a negative amount.
            Sorgu2 = Sorgu2 + " (SELECT " + IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN  0 ELSE " + sCikisColName2 + " END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 ELSE " + sCikisColName2 + " END  )END),0) FROM TBL_TRANSACTION_LINES WHERE URUNID = TBL_URUNLER.URUNID AND " + SatisFilter + ") ";
            Sorgu2 = Sorgu2 + " AS CIKISTUTARYENI, ";
            Sorgu2 = Sorgu2 + " (SELECT " + IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - AMOUNT ELSE AMOUNT END) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - AMOUNT ELSE AMOUNT END ) END),0) FROM TBL_TRANSACTION_LINES WHERE URUNID = TBL_URUNLER.URUNID AND " + SatisFilter + ") ";
            Sorgu2 = Sorgu2 + " AS CIKISMIKTAR, ";
            // Return-type lines add 0 in CIKISMIKTARYEN.
            Sorgu2 = Sorgu2 + " (SELECT " + IsNullString + "(SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 ELSE AMOUNT END) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 ELSE AMOUNT END ) END),0) FROM TBL_TRANSACTION_LINES WHERE URUNID = TBL_URUNLER.URUNID AND " + SatisFilter + ") ";
            Sorgu2 = Sorgu2 + " AS CIKISMIKTARYEN ";
            Sorgu2 = Sorgu2 + " FROM TBL_URUNLER WHERE  " + UrunFilter + "";

            Komut.CommandText = Sorgu2;



            // Passes the command text to the OleDbCommand overload.
            return OrachleOle.OrachleDataTableFill(Komut);
        }

        /// <summary>
        /// Totals one account's purchases (FISTUR 1 and 26) and returns (FISTUR 6) per OZELKOD1
        /// group in a day range, with returns negated: a purchase of 100 and a return of 30 give
        /// NetTutar 70. FiyatFarki is the negated FFTUTAR for all three codes.
        /// NetFiyatFarkiDusulmus adds FFTUTAR to TOPLAM for purchases and negates TOPLAM - FFTUTAR
        /// for returns.
        /// </summary>
        public static DataTable AlimVeIadeOzelRaporRapor(DateTime baslangic, DateTime bitis, string cariid)
        {
            DataTable dtMain = new DataTable();

            string Sorgu = "select OZELKOD1 ,";
            // Correlates on UR.OZELKOD1, so each group sums movements of every product sharing
            // that code.
            Sorgu = Sorgu + " (SELECT SUM(CASE FISTUR WHEN 6 THEN TUTAR*-1 ELSE TUTAR END )  FROM TBL_URUNHAREKETLERI  HAR WHERE ";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            Sorgu = Sorgu + " FISTUR IN (26,1,6) AND IPTAL=0 AND CARIID=" + cariid + " AND  URUNID IN (SELECT URUNID FROM TBL_URUNLER WHERE OZELKOD1=UR.OZELKOD1  ))";

            Sorgu = Sorgu + " AS NetTutar,";

            Sorgu = Sorgu + " (SELECT SUM(CASE FISTUR WHEN 6 THEN FFTUTAR*-1 ELSE FFTUTAR*-1 END )  FROM TBL_URUNHAREKETLERI HAR WHERE";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            Sorgu = Sorgu + " FISTUR IN (26,1,6) AND IPTAL=0 AND CARIID=" + cariid + " AND  URUNID IN (SELECT URUNID FROM TBL_URUNLER WHERE OZELKOD1=UR.OZELKOD1  ))";
            Sorgu = Sorgu + " AS FiyatFarki,";

            Sorgu = Sorgu + " (SELECT SUM(CASE FISTUR WHEN 6 THEN TOPLAM*-1 ELSE TOPLAM END )  FROM TBL_URUNHAREKETLERI  HAR WHERE";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            Sorgu = Sorgu + " FISTUR IN (26,1,6) AND IPTAL=0 AND CARIID=" + cariid + " AND  URUNID IN (SELECT URUNID FROM TBL_URUNLER WHERE OZELKOD1=UR.OZELKOD1  ))";
            Sorgu = Sorgu + " AS BrutTutar,";


            // For a purchase with TOPLAM 100 and FFTUTAR 5 this adds 105; for a return with the
            // same values it adds -95.
            Sorgu = Sorgu + " (SELECT SUM(CASE FISTUR WHEN 6 THEN (TOPLAM-FFTUTAR)*-1 ELSE TOPLAM+FFTUTAR END )  FROM TBL_URUNHAREKETLERI HAR WHERE";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.FISTARIH") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            Sorgu = Sorgu + " FISTUR IN (26,1,6) AND IPTAL=0 AND CARIID=" + cariid + " AND  URUNID IN (SELECT URUNID FROM TBL_URUNLER WHERE OZELKOD1=UR.OZELKOD1  ))";
            Sorgu = Sorgu + " AS NetFiyatFarkiDusulmus";


            Sorgu = Sorgu + " from TBL_URUNLER  UR";
            // The group list comes from products this account ever moved with these codes, with no
            // date range. A group with no movement in the range shows NULL sums, because no NVL is
            // applied.
            Sorgu = Sorgu + " WHERE URUNID IN (SELECT URUNID FROM TBL_URUNHAREKETLERI WHERE CARIID=" + cariid + " and FISTUR IN (26,1,6)  )";
            Sorgu = Sorgu + " GROUP BY OZELKOD1";

            Sorgu = Sorgu + " ORDER BY OZELKOD1";
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);

            return dtMain;
        }

        /// <summary>
        /// Returns point-of-sale totals per OZELKOD1 group for one store in a day range, excluding
        /// transaction types 10 and 30, with the usual return signs. NetTutar removes discount and
        /// VAT, NetTutarPuanli only VAT, GenelTutar only discount, and GenelTutarPuanli neither.
        /// PuanToplami is the signed discount and Miktar the signed AMOUNT. Value 118, discount 18
        /// and VAT 15 give 85, 103, 100, 118 and 18.
        /// </summary>
        public static DataTable SatisPerakendeOzelRaporRapor(DateTime baslangic, DateTime bitis, string lokasyonno)
        {
            DataTable dtMain = new DataTable();

            string Sorgu = "select OZELKOD1 ,";
            Sorgu = Sorgu + " (SELECT ROUND( NVL (SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT-LINE_TOTAL_VAT) ELSE LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT-LINE_TOTAL_VAT END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - (LINE_TOTAL_VALUE -  LINE_TOTL_DISCOUNT-LINE_TOTAL_VAT) ELSE LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT -LINE_TOTAL_VAT END  )END),0), 8)" +
                "  FROM TBL_TRANSACTION_LINES  HAR WHERE ";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            // lokasyonno is compared with '=', so it must be a single store number.
            Sorgu = Sorgu + "  TRANSACTION_TYPE NOT IN (10,30)   and    STORE_NO=" + lokasyonno + " AND  URUNID IN (SELECT URUNID FROM TBL_URUNLER WHERE OZELKOD1=UR.OZELKOD1  ))";

            Sorgu = Sorgu + " AS NetTutar, ";

            Sorgu = Sorgu + " (SELECT   ROUND( NVL (SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (LINE_TOTAL_VALUE -LINE_TOTAL_VAT) ELSE LINE_TOTAL_VALUE-LINE_TOTAL_VAT  END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 -  (LINE_TOTAL_VALUE-LINE_TOTAL_VAT ) ELSE LINE_TOTAL_VALUE-LINE_TOTAL_VAT  END  )END),0), 8)" +
                "  FROM TBL_TRANSACTION_LINES  HAR WHERE ";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            Sorgu = Sorgu + "  TRANSACTION_TYPE NOT IN (10,30)   and    STORE_NO=" + lokasyonno + " AND  URUNID IN (SELECT URUNID FROM TBL_URUNLER WHERE OZELKOD1=UR.OZELKOD1  ))";

            Sorgu = Sorgu + " AS NetTutarPuanli, ";

            Sorgu = Sorgu + " (SELECT   ROUND( NVL (SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT) ELSE LINE_TOTAL_VALUE -  LINE_TOTL_DISCOUNT END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - (LINE_TOTAL_VALUE -  LINE_TOTL_DISCOUNT) ELSE LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT  END  )END),0), 8)" +
                "   FROM TBL_TRANSACTION_LINES  HAR WHERE " +
                "";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            Sorgu = Sorgu + "  TRANSACTION_TYPE NOT IN (10,30)   and    STORE_NO=" + lokasyonno + " AND  URUNID IN (SELECT URUNID FROM TBL_URUNLER WHERE OZELKOD1=UR.OZELKOD1  ))";
            Sorgu = Sorgu + " AS GenelTutar, ";

            Sorgu = Sorgu + " (SELECT  ROUND( NVL (SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (LINE_TOTAL_VALUE ) ELSE LINE_TOTAL_VALUE  END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - (LINE_TOTAL_VALUE ) ELSE LINE_TOTAL_VALUE END  )END),0), 8)" +
                "    FROM TBL_TRANSACTION_LINES  HAR WHERE " +
                "";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            Sorgu = Sorgu + "  TRANSACTION_TYPE NOT IN (10,30)   and    STORE_NO=" + lokasyonno + " AND  URUNID IN (SELECT URUNID FROM TBL_URUNLER WHERE OZELKOD1=UR.OZELKOD1  ))";
            Sorgu = Sorgu + " AS GenelTutarPuanli, ";


            Sorgu = Sorgu + " (SELECT   ROUND( NVL (SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 -(LINE_TOTL_DISCOUNT ) ELSE LINE_TOTL_DISCOUNT END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 -(LINE_TOTL_DISCOUNT ) ELSE LINE_TOTL_DISCOUNT  END  )END),0), 8)" +
                "    FROM TBL_TRANSACTION_LINES  HAR WHERE " +
                "";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            Sorgu = Sorgu + "  TRANSACTION_TYPE NOT IN (10,30)   and    STORE_NO=" + lokasyonno + " AND  URUNID IN (SELECT URUNID FROM TBL_URUNLER WHERE OZELKOD1=UR.OZELKOD1  ))";
            Sorgu = Sorgu + " AS PuanToplami, ";


            Sorgu = Sorgu + " (SELECT ROUND( NVL (SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (AMOUNT) ELSE AMOUNT  END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - (AMOUNT ) ELSE AMOUNT  END  )END),0), 8)" +
                "  FROM TBL_TRANSACTION_LINES  HAR WHERE ";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            Sorgu = Sorgu + " TRANSACTION_TYPE NOT IN (10,30)   and  STORE_NO=" + lokasyonno + " AND  URUNID IN (SELECT URUNID FROM TBL_URUNLER WHERE OZELKOD1=UR.OZELKOD1  ))";
            Sorgu = Sorgu + " AS Miktar ";

            Sorgu = Sorgu + " from TBL_URUNLER  UR";
            // Groups come from products sold in the range at any store, so a group with no sales
            // at this store still appears, with 0 values thanks to NVL.
            Sorgu = Sorgu + " WHERE URUNID IN (SELECT URUNID FROM TBL_TRANSACTION_LINES WHERE  TRANSACTION_TYPE NOT IN (10,30)  ";
            Sorgu = Sorgu + " AND   (" + SqlTarihFormatiTruncate("TRANSACTION_DATE") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("TRANSACTION_DATE") + " <= " + SqlTarihFormati(bitis) + ")  ";

            Sorgu = Sorgu + ") GROUP BY OZELKOD1";
            Sorgu = Sorgu + " ORDER BY OZELKOD1";

            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);
            return dtMain;
        }

        /// <summary>
        /// Store-level total of the NetTutar formula: value minus discount minus VAT, signed for
        /// returns, over a day range. An aggregate without GROUP BY always returns one row, and NVL
        /// makes it 0 when nothing matches.
        /// </summary>
        public static double MagazaSatisToplamNetGetir(DateTime baslangic, DateTime bitis, string lokasyonno)
        {
            DataTable dtMain = new DataTable();

            string Sorgu = "";

            Sorgu = Sorgu + " SELECT ROUND( NVL (SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT-LINE_TOTAL_VAT) ELSE LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT-LINE_TOTAL_VAT END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - (LINE_TOTAL_VALUE -  LINE_TOTL_DISCOUNT-LINE_TOTAL_VAT) ELSE LINE_TOTAL_VALUE - LINE_TOTL_DISCOUNT -LINE_TOTAL_VAT END  )END),0), 8)" +
                "  FROM TBL_TRANSACTION_LINES  HAR WHERE ";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            Sorgu = Sorgu + "  TRANSACTION_TYPE NOT IN (10,30)   and    STORE_NO=" + lokasyonno + "  ";

            double result = 0;
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);

            if (dtMain.Rows.Count > 0)
            {
                // The value is formatted and parsed back with the same current culture, so the
                // decimal separator survives the round trip.
                result = Convert.ToDouble(dtMain.Rows[0][0].ToString());
            }
            return result;
        }
        /// <summary>
        /// Same store total with only VAT removed, so discounts paid with points count as revenue.
        /// </summary>
        public static double MagazaSatisToplamNetPuanDahilGetir(DateTime baslangic, DateTime bitis, string lokasyonno)
        {
            DataTable dtMain = new DataTable();

            string Sorgu = "";

            Sorgu = Sorgu + " SELECT   ROUND( NVL (SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (LINE_TOTAL_VALUE -LINE_TOTAL_VAT) ELSE LINE_TOTAL_VALUE-LINE_TOTAL_VAT  END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 -(LINE_TOTAL_VALUE-LINE_TOTAL_VAT ) ELSE LINE_TOTAL_VALUE-LINE_TOTAL_VAT  END  )END),0), 8)" +
                "  FROM TBL_TRANSACTION_LINES  HAR WHERE ";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            Sorgu = Sorgu + "  TRANSACTION_TYPE NOT IN (10,30)   and    STORE_NO=" + lokasyonno + "  ";

            double result = 0;
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);

            if (dtMain.Rows.Count > 0)
            {
                result = Convert.ToDouble(dtMain.Rows[0][0].ToString());
            }
            return result;
        }
        /// <summary>
        /// Same store total with neither discount nor VAT removed.
        /// </summary>
        public static double MagazaSatisToplamGenelPuanDahilGetir(DateTime baslangic, DateTime bitis, string lokasyonno)
        {
            DataTable dtMain = new DataTable();

            string Sorgu = "";

            Sorgu = Sorgu + " SELECT    ROUND( NVL (SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (LINE_TOTAL_VALUE ) ELSE LINE_TOTAL_VALUE  END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 -(LINE_TOTAL_VALUE ) ELSE LINE_TOTAL_VALUE   END  )END),0), 8)" +
                "  FROM TBL_TRANSACTION_LINES  HAR WHERE ";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            Sorgu = Sorgu + "  TRANSACTION_TYPE NOT IN (10,30)   and    STORE_NO=" + lokasyonno + "  ";

            double result = 0;
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);

            if (dtMain.Rows.Count > 0)
            {
                result = Convert.ToDouble(dtMain.Rows[0][0].ToString());
            }
            return result;
        }
        /// <summary>
        /// Signed sum of LINE_TOTL_DISCOUNT for the store and range.
        /// </summary>
        public static double MagazaSatisToplamPuan(DateTime baslangic, DateTime bitis, string lokasyonno)
        {
            DataTable dtMain = new DataTable();

            string Sorgu = "";

            Sorgu = Sorgu + " SELECT   ROUND( NVL (SUM(CASE DOCUMENT_TYPE WHEN 2 THEN (CASE TRANSACTION_TYPE WHEN 0 THEN 0 - (LINE_TOTL_DISCOUNT ) ELSE LINE_TOTL_DISCOUNT END ) ELSE (CASE TRANSACTION_TYPE WHEN 1 THEN 0 - (LINE_TOTL_DISCOUNT ) ELSE LINE_TOTL_DISCOUNT  END  )END),0), 8)" +
                "  FROM TBL_TRANSACTION_LINES  HAR WHERE ";
            Sorgu = Sorgu + "    (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " >= " + SqlTarihFormati(baslangic) + ") AND (" + SqlTarihFormatiTruncate("HAR.TRANSACTION_DATE") + " <= " + SqlTarihFormati(bitis) + ")  AND";
            Sorgu = Sorgu + "  TRANSACTION_TYPE NOT IN (10,30)   and    STORE_NO=" + lokasyonno + "  ";
            double result = 0;
            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);

            if (dtMain.Rows.Count > 0)
            {
                result = Convert.ToDouble(dtMain.Rows[0][0].ToString());
            }
            return result;
        }
        /// <summary>
        /// Counts staff records at the location that have no CIKISTARIH, returning the number of
        /// rows as a double.
        /// </summary>
        public static double MagazaAktifElemanSayisiGetir(string lokasyonno)
        {
            DataTable dtMain = new DataTable();
            string Sorgu = "";

            Sorgu = Sorgu + " SELECT AD,SOYAD FROM TBL_SICILKART  ";
            Sorgu = Sorgu + " WHERE  CIKISTARIH IS NULL AND   LOKASYONNO=" + lokasyonno + "  ";

            dtMain = OrachleOle.OrachleDataTableFill(Sorgu);

            return dtMain.Rows.Count;
        }

    }
}
