// Part of the ODP.NET stand-in: turns the Oracle-only SQL that OracleKutuphanem writes into
// PostgreSQL's just before it is handed on; nothing else in the text is changed.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Oracle.DataAccess.Client
{
    internal static class OracleSql
    {
        private const RegexOptions Harfsiz = RegexOptions.IgnoreCase;

        public static string Cevir(string sorgu)
        {
            Match sema = Regex.Match(sorgu, @"^\s*ALTER\s+SESSION\s+SET\s+CURRENT_SCHEMA\s*=\s*(\S+)\s*$", Harfsiz);
            if (sema.Success)
            {
                return "SET search_path TO " + sema.Groups[1].Value;
            }
            // ROWNUM <= n is always the last condition of its WHERE in these files.
            sorgu = Regex.Replace(sorgu, @"\b(?:WHERE|AND)\s+ROWNUM\s*<=\s*(\d+)", "LIMIT $1", Harfsiz);
            sorgu = Regex.Replace(sorgu, @"\bNVL\s*\(", "COALESCE(", Harfsiz);
            // PostgreSQL's to_date drops the time of day; to_timestamp keeps it, as Oracle's TO_DATE does.
            sorgu = Regex.Replace(sorgu, @"\bTO_DATE\s*\(", "TO_TIMESTAMP(", Harfsiz);
            sorgu = Regex.Replace(sorgu, @"\bTRUNC\(\s*([^(),]+?)\s*,\s*'DD'\s*\)", "date_trunc('day', $1)", Harfsiz);
            return TakmaAdVer(sorgu);
        }

        // PostgreSQL 15 asks for an alias on every subquery in FROM.
        private static string TakmaAdVer(string sorgu)
        {
            List<int> yerler = new List<int>();
            foreach (Match altsorgu in Regex.Matches(sorgu, @"\bFROM\s*\(", Harfsiz))
            {
                int kapanis = KapanisBul(sorgu, altsorgu.Index + altsorgu.Length - 1);
                Match sonraki = Regex.Match(sorgu.Substring(kapanis + 1), @"^\s*(\w*)");
                if (Regex.IsMatch(sonraki.Groups[1].Value, @"^(|WHERE|GROUP|ORDER|LIMIT|UNION|JOIN|LEFT|RIGHT|INNER|FULL|CROSS)$", Harfsiz))
                {
                    yerler.Add(kapanis + 1);
                }
            }
            yerler.Sort();
            for (int i = yerler.Count - 1; i >= 0; i--)
            {
                sorgu = sorgu.Insert(yerler[i], " ALTSORGU" + i);
            }
            return sorgu;
        }

        private static int KapanisBul(string sorgu, int acilis)
        {
            int derinlik = 0;
            bool metinde = false;
            for (int i = acilis; i < sorgu.Length; i++)
            {
                if (sorgu[i] == '\'')
                {
                    metinde = !metinde;
                }
                else if (!metinde && sorgu[i] == '(')
                {
                    derinlik++;
                }
                else if (!metinde && sorgu[i] == ')' && --derinlik == 0)
                {
                    return i;
                }
            }
            return sorgu.Length - 1;
        }
    }
}
