/*
 * Prints a layout to a .TXT file in the eSign factory's Actual folder rather than to a device,
 * naming the file after the layout number or the next free ten-digit counter, then clears the
 * layout.
 */
using System;
using System.IO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Printing.Layout;


namespace Vallalor.Babel.Printing.Printer.Type
{
    public class FilePrinter : IPrinter
    {
        private string fileExtension = ".TXT";

        #region IPrinter Members
        public void Print(IPrintLayout layout)
        {
            string filePath = String.Empty;
            // Same folder path that GetFileName builds for eSign images.
            string printDirectory = BabelContext.ESignFactory.GetESignPath() + BabelContext.ESignFactory.ActualFolder + Path.DirectorySeparatorChar;

            DirectoryInfo printDirectoryInfo = new DirectoryInfo(printDirectory);
            // create directory if not exists, i.e. the first time
            if (!printDirectoryInfo.Exists)
            {
                printDirectoryInfo.Create();
            }

            if (layout.Number.Equals(".") || layout.Number.Equals(String.Empty))
            {
                // For "." or empty numbers, counts up from 1 until a name is unused; e.g. if
                // 0000000001.TXT exists, it writes 0000000002.TXT.
                int fileNr = 0;
                FileInfo fileInfo;
                do
                {
                    fileNr++;
                    filePath = printDirectory + String.Format("{0:0000000000}", fileNr) + fileExtension;
                    fileInfo = new FileInfo(filePath);
                }
                while (fileInfo.Exists);
            }
            else
            {
                // A numbered layout overwrites any existing file of that name.
                filePath = printDirectory + layout.Number + fileExtension;
            }


            StreamWriter sourceStreamWriter = new StreamWriter(filePath);
            {
                foreach (PrintItem pi in layout.Items)
                {
                    if (pi.IsText)
                    {
                        sourceStreamWriter.WriteLine(pi.Text);
                    }
                }
                sourceStreamWriter.Flush();
                sourceStreamWriter.Close();

            }
            // Runs only after a successful write; an exception above skips it.
            layout.RemoveContent();
        }

        public string ControlCommand
        {
            get { return String.Empty; }
        }

        public int Quantity
        {
            set { }
        }
        #endregion
    }
}
