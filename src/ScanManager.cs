/*
 * Builds a back-of-book index from a Word document. Text is read through Word automation and split
 * into tokens tagged with page numbers. ProcessDocument then runs a fixed chain of passes, each
 * writing a new list: "of" phrase joining, capitalized-run joining, filtering, sorting, merging of
 * equal words, and scrubbing. The result is written as tab-separated lines or as a lettered text
 * layout. SetScanStatus must be called before scanning, because progress and completion are
 * reported through _status.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Office.Interop.Word;
using System.Windows.Forms;

namespace Riptide.Common {
	public partial class ScanManager {
		public enum OutputFormat {
			FORMAT_CSV = 0,
			FORMAT_RTF
		};
		private bool MSWORDIDX = false;
		private int MAXPAGES = 25;
		/// <summary>
		/// Returned by GetInstance. Constructing a ScanManager also starts a Word application
		/// through COM automation.
		/// </summary>
		private static ScanManager _instance;
		ScanStatus _status;
		// application object

		private Microsoft.Office.Interop.Word.Application wordApp;

		public static ScanManager GetInstance() {
			if(_instance == null)
				_instance = new ScanManager();
			return _instance;
		}

		public ScanManager() {
			wordApp = new Microsoft.Office.Interop.Word.Application();
		}
		public void SetScanStatus(ScanStatus status) {
			_status = status;
		}
		public void ScanWordDocument(string inputFilename, string outputFilename, int pageOffset, bool isTrial) {
			ScanWordDocument(inputFilename, outputFilename, pageOffset,
			                 isTrial, OutputFormat.FORMAT_CSV);
		}
		/// <summary>
		/// Reads the document paragraph by paragraph, each under its page plus pageOffset. A trial
		/// reads no page past MAXPAGES.
		/// </summary>
		public void ScanWordDocument(string inputFilename, string outputFilename, int pageOffset, bool isTrial,
		                             OutputFormat format) {
			_status.UpdateStatus("Scanning " + inputFilename);
			// Tick count used only to name the debug dump files.
			string docID = System.DateTime.Now.Ticks + "";
			object file = inputFilename;
			object miss = System.Reflection.Missing.Value;

			Document doc = wordApp.Documents.Open(ref file, ref miss, ref miss,
			               ref miss, ref miss, ref miss, ref miss,
			               ref miss, ref miss, ref miss, ref miss,
			               ref miss, ref miss, ref miss, ref miss, ref miss);

			List<InvertedEntry> w1 = new List<InvertedEntry>();
			int read = 0;
			foreach(Paragraph paragraph in doc.Paragraphs) {
				// Page number at the end of the paragraph's range, so a paragraph that crosses a
				// page break is filed under its later page.
				int page = (int)paragraph.Range.get_Information(WdInformation.wdActiveEndPageNumber);
				if(isTrial && page > MAXPAGES)
					break;
				// Scanning moves progress from 0 toward 0.85; ProcessDocument then reports 0.85,
				// 0.9 and 0.95.
				_status.SetProgress(0.85f * read++ / doc.Paragraphs.Count);
				AddToInvertedList(w1, paragraph.Range.Text, page + pageOffset);
			}
			doc.Close(ref miss, ref miss, ref miss);

			// Output file's directory with a trailing separator, used as the prefix for debug
			// dumps.
			string destDir = Path.GetDirectoryName(Path.GetFullPath(outputFilename)) + Path.DirectorySeparatorChar;
			List<InvertedEntry> index = ProcessDocument(w1, destDir, docID);
			if(format == OutputFormat.FORMAT_RTF)
				OutputRTFIndex(index, outputFilename);
			else
				OutputCSVIndex(index, outputFilename);
			_status.DoneProcessing();
		}


		public void SortInvertedList(List<InvertedEntry> list) {
			list.Sort(new InvertedListComparer());
		}
		public string GetIndexEntry(string w) {
			return w;
		}
		public void OutputCSVIndex(List<InvertedEntry> list, string dir, string filename) {
			OutputCSVIndex(list, dir + filename);
		}
		/// <summary>
		/// Writes one line per non-stop-word entry: head word, tab, phrase, tab, sorted pages. A
		/// Word such as "England, Bank of " splits at its first comma into "England" and " Bank of
		/// ". A comma at position 0 leaves the whole Word as the head word.
		/// </summary>
		public void OutputCSVIndex(List<InvertedEntry> list, string filename) {
			StringBuilder sb = new StringBuilder();
			int i;
			foreach(InvertedEntry entry in list) {
				if(entry.IsStopWord)
					continue;
				String word = entry.Word;
				String phrase = "";
				i = entry.Word.IndexOf(",");
				if(i > 0) {
					word = entry.Word.Substring(0, i);
					if(i + 1 < entry.Word.Length)
						phrase = entry.Word.Substring(i + 1);
				}
				sb.Append(word).Append("\t");
				sb.Append(phrase).Append("\t");
				sb.Append(entry.GetSortedPageListString());
				sb.Append("\r\n");
			}
			File.WriteAllText(filename, sb.ToString());
		}

		public void OutputRTFIndex(List<InvertedEntry> list, string dir, string filename) {
			OutputRTFIndex(list, dir + filename);
		}
		/// <summary>
		/// Writes a text layout. An uppercase letter heading starts each time the first letter
		/// changes. Each entry follows with its head word and pages, and phrase entries are
		/// indented under their head word. When consecutive entries share a head word, the later
		/// ones are written as indented lines only, so the head word appears once.
		/// </summary>
		public void OutputRTFIndex(List<InvertedEntry> list, string filename) {
			String firstLetter = "";
			String lastword = "";
			int i;
			StringBuilder outputsb = new StringBuilder();
			foreach(InvertedEntry entry in list) {
				if(entry.IsStopWord)
					continue;
				String word = entry.Word;
				String phrase = "";
				if(word.Length < 1)
					continue;
				if(!word[0].ToString().ToUpper().Equals(firstLetter.ToUpper())) {
					if(!string.IsNullOrEmpty(firstLetter))
						outputsb.AppendLine();
					firstLetter = word[0].ToString().ToUpper();
					outputsb.AppendLine(firstLetter);
					outputsb.AppendLine();
				}
				i = entry.Word.IndexOf(",");
				if(i > 0) {
					word = entry.Word.Substring(0, i);
					if(i + 1 < entry.Word.Length)
						phrase = entry.Word.Substring(i + 1);
				}
				if(word.Equals(lastword)) {
					outputsb.Append("\t").Append(phrase).Append("\t");
					outputsb.Append(entry.GetSortedPageListString());
					outputsb.Append("\r\n");
				} else {
					if(!string.IsNullOrEmpty(phrase)) {
						outputsb.Append(word.Trim()).Append("\r\n");
						outputsb.Append("\t").Append(phrase.Trim()).Append(", ");
						outputsb.Append(entry.GetSortedPageListString());
						outputsb.Append("\r\n");
					} else {
						outputsb.Append(word.Trim()).Append(", ");
						outputsb.Append(entry.GetSortedPageListString());
						outputsb.Append("\r\n");
					}
				}
				lastword = word;
			}
			File.WriteAllText(filename, outputsb.ToString());
		}

		/// <summary>
		/// Debug dump: stop words get a leading '*', and pages are listed unsorted.
		/// </summary>
		public void DumpInvertedList(string filename, List<InvertedEntry> list) {
			StringBuilder sb = new StringBuilder();
			foreach(InvertedEntry entry in list) {
				sb.Append(entry.IsStopWord ? "*" : "");
				sb.Append(entry.Word);
				sb.Append("\t");
				sb.Append(entry.GetPageListString());
				sb.Append("\r\n");
			}
			File.WriteAllText(filename, sb.ToString());
		}

		/**
		* Parameter textData is text data taken from an aspect of a document. It must
		* be split up into words and added to the inverted list. For example, it may be
		* taken from filenames or document properties
		*/
		public void AddToInvertedList(List<InvertedEntry> list, string textData, int pageNumber) {
			// Line breaks become a standalone "." token, which later yields sentence-break markers
			// between the words around the break.
			textData = textData.Replace(
			"\r\n", " . ").Replace(
			"\n", " . ");
			string[] words = textData.Split(ScanConstants.BASICDELIMITERS);

			foreach(string s in words) {
				if(!string.IsNullOrEmpty(s)) {
					string lowerword = s.ToLower();
					string currentWord = s;
					bool isEllipsis = false;
					// A trailing period is removed unless the lowercased token is a listed
					// abbreviation. "world." becomes "world" followed by a "." marker, while "Mr."
					// stays whole. A lone "." becomes an empty word plus a marker.
					if(s.EndsWith(".")) {
						if(!ListManager.GetInstance().Abbreviations.ContainsKey(lowerword)) {
							currentWord = s.Substring(0, s.Length - 1);
							isEllipsis = true;
						}
					} else {
						if(s.Length > 1) {
							bool hasSplitChar = false;
							// Strips split characters from both ends until neither end has one,
							// never going below one character. Each character stripped from the
							// front adds a "." marker at once. Stripping from the end only sets
							// isEllipsis, so one marker follows the word. For example, "(Hello),"
							// gives a marker, "Hello", then a marker.
							do {
								char firstLetter = currentWord[0];
								char lastLetter = currentWord[currentWord.Length - 1];
								hasSplitChar = false;
								if(currentWord.Length > 1 &&
								   ListManager.GetInstance().SplitChars.ContainsKey(firstLetter)) {
									list.Add(new InvertedEntry(".", 1, pageNumber, true));
									currentWord = currentWord.Substring(1);
									hasSplitChar = true;
								}

								if(currentWord.Length > 1 &&
								   ListManager.GetInstance().SplitChars.ContainsKey(lastLetter)) {
									currentWord = currentWord.Substring(0, currentWord.Length - 1);
									isEllipsis = true;
									hasSplitChar = true;
								}
							} while(hasSplitChar);
						}
					}

					// Stop-word status is decided on the lowercased word. Every entry starts with
					// frequency 1 and a single page.
					if(ListManager.GetInstance().StopWords.ContainsKey(currentWord.ToLower())) {
						list.Add(new InvertedEntry(currentWord, 1, pageNumber,
						                           true));
					} else {
						list.Add(new InvertedEntry(currentWord, 1, pageNumber,
						                           false));
					}
					if(isEllipsis) {
						list.Add(new InvertedEntry(".", 1, pageNumber,
						                           true));
					}
				}
			}
		}

		/// <summary>
		/// Reads the whole document at once by selecting all text and copying it through the
		/// clipboard, so every token is filed under page 1. The document is closed in finally even
		/// if the copy throws.
		/// </summary>
		public void ScanEntireWordDocument(string filename, string srcDir, string destDir) {
			string docID = System.DateTime.Now.Ticks + "";
			object file = filename;
			object miss = System.Reflection.Missing.Value;

			Document newDoc = wordApp.Documents.Open(ref file, ref miss, ref miss,
			                  ref miss, ref miss, ref miss, ref miss,
			                  ref miss, ref miss, ref miss, ref miss,
			                  ref miss, ref miss, ref miss, ref miss, ref miss);

			string docText;
			try {
				newDoc.ActiveWindow.Selection.WholeStory();
				newDoc.ActiveWindow.Selection.Copy();

				IDataObject idata = Clipboard.GetDataObject();
				docText = idata.GetData(DataFormats.Text).ToString();
			} finally {
				newDoc.Close(ref miss, ref miss, ref miss);
			}

			List<InvertedEntry> w1 = new List<InvertedEntry>();
			AddToInvertedList(w1, docText, 1);
			List<InvertedEntry> index = ProcessDocument(w1, destDir, docID);
			OutputCSVIndex(index, destDir, Path.GetFileNameWithoutExtension(filename) + ".csv");
			_status.DoneProcessing();
		}

		/// <summary>
		/// Runs the passes in order, each into a new list. w2 and w3 are pre-filled with empty
		/// entries because PhraseScan_OF and ProperNameScan assign by index. Slots that
		/// ProperNameScan leaves unset keep a null Word, and SignificantEntryList drops them.
		/// Sorting must come before MergeInvertedList, which only merges neighbouring entries.
		/// </summary>
		private List<InvertedEntry> ProcessDocument(List<InvertedEntry> w1, string destDir, string docID) {
			List<InvertedEntry> w2 = new List<InvertedEntry>(w1.Count);
			for(int i = 0; i < w1.Count; i++)
				w2.Add(new InvertedEntry());
			PhraseScan_OF(w1, w2);
			_status.SetProgress(0.85f);
			foreach(InvertedEntry entry in w2) {
				if(entry != null && entry.Word != null) {
					if(ListManager.GetInstance().StopWords.ContainsKey(entry.Word.ToLower())) {
						entry.IsStopWord = true;
					}
				}
			}
			if(ScanConstants.DEBUG)
				DumpInvertedList(destDir + docID + "_w2.txt", w2);
			// scan for contiguous sequences of uppercase words (proper nouns)
			List<InvertedEntry> w3 = new List<InvertedEntry>(w2.Count);
			for(int i = 0; i < w2.Count; i++)
				w3.Add(new InvertedEntry());
			ProperNameScan(w2, w3);
			_status.SetProgress(0.9f);
			if(ScanConstants.DEBUG)
				DumpInvertedList(destDir + docID + "_w3.txt", w3);

			// first pass - add significant items
			List<InvertedEntry> w4 = new List<InvertedEntry>();
			SignificantEntryList(w3, w4);

			_status.SetProgress(0.95f);
			if(ScanConstants.DEBUG)
				DumpInvertedList(destDir + docID + "_w4.txt", w4);

			SortInvertedList(w4);
			if(ScanConstants.DEBUG)
				DumpInvertedList(destDir + docID + "_w4sort.txt", w4);

			// second pass, merge items from step One
			List<InvertedEntry> w5 = new List<InvertedEntry>();
			MergeInvertedList(w4, w5);
			if(ScanConstants.DEBUG)
				DumpInvertedList(destDir + docID + "_w5.txt", w5);

			// third pass, chop off irrelevant items
			List<InvertedEntry> w6 = new List<InvertedEntry>();
			ScrubInvertedList(w5, w6);
			if(ScanConstants.DEBUG)
				DumpInvertedList(destDir + docID + "_w6.txt", w6);

			// clean up memory
			w2.Clear();
			w2 = null;
			w3.Clear();
			w3 = null;
			w4.Clear();
			w4 = null;
			w5.Clear();
			w5 = null;

			return w6;
		}

		/// <summary>
		/// Keeps an entry only if it meets all of these: it starts with a letter; it is not a
		/// listed common phrase; it is a phrase or passes IsNoun; it does not parse as an integer;
		/// its lowercase form is not in the part-of-speech table. A one-character word also needs a
		/// character at or after 'z' and a frequency of at least 2. Word[0] relies on a non-empty
		/// Word, which merged entries have.
		/// </summary>
		public void ScrubInvertedList(List<InvertedEntry> inputList,
		                              List<InvertedEntry> outputList) {
			Hashtable commonphrases = ListManager.GetInstance().CommonPhrases;
			foreach(InvertedEntry entry in inputList) {
				if(!Char.IsLetter(entry.Word[0])) {
					continue;
				}
				if(commonphrases.ContainsKey(entry.Word.ToLower())) {
					continue;
				}
				if(!entry.IsPhrase && !ListManager.IsNoun(entry.Word)) {
					continue;
				}
				int newnum = 0;
				if(int.TryParse(entry.Word, out newnum)) {
					continue;
				}
				if(entry.Word.Length == 1 && entry.Word[0] < 'z') {
					continue;
				}
				if(entry.Word.Length == 1 && entry.Frequency < 2) {
					continue;
				}
				if(ListManager.GetInstance().PartOfSpech.ContainsKey(entry.Word.ToLower())) {
					continue;
				}

				outputList.Add(entry);
			}
		}
		/// <summary>
		/// Expects a sorted list. Consecutive entries that are equal ignoring case collapse into a
		/// copy of the first, with pages unioned and frequencies summed. For example, "Paris" on
		/// page 3 followed by "paris" on page 5 gives one "Paris" entry with pages 3 and 5 and
		/// frequency 2. NULLENTRY only seeds prev and is never added, because its Word is empty.
		/// </summary>
		public void MergeInvertedList(List<InvertedEntry> inputList,
		                              List<InvertedEntry> outputList) {
			InvertedEntry prev = InvertedEntry.NULLENTRY;
			foreach(InvertedEntry entry in inputList) {
				if(!entry.Word.ToLower().Equals(prev.Word.ToLower())) {
					if(!String.IsNullOrEmpty(prev.Word))
						outputList.Add(prev);
					prev = InvertedEntry.FromInvertedEntry(entry);
				} else {
					prev.MergePageList(entry.PageList);
					prev.Frequency = prev.Frequency + entry.Frequency;
				}
			}
			if(!String.IsNullOrEmpty(prev.Word))
				outputList.Add(prev);
		}

		/// <summary>
		/// Drops null entries, null or blank words, stop words, and words whose lowercase form is
		/// in the high-frequency list. The rest pass through as the same objects.
		/// </summary>
		public void SignificantEntryList(List<InvertedEntry> inputList, List<InvertedEntry> output) {
			foreach(InvertedEntry ie in inputList) {
				if(ie == null) {
					continue;
				}
				if(ie.Word == null) {
					continue;
				}
				if(ie.IsStopWord) {
					continue;
				}
				if(string.IsNullOrEmpty(ie.Word.Trim())) {
					continue;
				}
				if(ListManager.GetInstance().HiFreqWords.ContainsKey(ie.Word.ToLower())) {
					continue;
				}

				output.Add(ie);
			}
		}

		/// <summary>
		/// Adds a copy of each pair whose first name is listed. For a word starting with '@', the
		/// first name is the first space-separated token after the '@'. Otherwise it is the whole
		/// word, checked only if that word starts with an uppercase letter.
		/// </summary>
		public void BuildPeopleList(List<WordCountPair> inputList, List<WordCountPair> people) {
			foreach(WordCountPair pair in inputList) {
				if(pair.Word.Length < 1) {
					continue;
				}
				if(pair.Word.StartsWith("@")) {
					string[] tokens = pair.Word.Substring(1).Split(' ');
					string firstname = tokens[0].ToLower();
					if(ListManager.GetInstance().FirstNames.ContainsKey(firstname)) {
						people.Add(new WordCountPair(pair.Word, pair.Count));
					}
				} else if(Char.IsUpper(pair.Word[0])) {
					string firstname = pair.Word.ToLower();
					if(ListManager.GetInstance().FirstNames.ContainsKey(firstname)) {
						people.Add(new WordCountPair(pair.Word, pair.Count));
					}
				}
			}
		}
		/// <summary>
		/// Removes a trailing "'s" from words longer than three characters, then a trailing ".*"
		/// from words still longer than four. "John's" becomes "John".
		/// </summary>
		private string TrimWord(string w) {
			w = w.Trim();
			if(w.Length > 3 && w.EndsWith("'s")) {
				w = w.Substring(0, w.Length - 2);
			}
			if(w.Length > 4 && w.EndsWith(".*")) {
				w = w.Substring(0, w.Length - 2);
			}
			return w;
		}
		/// <summary>
		/// True for chapter:verse forms such as "3:16" or "(3:16)", where both sides of the colon
		/// parse as integers. For "(3:16)" the colon is at index 2, the left part is "3", and the
		/// right part is "16" once the closing parenthesis is dropped. Any exception from Substring
		/// gives false.
		/// </summary>
		private bool IsBibleVerseNumber(string w) {
			int i;
			try {
				i = w.IndexOf(':');
				if(i < 0)
					return false;
				if(i > w.Length - 2)
					return false;

				int n1, n2;
				int startindex = 0;
				int parseEnd = i + 1;
				int parseLength = w.Length - parseEnd;
				if(w.StartsWith("("))
					startindex = 1;
				if(w.EndsWith(")"))
					parseLength--;
				if(int.TryParse(w.Substring(startindex, i - startindex), out n1) &&
				   int.TryParse(w.Substring(parseEnd, parseLength), out n2))
					return true;

			} catch(Exception) {
				return false;
			}
			return false;
		}
		/// <summary>
		/// Joins runs of capitalized words into one phrase entry. A word starting with A to Z that
		/// is not a stop word and does not start with '!' absorbs each following word of that kind.
		/// Absorbed slots in w2 are overwritten with NULLENTRY, and the joined entry is stored at
		/// the index of the run's last word. For example, "New York City" at 0 to 2 gives w3[2] =
		/// "New York City" with IsPhrase set. A run only starts when at least two entries follow
		/// the first word.
		/// </summary>
		private void ProperNameScan(List<InvertedEntry> w2, List<InvertedEntry> w3) {
			for(int i = 0; i < w2.Count; i++) {
				InvertedEntry entry = InvertedEntry.FromInvertedEntry(w2[i]);
				string word = w2[i].Word;
				bool isphrase = false;
				if(!string.IsNullOrEmpty(word)) {
					StringBuilder sb = new StringBuilder();
					sb.Append(word);
					if(word.Length > 0 && word[0] >= 'A' && word[0] <= 'Z' &&
					   !IsStopword(word) && !IsPhrase(word)) {
						if(i < w2.Count - 2) {
							word = w2[i + 1].Word;
							while(i < w2.Count - 1 && word.Length > 0 && word[0] >= 'A' && word[0] <= 'Z' &&
							      !IsStopword(word) && !IsPhrase(word)) {
								w2[i + 1] = InvertedEntry.NULLENTRY;
								sb.Append(" ").Append(word);
								isphrase = true;
								i++;
								if(i >= w2.Count - 1)
									break;
								word = w2[i + 1].Word;
							}
						}
					}
					entry.Word = sb.ToString();
					entry.IsPhrase = isphrase;
					// A joined phrase is never a stop word; a single word keeps its flag.
					entry.IsStopWord = (entry.IsStopWord && !isphrase);
					w3[i] = entry;
				}
			}
		}

		/// <summary>
		/// Turns "the X of Y", or "X of Y" when "of" is the second token, into one phrase entry. It
		/// is titled "Y, X of " (or "X of Y" when MSWORDIDX is set) and is copied from X, so it
		/// keeps X's pages. The slots around it become NULLENTRY. For example, "the", "Bank", "of",
		/// "England" gives w2[2] = "England, Bank of " with NULLENTRY at 0, 1 and 3.
		/// </summary>
		private void PhraseScan_OF(List<InvertedEntry> w1, List<InvertedEntry> w2) {
			for(int i = 0; i < w1.Count; i++) {
				w2[i] = InvertedEntry.FromInvertedEntry(w1[i]);
				if(IsStopword(w1[i], "of")) {
					// When "of" has two tokens before it and one after, only the three-word form
					// with "the" is tried.
					if(i >= 2 && i < w1.Count - 1) {
						InvertedEntry last = w1[i - 2];
						InvertedEntry mid = w1[i - 1];
						InvertedEntry nxt = w1[i + 1];
						if(IsStopword(last, "the") && !mid.IsStopWord && !nxt.IsStopWord) {
							w2[i - 2] = InvertedEntry.NULLENTRY;
							w2[i - 1] = InvertedEntry.NULLENTRY;
							w2[i + 1] = InvertedEntry.NULLENTRY;
							InvertedEntry newie = InvertedEntry.FromInvertedEntry(mid);
							newie.IsPhrase = true;
							if(MSWORDIDX)
								newie.Word = mid.Word + " of " + nxt.Word;
							else
								newie.Word = nxt.Word + ", " + mid.Word + " of ";
							w2[i] = newie;
							// Skips Y so the next iteration does not overwrite its NULLENTRY slot
							// with a copy.
							i++;
						}
					} else if(i >= 1 && i < w1.Count - 1) {
						InvertedEntry last = w1[i - 1];
						InvertedEntry nxt = w1[i + 1];
						if(!last.IsStopWord && !nxt.IsStopWord) {
							w2[i - 1] = InvertedEntry.NULLENTRY;
							w2[i + 1] = InvertedEntry.NULLENTRY;
							InvertedEntry newie = InvertedEntry.FromInvertedEntry(last);
							newie.IsPhrase = true;
							if(MSWORDIDX)
								newie.Word = last.Word + " of " + nxt.Word;
							else
								newie.Word = nxt.Word + ", " + last.Word + " of ";
							w2[i] = newie;
							i++;
						}
					}
				}
			}
		}

		/// <summary>
		/// A null word counts as a stop word.
		/// </summary>
		private bool IsStopword(string word) {
			if(word == null)
				return true;
			return ListManager.GetInstance().StopWords.ContainsKey(word.ToLower());
		}
		/// <summary>
		/// Words longer than one character that start with '!' count as phrase markers, so they
		/// never start or join a capitalized run.
		/// </summary>
		private bool IsPhrase(string word) {
			return word.Length > 1 && word[0] == '!';
		}
		/// <summary>
		/// Needs both the stop-word flag and a case-insensitive text match.
		/// </summary>
		private bool IsStopword(InvertedEntry entry, string stopword) {
			return entry.IsStopWord && entry.Word.ToLower().Equals(stopword.ToLower());
		}
		private bool IsHiFreq(string word) {
			return ListManager.GetInstance().HiFreqWords.ContainsKey(word);
		}
		/// <summary>
		/// Writes word, tab and count on each line, ending lines with a line feed.
		/// </summary>
		public void DumpWordCountPairList(string filename, List<WordCountPair> list) {
			StringBuilder sb = new StringBuilder();
			foreach(WordCountPair pair in list) {
				sb.Append(pair.Word).Append("\t");
				sb.Append(pair.Count).Append("\n");
			}
			File.WriteAllText(filename, sb.ToString());
		}
	}
}
