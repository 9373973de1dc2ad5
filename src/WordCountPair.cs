/*
 * Pairs a word with a count; BuildPeopleList reads both, and DumpWordCountPairList writes them as
 * tab-separated lines.
 */
namespace Riptide.Common
{
    public class WordCountPair
    {
        string _word;
        int _count;

        public WordCountPair(string word, int count)
        {
            _word = word;
            _count = count;
        }

        public string Word
        {
            get { return _word; }
            set { _word = value; }
        }

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }
    }
}
