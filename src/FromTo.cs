/*
 * Parses a comma-separated page list into inclusive start and end pairs, then answers whether a
 * page is included, which page comes first and how many pages there are. Ranges are kept as
 * parsed, unsorted and possibly overlapping. Total sorts a copy and skips overlaps as it counts.
 */
using System.Collections.Generic;

namespace JalvoRia.VBReport
{
    /// <summary>
    /// "1-3,5,7-" のようなページ範囲です。項目はカンマで区切り、"n"、"n-m"、"n-"（n 以降）、
    /// "-m"（m まで）を指定できます。数字の前後の空白は無視し、読めない項目は何も選びません。
    /// </summary>
    internal class FromTo
    {
        private List<int[]> ranges = new List<int[]>();             // { 開始, 終了 }、終了なしは int.MaxValue

        internal FromTo(string pageInfo)
        {
            foreach (string item in (pageInfo ?? "").Split(','))
            {
                // Splitting on '-' gives one part for "n" and two for a range; an item such as
                // "1-2-3" has three parts and is rejected.
                string[] ends = item.Split('-');
                int from;
                int to;
                // A single "n" gets n as its end, giving [n, n]. An empty end becomes int.MaxValue
                // and an empty start becomes 1. For example, "3-" gives [3, MaxValue] and "-4"
                // gives [1, 4]. A blank item or a lone "-" is skipped.
                if (item.Trim().Length == 0 || item.Trim() == "-" || ends.Length > 2 || !ParsePage(ends[0], 1, out from) || !ParsePage(ends[ends.Length - 1], ends.Length == 1 ? from : int.MaxValue, out to))
                {
                    continue;
                }
                ranges.Add(new int[] { from, to });
            }
        }

        private static bool ParsePage(string s, int empty, out int page)
        {
            s = s.Trim();
            // An empty part succeeds with the caller's default. Only ASCII digits are accepted, so
            // signs and inner spaces fail, and TryParse rejects numbers too large for int.
            page = empty;
            if (s.Length == 0)
            {
                return true;
            }
            foreach (char c in s)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return int.TryParse(s, out page);
        }

        /// <summary>
        /// ページが範囲に含まれるかどうか
        /// </summary>
        internal bool Check(int page)
        {
            foreach (int[] r in ranges)
            {
                if (page >= r[0] && page <= r[1])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 範囲の最初のページ。何も選ばないときは 0
        /// </summary>
        internal int First()
        {
            int first = 0;
            foreach (int[] r in ranges)
            {
                // Reversed ranges such as "5-2" select nothing and are skipped. Max(…, 1) turns a
                // start of 0, as in "0-3", into page 1.
                if (r[0] <= r[1] && (first == 0 || r[0] < first))
                {
                    first = System.Math.Max(r[0], 1);
                }
            }
            return first;
        }

        private static int CompareFrom(int[] a, int[] b)
        {
            return a[0].CompareTo(b[0]);
        }

        /// <summary>
        /// 範囲が選ぶページ数（重なりは 1 回、上限は int.MaxValue）
        /// </summary>
        internal int Total
        {
            get
            {
                List<int[]> sorted = new List<int[]>(ranges);
                sorted.Sort(CompareFrom);
                long total = 0;
                long next = 1;                                          // まだ数えていない最初のページ
                foreach (int[] r in sorted)
                {
                    // Counting starts at the later of the range start and next, so pages below 1
                    // and pages already counted are skipped. Example: "1-5,3-8" counts 5 pages,
                    // sets next to 6, then adds 6 to 8, for a total of 8.
                    long from = System.Math.Max(r[0], next);
                    if (r[1] >= from)
                    {
                        total += r[1] - from + 1;
                        next = (long)r[1] + 1;
                    }
                }
                // Counting in long lets open-ended ranges up to int.MaxValue add up without
                // overflow before the total is clamped back to int.
                return (int)System.Math.Min(total, int.MaxValue);
            }
        }
    }
}
