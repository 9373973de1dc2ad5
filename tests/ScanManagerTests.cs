/*
 * Drives the ScanManager singleton end to end and checks the index text it writes, along with the
 * lower-level steps it exposes: token marking, merging of case variants, people lists, word lists
 * and page sets. Each test instance creates its own temporary directory and registers itself as
 * the scanner's status sink, so status callbacks land in the calls and progress lists. Helpers
 * write a document whose pages are joined by form feeds, scan it into index.txt, and normalise
 * line endings before comparing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Riptide.Common.Tests
{
    /// <summary>
    /// The jobs as a caller runs them, on documents written for the Word stand-in: a line is a
    /// paragraph, a form feed starts the next page.
    /// </summary>
    public class ScanManagerTests : ScanStatus
    {
        /// <summary>
        /// Records the order of status callbacks so a test can check which came first and which
        /// came last.
        /// </summary>
        readonly List<string> calls = new List<string>();
        readonly List<float> progress = new List<float>();
        /// <summary>
        /// A random directory keeps test runs from sharing files, and the trailing separator lets
        /// paths be built by plain concatenation.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        /// <summary>
        /// The scanner is a shared singleton, so the constructor points its status sink at the
        /// current instance before each test.
        /// </summary>
        readonly ScanManager scanner = ScanManager.GetInstance();

        public ScanManagerTests()
        {
            Directory.CreateDirectory(dir);
            scanner.SetScanStatus(this);
        }

        void ScanStatus.UpdateStatus(string status) { calls.Add("UpdateStatus"); }
        void ScanStatus.SetProgress(float percentage) { calls.Add("SetProgress"); progress.Add(percentage); }
        void ScanStatus.DoneProcessing() { calls.Add("DoneProcessing"); }

        /// <summary>
        /// Each argument becomes one page, and every call overwrites the same doc.txt in this
        /// instance's directory.
        /// </summary>
        string Document(params string[] pages)
        {
            File.WriteAllText(dir + "doc.txt", string.Join("\f", pages));
            return dir + "doc.txt";
        }

        string Scan(string document, bool isTrial = true,
                    ScanManager.OutputFormat format = ScanManager.OutputFormat.FORMAT_CSV)
        {
            // Page offset 0 here, so page numbers in the output start at 1.
            scanner.ScanWordDocument(document, dir + "index.txt", 0, isTrial, format);
            // CRLF is turned into LF to keep expected strings short, while tests that read files
            // directly still expect CRLF.
            return File.ReadAllText(dir + "index.txt").Replace("\r\n", "\n");
        }

        [Fact]
        public void CsvIndexJoinsPhrasesAndShiftsSortedPages()
        {
            // Offset 10 shifts the pages, so the first page is reported as 11 and the second as
            // 12.
            scanner.ScanWordDocument(Document("The Duke of York met Queen Victoria.", "Queen Victoria saw York."),
                                     dir + "index.csv", 10, true);
            // CSV lines are tab-separated as word, subentry and pages, and "Duke of York" becomes
            // entry York with subentry " Duke of ".
            Assert.Equal("met\t\t11\r\nQueen Victoria\t\t11, 12\r\nsaw\t\t12\r\nYork\t\t12\r\nYork\t Duke of \t11\r\n",
                         File.ReadAllText(dir + "index.csv"));
        }

        [Fact]
        public void GroupedTextHasLetterLinesAndOfSubentries()
        {
            // RTF output groups entries under a letter heading followed by a blank line, and
            // indents subentries with a tab.
            Assert.Equal("P\n\nParis, 1, 2\n\nY\n\nYork, 1\n\t Duke of \t2\n",
                         Scan(Document("Paris and York.", "The Duke of York and Paris."), true,
                              ScanManager.OutputFormat.FORMAT_RTF));
        }

        [Fact]
        public void TrialReadsNoPagePastTheLimit()
        {
            // Twenty-six pages with text only on the first and the last: the trial run leaves out
            // page 26, and the full run includes it.
            string[] pages = Enumerable.Repeat("", 26).ToArray();
            pages[0] = "Paris";
            pages[25] = "Zanzibar";
            Assert.Equal("Paris\t\t1\n", Scan(Document(pages)));
            Assert.Equal("Paris\t\t1\nZanzibar\t\t26\n", Scan(Document(pages), false));
        }

        [Fact]
        public void StatusStartsRisesAndEnds()
        {
            Scan(Document("Paris", "London", "Rome"));
            Assert.Equal("UpdateStatus", calls.First());
            Assert.Equal("DoneProcessing", calls.Last());
            Assert.Equal(0f, progress.First());
            // Pairs each value with its successor, so every progress report must be strictly
            // greater than the one before it.
            Assert.True(progress.Zip(progress.Skip(1), (a, b) => a < b).All(rising => rising));
            Assert.True(progress.Last() < 1f);
        }

        [Fact]
        public void WholeDocumentIsIndexedAsPageOne()
        {
            // The output is named after the document (doc.csv), and all its text is counted as
            // page 1 despite the form feed.
            scanner.ScanEntireWordDocument(Document("Paris", "Zanzibar"), dir, dir);
            Assert.Equal("Paris\t\t1\r\nZanzibar\t\t1\r\n", File.ReadAllText(dir + "doc.csv"));
        }

        [Fact]
        public void DebugDumpsEveryStage()
        {
            // DEBUG is a static flag, and the finally block resets it so later tests write no
            // stage dumps.
            ScanConstants.DEBUG = true;
            try
            {
                Scan(Document("Rome and the Duke of York"));
            }
            finally
            {
                ScanConstants.DEBUG = false;
            }
            foreach (string stage in new[] { "_w2", "_w3", "_w4", "_w4sort", "_w5", "_w6" })
                Assert.Single(Directory.GetFiles(dir, "*" + stage + ".txt"));
            // The stage-two dump marks stop words with * and gives placeholder entries page -1.
            Assert.Equal("Rome\t1 \r\n*and\t1 \r\n*\t-1 \r\n*\t-1 \r\nYork, Duke of \t1 \r\n*\t-1 \r\n",
                              File.ReadAllText(Directory.GetFiles(dir, "*_w2.txt")[0]));
        }

        [Fact]
        public void StopHiFreqDictionaryWordsNumbersLettersAndCommonPhrasesAreDropped()
        {
            // Only Socrates survives: common words, the number 42, the single letter x and the
            // phrase Good Morning are all removed.
            Assert.Equal("Socrates\t\t1\n", Scan(Document("Socrates said the house walked quickly, 42 x Good Morning.")));
        }

        [Fact]
        public void TokensArePeeledAndMarked()
        {
            List<InvertedEntry> list = new List<InvertedEntry>();
            scanner.AddToInvertedList(list, "Dr. Smith (the end), quickly.", 4);
            // Trailing punctuation becomes its own stop-word token, but "Dr." keeps its period.
            Assert.Equal("Dr.|Smith|*.|*the|end|*.|quickly|*.",
                         string.Join("|", list.Select(e => (e.IsStopWord ? "*" : "") + e.Word)));
            Assert.All(list, e => Assert.Equal("4", e.GetSortedPageListString()));
        }

        [Fact]
        public void MergeJoinsWordsEqualButForCaseAndKeepsTheLast()
        {
            List<InvertedEntry> sorted = new List<InvertedEntry> {
                new InvertedEntry("rome", 1, 3), new InvertedEntry("Rome", 2, 9), new InvertedEntry("York", 1, 1)
            };
            List<InvertedEntry> merged = new List<InvertedEntry>();
            scanner.MergeInvertedList(sorted, merged);
            // "rome" and "Rome" collapse into the first spelling: pages 3 and 9 are combined and
            // frequencies 1 and 2 add up to 3.
            Assert.Equal(new[] { "rome 3, 9 3", "York 1 1" },
                         merged.Select(e => e.Word + " " + e.GetSortedPageListString() + " " + e.Frequency));
            // The input entry keeps its single page, so merging does not alter the sorted list.
            Assert.Equal("3", sorted[0].GetSortedPageListString());
        }

        [Fact]
        public void PeopleListKeepsFirstNamesAndAtPairs()
        {
            List<WordCountPair> people = new List<WordCountPair>();
            scanner.BuildPeopleList(new List<WordCountPair> {
                new WordCountPair("Mary", 3), new WordCountPair("@john smith", 2),
                new WordCountPair("Table", 1), new WordCountPair("mary", 1), new WordCountPair("@table top", 1)
            }, people);
            scanner.DumpWordCountPairList(dir + "people.txt", people);
            // Table, lowercase mary and "@table top" are dropped, and the dump writes each word
            // and count separated by a tab.
            Assert.Equal("Mary\t3\n@john smith\t2\n", File.ReadAllText(dir + "people.txt"));
        }

        [Fact]
        public void WordListsLoadAndTagNouns()
        {
            Assert.True(ListManager.GetInstance().StopWords.ContainsKey("of"));
            Assert.True(ListManager.GetInstance().FirstNames.ContainsKey("mary"));
            Assert.True(ListManager.IsNoun("light"));
            Assert.True(ListManager.IsNoun("Zanzibar"));
            Assert.False(ListManager.IsNoun("quickly"));
        }

        [Fact]
        public void PageSetsCopyMergeAndSort()
        {
            InvertedEntry entry = new InvertedEntry("Rome", 1, 12);
            entry.AddPage(3);
            // The copy has its own page set, so merging into it leaves the original at 3, 12.
            InvertedEntry copy = InvertedEntry.FromInvertedEntry(entry);
            // Hashtable keys are page numbers, and 3 is already present, so it appears only once.
            copy.MergePageList(new Hashtable { { 7, 1 }, { 3, 1 } });
            Assert.Equal("3, 12", entry.GetSortedPageListString());
            Assert.Equal("3, 7, 12", copy.GetSortedPageListString());
        }
    }
}
