using System;
using Riptide.Common;

namespace Example
{
    /// <summary>
    /// The caller's part: prints the scan's progress and indexes a document, always as a trial.
    /// Usage: Example.exe &lt;document&gt; &lt;index file&gt; [csv|rtf] [page offset]
    /// </summary>
    class Program : ScanStatus
    {
        public void UpdateStatus(string status)
        {
            Console.WriteLine(status);
        }

        public void SetProgress(float percentage)
        {
            Console.WriteLine("{0:0}%", percentage * 100);
        }

        public void DoneProcessing()
        {
            Console.WriteLine("Done");
        }

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: Example.exe <document> <index file> [csv|rtf] [page offset]");
                return 1;
            }
            ScanManager.OutputFormat format = args.Length > 2 && args[2] == "rtf"
                ? ScanManager.OutputFormat.FORMAT_RTF : ScanManager.OutputFormat.FORMAT_CSV;
            int pageOffset = args.Length > 3 ? int.Parse(args[3]) : 0;

            ScanManager.GetInstance().SetScanStatus(new Program());
            ScanManager.GetInstance().ScanWordDocument(args[0], args[1], pageOffset, true, format);
            return 0;
        }
    }
}
