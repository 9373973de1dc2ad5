/*
 * Holds one index term: its text, a frequency count, a set of page numbers kept as Hashtable keys,
 * and stop-word and phrase flags. Entries are copied with FromInvertedEntry and their page sets
 * are combined with MergePageList. The page set can be written out in hash order or sorted.
 * NULLENTRY is a shared empty entry that callers put into list slots they have emptied.
 */
using System;
using System.Collections;
using System.Text;


namespace Riptide.Common
{
    public class InvertedEntry
    {
        /// <summary>
        /// Builds an independent copy. The new entry gets its own page table, filled by
        /// MergePageList, so later page merges on the copy leave other's table unchanged.
        /// </summary>
        public static InvertedEntry FromInvertedEntry(InvertedEntry other)
        {
            InvertedEntry newEntry = new InvertedEntry();

            newEntry.IsPhrase   = other.IsPhrase;
            newEntry.Frequency  = other.Frequency;
            newEntry.IsStopWord = other.IsStopWord;
            newEntry.MergePageList(other.PageList);
            newEntry.Word = other.Word;

            return newEntry;
        }

        string _word = null;
        int _frequency = 0;

        /// <summary>
        /// Used as a set: the keys are page numbers and every value is 1, so adding the same page
        /// twice keeps a single key.
        /// </summary>
        Hashtable _pageList = new Hashtable();
        bool _isstopword = false;
        bool isphrase    = false;       // refers to grouped words only
        public InvertedEntry()
        {
        }

        public InvertedEntry(string word, int frequency, int pagenum)
        {
            _word = word;
            _frequency = frequency;
            AddPage(pagenum);
        }
        public InvertedEntry(string word, int frequency, int pagenum, bool isstopword)
        {
            _word = word;
            _frequency = frequency;
            _isstopword = isstopword;
            AddPage(pagenum);
        }

        public void AddPage(int pagenum)
        {
            _pageList[pagenum] = 1;
        }
        public string Word
        {
            get { return _word; }
            set { _word = value; }
        }
        public int Frequency
        {
            get { return _frequency; }
            set { _frequency = value; }
        }
        public Hashtable PageList
        {
            get { return _pageList; }
            set { _pageList = value; }
        }
        public bool IsStopWord
        {
            get { return _isstopword; }
            set { _isstopword = value; }
        }

        /// <summary>
        /// Pages come out in the Hashtable's own enumeration order, each followed by a space, so
        /// the string ends with a space.
        /// </summary>
        public string GetPageListString()
        {
            StringBuilder sb = new StringBuilder();

            foreach (int i in _pageList.Keys)
            {
                sb.Append(i).Append(" ");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Copies the keys into an array, sorts them and joins them with commas. Pages {12, 3, 5}
        /// give "3, 5, 12", and an empty set gives an empty string.
        /// </summary>
        public string GetSortedPageListString()
        {
            int[] pagenums = new int[_pageList.Keys.Count];

            int index = 0;
            foreach (int i in _pageList.Keys)
            {
                pagenums[index] = i;
                index++;
            }
            Array.Sort(pagenums);

            StringBuilder sb = new StringBuilder();
            int j;
            for (j = 0; j < pagenums.Length;j++)
            {
                if (j != 0)
                {
                    sb.Append(", ");
                }
                sb.Append(pagenums[j]);
            }
            return sb.ToString();
        }
        public void MergePageList(Hashtable otherPageList)
        {
            foreach (int v in otherPageList.Keys)
            {
                PageList[v] = 1;
            }
        }
        public bool IsPhrase
        {
            get { return isphrase; }
            set { isphrase = value; }
        }

        /// <summary>
        /// Has Word "", frequency 0 and page -1. It is one shared object, so every slot set to it
        /// refers to the same instance.
        /// </summary>
        public static InvertedEntry NULLENTRY = new InvertedEntry("", 0, -1);
    }
}
