using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Kutuphanem.Matematiksel
{
    /// <summary>
    /// Represents a configuration of input values taken "n at a time"
    /// </summary>
    /// <typeparam name="T">enumeratable type, all items of which are to be
    /// combined.</typeparam>
    public class Combination<T> : IEnumerable, IEnumerator
    {
        /// <summary>
        /// The items are kept by reference, so changes to the caller's array show up in later
        /// combinations.
        /// </summary>
        private T[] items;
        private int atATime;
        private long count;
        private int current = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="list">set of items</param>
        /// <param name="n">number taken at a time</param>
        public Combination(T[] list, int n)
        {
            items = list;
            atATime = n;
            // This is worked out once up front, so an n larger than the list gives a count of
            // zero, and Choose throws for a negative n.
            count = Choose(items.Length, atATime);
        }

        /// <summary>
        /// Retrieves a specific combination through its index.
        ///
        /// Lexicographic Mapping
        /// from {0, 1, ..., "bin"(|alphabet|, arraySize) - 1}
        /// to the subsets of alphabet with arraySize elements
        /// </summary>
        public T[] GetCombination(long n)
        {
            if (n >= count)
            {
                throw new ArgumentOutOfRangeException(string.Format("Requested combination ({0}) exceeds number of combinations ({1})", n, count));
            }
            long index = n;
            T[] c = new T[atATime];
            int[] r = new int[atATime]; // remainders

            int n1 = items.Length;
            int r1 = atATime;
            // This is the reverse rank, because the combinadic built below counts from the end of
            // the list. For example, 5 items taken 3 at a time gives 10 combinations, so index 0
            // becomes rValue 9.
            long rValue = Choose(n1, r1) - 1 - index;

            for (int j = 0; j < atATime; j++)
            {
                // Each pick is strictly below the one before, so the indices in r come out in
                // descending order and no item is repeated.
                r[j] = LargestV(n1, r1, rValue);
                rValue = rValue - Choose(r[j], r1);
                n1 = r[j];
                r1--;
            }
            for (int j = 0; j < atATime; j++)
            {
                // The indices are mirrored back onto the list, so index 0 gives the first atATime
                // items in their original order.
                c[j] = items[items.Length - 1 - r[j]];
            }

            return c;
        }

        public T[] this[int n]
        {
            get
            {
                return GetCombination(n);
            }
        }
        /// <summary>
        /// Returns the largest integer value v below a for which the
        /// binomial coefficient (v choose b) is not greater than x
        /// </summary>
        private int LargestV(int a, int b, long x)
        {
            int v;
            v = a - 1;
            // The loop stops at v = b - 1 at the latest, because Choose(v, b) is zero whenever v <
            // b.
            while (Choose(v, b) > x)
            {
                --v;
            }
            return v;
        }

        /// <summary>
        /// Returns the nr. of combinations of n choose k
        /// </summary>
        /// <param name="n">the total number of items</param>
        /// <param name="k">the number to be taken at a time</param>
        /// <returns>nr. of combinations</returns>
        private long Choose(int n, int k)
        {
            long total = 0;
            if (n < 0 || k < 0)
            {
                throw new ArgumentOutOfRangeException("Invalid negative parameter in Choose()");
            }
            if (n < k)
            {
                total = 0;
            }
            else if (n == k || k == 0)
            {
                total = 1;
            }
            else
            {
                long delta, iMax;

                // The loop runs over the smaller of k and n-k to keep the number of steps and the
                // intermediate products small.
                if (k < n - k)
                {
                    delta = n - k;
                    iMax = k;
                }
                else
                {
                    delta = k;
                    iMax = n - k;
                }

                total = delta + 1;
                for (long i = 2; i <= iMax; ++i)
                {
                    // The product is exactly divisible at every step, because total holds
                    // C(delta+i-1, i-1) times (delta+i). The checked block throws
                    // OverflowException rather than wrapping.
                    total = checked(total * (delta + i)) / i;
                }
            }

            return total;
        }

        #region IEnumerable members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Each foreach gets its own enumerator over the same items, starting before the first
            // combination, so loops over one instance, one after another or nested, see them all.
            return new Combination<T>(items, atATime);
        }
        #endregion
        #region IEnumerator members

        object IEnumerator.Current
        {
            get
            {
                return GetCombination(current);
            }
        }

        bool IEnumerator.MoveNext()
        {
            current++;
            // The counter keeps growing after it passes count, and Current then throws.
            return (current < count);
        }

        void IEnumerator.Reset()
        {
            current = -1;
        }

        #endregion
    }
}
