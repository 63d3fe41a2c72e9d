/*
 * Models an inclusive minimum–maximum pair and, for integers, expands it into the full list of
 * values. Range<T> compares its bounds through IComparable<T>. IntRange adds static helpers that
 * turn text such as "1-3;5" into [1, 2, 3, 5]: Interpret splits on comma or semicolon, expands
 * each "a-b" part with GenerateList and parses every other part as a single number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace AlneZo.Ranges
{
    public class Range<T> where T : IComparable<T>
    {
        public Range() { }

        public Range(T min, T max)
        {
            Minimum = min;
            Maximum = max;
        }

        public T Minimum { get; set; }
        public T Maximum { get; set; }

        #region Public methods
        public override string ToString()
        {
            return string.Format("[{0} - {1}]", Minimum, Maximum);
        }

        /// <summary>
        /// Equal bounds count as valid, so [4 - 4] holds exactly one value.
        /// </summary>
        public bool IsValid()
        {
            return Minimum.CompareTo(Maximum) <= 0;
        }

        public bool ContainsValue(T value)
        {
            // Both ends are inclusive: [1 - 3] contains 1 and 3.
            return (Minimum.CompareTo(value) <= 0) && (value.CompareTo(Maximum) <= 0);
        }

        public bool IsInsideRange(Range<T> range)
        {
            return range.ContainsRange(this);
        }

        public bool ContainsRange(Range<T> range)
        {
            // Returns false if either range has Minimum above Maximum, even when its bounds would
            // otherwise fall inside.
            return IsValid() && range.IsValid() && ContainsValue(range.Minimum) && ContainsValue(range.Maximum);
        }
        #endregion
    }

    public class IntRange : Range<int>
    {
        static readonly char[] Separators = new char[] { ',', ';' };
        private List<Int32> lstRange = new List<Int32>();

        #region Kontruktor
        public IntRange(int minimum, int maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
            // The list is built once here; setting Minimum or Maximum later leaves Items and
            // ItemCount unchanged.
            lstRange = GenerateList(minimum, maximum);
        }
        #endregion

        #region Interfaces
        public int ItemCount
        {
            get => lstRange.Count;
        }

        public List<Int32> Items
        {
            get
            {
                return lstRange;
            }
        }


        public IEnumerator<int> GetEnumerator()
        {
            foreach (var i in lstRange)
                yield return i;
        }
        #endregion

        #region Class methods
        public static List<int> GenerateList(int from, int to)
        {
            // Count is to - from + 1, so (2, 4) gives [2, 3, 4]. A to equal to from - 1 gives an
            // empty list, and any lower to throws ArgumentOutOfRangeException.
            return Enumerable.Range(from, to - from + 1).ToList();
        }
        public  static List<int> Interpret(string input)
        {
            var ret = new List<int>();

            var sequences = input.Split(Separators);

            // I'll use a regex to match ranges...
            var match = new Regex(@"(?<range>(?<from>\d+)-(?<to>\d+))");

            foreach (var sequence in sequences)
            {
                // The match is not anchored, so "x2-4y" still yields 2 to 4 and the other
                // characters are ignored.
                var range = match.Match(sequence);
                if (range.Success)
                {
                    var from = Parse(range.Groups["from"].Value);
                    var to = Parse(range.Groups["to"].Value);
                    ret.AddRange(GenerateList(from, to));
                }
                else
                {
                    // Int32.TryParse allows surrounding whitespace, so " 5" works, but an empty
                    // part from ",," throws FormatException.
                    ret.Add(Parse(sequence));
                }
            }

            return ret;
        }

        private static int Parse(string value)
        {
            int parsed;
            if (!Int32.TryParse(value, out parsed))
            {
                throw new FormatException($"Failed to parse '{value}' as an integer");
            }

            return parsed;
        }
        #endregion
    }
}
