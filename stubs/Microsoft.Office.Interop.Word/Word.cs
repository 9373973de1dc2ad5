// Stand-in for Microsoft Word's automation interface: Word is a host program and is not rebuilt
// here. It holds only the members that Riptide.Common calls, and opens a plain text file: each line
// is a paragraph, and a form feed ('\f', Word's manual page break) starts the next page.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    public enum WdInformation
    {
        wdActiveEndPageNumber
    }

    public class Application
    {
        public Documents Documents { get; } = new Documents();
    }

    public class Documents
    {
        public Document Open(ref object fileName, ref object unused1, ref object unused2,
            ref object unused3, ref object unused4, ref object unused5, ref object unused6,
            ref object unused7, ref object unused8, ref object unused9, ref object unused10,
            ref object unused11, ref object unused12, ref object unused13, ref object unused14,
            ref object unused15)
        {
            return new Document((string)fileName);
        }
    }

    public class Document
    {
        public Document(string fileName)
        {
            string[] pages = File.ReadAllText(fileName).Replace("\r\n", "\n").Split('\f');
            for (int page = 0; page < pages.Length; page++)
            {
                foreach (string line in pages[page].Split('\n'))
                    Paragraphs.Add(new Paragraph(line, page + 1));
            }
            ActiveWindow = new Window(this);
        }

        public Window ActiveWindow { get; }
        public Paragraphs Paragraphs { get; } = new Paragraphs();

        public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
        }
    }

    public class Window
    {
        public Window(Document document)
        {
            Selection = new Selection(document);
        }

        public Selection Selection { get; }
    }

    public class Selection
    {
        readonly Document _document;
        string _text = "";

        public Selection(Document document)
        {
            _document = document;
        }

        public void WholeStory()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Paragraph paragraph in _document.Paragraphs)
                sb.Append(paragraph.Range.Text);
            _text = sb.ToString();
        }

        /// <summary>
        /// As Word does, each paragraph mark reaches the clipboard as a line break.
        /// </summary>
        public void Copy()
        {
            Clipboard.SetText(_text.Replace("\r", "\r\n"));
        }
    }

    public class Paragraphs : IEnumerable
    {
        readonly List<Paragraph> _paragraphs = new List<Paragraph>();

        public int Count
        {
            get { return _paragraphs.Count; }
        }

        internal void Add(Paragraph paragraph)
        {
            _paragraphs.Add(paragraph);
        }

        public IEnumerator GetEnumerator()
        {
            return _paragraphs.GetEnumerator();
        }
    }

    public class Paragraph
    {
        public Paragraph(string line, int page)
        {
            Range = new Range(line + "\r", page);
        }

        public Range Range { get; }
    }

    public class Range
    {
        readonly int _page;

        public Range(string text, int page)
        {
            Text = text;
            _page = page;
        }

        /// <summary>
        /// The paragraph's text, ending with its paragraph mark '\r'.
        /// </summary>
        public string Text { get; }

        /// <summary>
        /// wdActiveEndPageNumber: the page that the range ends on.
        /// </summary>
        public object get_Information(WdInformation type)
        {
            return _page;
        }
    }
}
