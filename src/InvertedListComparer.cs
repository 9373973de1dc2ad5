/*
 * Orders entries by Word using string.CompareTo, which is a culture-sensitive comparison.
 */
using System.Collections.Generic;

namespace Riptide.Common
{
    public class InvertedListComparer : IComparer<InvertedEntry>
    {
        public int Compare(InvertedEntry x, InvertedEntry y)
        {
            return x.Word.CompareTo(y.Word);
        }
    }
}
