/*
 * Loads word lists from embedded string resources into Hashtables used as lookup sets, and builds
 * a few fixed character and abbreviation sets, all in the constructor. Other code reaches these
 * sets through the shared instance from GetInstance, and IsNoun reads the part-of-speech table
 * through that instance. Resource text is split on line feeds, and blank lines are skipped.
 */
using System;
using System.Collections;

namespace Riptide.Common
{
    public class ListManager
    {
        /// <summary>
        /// Created on the first GetInstance call and reused afterwards, so the lists behind
        /// GetInstance are loaded once.
        /// </summary>
        static ListManager _instance = null;

        Hashtable partofspeech = new Hashtable();
        Hashtable stopwords    = new Hashtable();
        Hashtable hifreqwords  = new Hashtable();
        Hashtable commonphrases = null;
        Hashtable abbreviations = new Hashtable();
        Hashtable firstnames = new Hashtable();
        Hashtable splitchars = new Hashtable();
        public ListManager()
        {
            LoadStopWords();
            LoadAbbreviations();
            LoadHiFreqWords();
            LoadSplitChars();
            LoadFirstNames();
            LoadCommonPhrases();
            LoadPartOfSpeech();
        }

        public static ListManager GetInstance()
        {
            if (_instance == null)
                _instance = new ListManager();
            return _instance;
        }

        public Hashtable PartOfSpech
        {
            get { return partofspeech; }
            set { partofspeech = value; }
        }

        public Hashtable StopWords
        {
            get { return stopwords; }
            set { stopwords = value; }
        }

        public Hashtable HiFreqWords
        {
            get { return hifreqwords; }
            set { hifreqwords = value; }
        }

        public Hashtable CommonPhrases
        {
            get { return commonphrases; }
            set { commonphrases = value; }
        }

        public Hashtable Abbreviations
        {
            get { return abbreviations; }
            set { abbreviations = value; }
        }

        public Hashtable FirstNames
        {
            get { return firstnames; }
            set { firstnames = value; }
        }

        public Hashtable SplitChars
        {
            get { return splitchars; }
            set { splitchars = value; }
        }

        /// <summary>
        /// Characters that AddToInvertedList strips from the start or end of a token. It looks them
        /// up as char keys, so they are stored as chars, not strings.
        /// </summary>
        private void LoadSplitChars()
        {
            splitchars = new Hashtable();
            splitchars[','] = 1;
            splitchars['.'] = 1;
            splitchars['!'] = 1;
            splitchars['?'] = 1;
            splitchars['\''] = 1;
            splitchars[':'] = 1;
            splitchars[';'] = 1;
            splitchars['('] = 1;
            splitchars[')'] = 1;
            splitchars['-'] = 1;
            splitchars['='] = 1;
            splitchars['"'] = 1;
            splitchars['\n'] = 1;
            splitchars['\r'] = 1;
            splitchars['\t'] = 1;
        }
        
        private void LoadStopWords()
        {
            stopwords = new Hashtable();
            // Splitting on line feed alone leaves any carriage return on the line; Trim removes it
            // before the word is stored.
            string[] lines = Resource1.stopwords.Split('\n');
            foreach (string l in lines)
            {

                if (!string.IsNullOrEmpty(l.Trim()))
                    stopwords[l.Trim()] = 1;
            }
            // The period and the empty string are added by hand. AddToInvertedList emits "."
            // markers, and a lone "." token reduced to "" by removing its period must also count
            // as a stop word.
            stopwords["."] = 1;
            stopwords[""] = 1;
        }

        private void LoadCommonPhrases()
        {
            commonphrases = new Hashtable();
            string[] lines = Resource1.commonphrases.Split('\n');
            foreach (string l in lines)
            {

                if (!string.IsNullOrEmpty(l.Trim()))
                    commonphrases[l.Trim()] = 1;
            }
        }

        private void LoadPartOfSpeech()
        {
            // Separator between a word and its part-of-speech tag on each resource line.
            char c = Convert.ToChar(63);
            partofspeech = new Hashtable();
            string[] lines = Resource1.pos.Split('\n');
            foreach (string l in lines)
            {

                if (string.IsNullOrEmpty(l.Trim()))
                    continue;
                // Only the first separator splits the line, and lines without one are skipped. A
                // word that appears on several lines keeps the tag from the last of them.
                int splitindex = l.IndexOf(c);
                if (splitindex < 0)
                    continue;
                string word     = l.Substring(0, splitindex);
                string partspch = l.Substring(splitindex + 1);

                partofspeech[word] = partspch;
            }
        }

        /// <summary>
        /// Looks the word up as given, without lowercasing. A word missing from the table counts as
        /// a noun; otherwise its tag must contain 'N' or 'h'.
        /// </summary>
        public static bool IsNoun(string word)
        {
            string pos = (string) ListManager.GetInstance().PartOfSpech[word];
            if (pos == null)
                return true;
            if (pos.IndexOf('N') >= 0) 
                return true;
            if (pos.IndexOf('h') >= 0) 
                return true;

            return false;
        }
        private void LoadFirstNames()
        {
            firstnames = new Hashtable();
            string[] lines = Resource1.names.Split('\n');
            foreach (string l in lines)
            {

                if (!string.IsNullOrEmpty(l.Trim()))
                    firstnames[l.Trim().ToLower()] = 1;
            }
        }
        private void LoadHiFreqWords()
        {
            hifreqwords = new Hashtable();
            string[] lines = Resource1.hifreq.Split('\n');
            foreach (string l in lines)
            {
                if (!string.IsNullOrEmpty(l.Trim()))
                    hifreqwords[l.ToLower().Trim()] = 1;
            }
            // Punctuation tokens are added by hand so that SignificantEntryList drops them along
            // with the listed words.
            hifreqwords["*"]   = 1;
            hifreqwords["-"]   = 1;
            hifreqwords[")"]   = 1;
            hifreqwords["("]   = 1;
            hifreqwords["="]   = 1;
            hifreqwords["+"]   = 1;
            hifreqwords["&"]   = 1;
            hifreqwords["->"]  = 1;
            hifreqwords[","]   = 1;
            hifreqwords["?"]   = 1;
            hifreqwords[".."]  = 1;
            hifreqwords["..."] = 1;
            hifreqwords[";"]   = 1;
            hifreqwords[":"]   = 1;
            hifreqwords[">"]   = 1;
            hifreqwords["<"]   = 1;
        }

        private void LoadAbbreviations()
        {
            abbreviations = new Hashtable();

            // Keys are lowercase and keep their trailing period, because AddToInvertedList looks
            // up the lowercased token, period included, before it decides whether to strip the
            // period.
            abbreviations["mr."] = 1;
            abbreviations["mrs."] = 1;
            abbreviations["ms."] = 1;
            abbreviations["dr."] = 1;
            abbreviations["st."] = 1;
            abbreviations["rd."] = 1;
            abbreviations["ave."] = 1;
        }
    }
}
