/*
 * Tests Combination, which picks k of the given items, each choice keeping list order and the
 * choices coming in dictionary order, through both the indexer and plain enumeration.
 */
using System;
using System.Collections;
using System.Linq;
using Kutuphanem.Matematiksel;
using Xunit;

namespace Kutuphanem.Tests
{
    public class CombinationTests
    {
        private static readonly string[] Harfler = { "a", "b", "c", "d", "e" };

        [Fact]
        public void BesteUcSiraylaIndeksleVeForeachIleGelir()
        {
            string[] beklenen = { "abc", "abd", "abe", "acd", "ace", "ade", "bcd", "bce", "bde", "cde" };

            Combination<string> indeksli = new Combination<string>(Harfler, 3);
            Assert.Equal(beklenen, Enumerable.Range(0, 10).Select(i => string.Concat(indeksli[i])));
            // C(5,3) = 10 choices, so index 10 is one past the last.
            Assert.Throws<ArgumentOutOfRangeException>(() => indeksli.GetCombination(10));

            IEnumerable sirali = indeksli;
            Assert.Equal(beklenen, sirali.Cast<string[]>().Select(c => string.Concat(c)));
            Assert.Equal(beklenen, sirali.Cast<string[]>().Select(c => string.Concat(c)));
            // An enumeration nested inside another over the same object must still give 10 × 10 =
            // 100 pairs, so each enumerator keeps its own position.
            Assert.Equal(100, sirali.Cast<string[]>().SelectMany(dis => sirali.Cast<string[]>()).Count());
        }

        [Fact]
        public void EldekindenFazlasiHicSifirTaneBirBosKombinasyonVerir()
        {
            Assert.Empty((IEnumerable)new Combination<string>(Harfler, 6));

            // C(5,0) = 1: k of zero gives one empty choice, while k above the item count gives
            // none.
            string[] bos = Assert.Single(((IEnumerable)new Combination<string>(Harfler, 0)).Cast<string[]>());
            Assert.Empty(bos);
        }
    }
}
