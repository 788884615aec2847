/*
 * Page model for printing. It has fixed geometry (line length, lines per page, horizontal offset),
 * a list of PrintItem lines edited by AddLine, InsertLine, AddText and GetItem, and calls that
 * fill or remove content. CultureInfo is write-only.
 */
using System.Globalization;
using BO = Vallalor.Babel.BO;

namespace Vallalor.Babel.Printing.Layout
{
    public interface IPrintLayout
    {
        CultureInfo CultureInfo { set; }

        string Number { get; }

        int Count { get; }

        int LineLength { get; }

        int LinesPerPage { get; }

        int HorizontalOffset { get; }

        string Country { get; }

        System.Collections.Generic.List<PrintItem> Items { get; }

        FontType DefaultFontSize { get; }

        void FillWithContent(IPrintableContent content);

        void RemoveContent();

        void AddLine(PrintItem item);

        void InsertLine(int index, PrintItem item);

        void AddText(string text);

        PrintItem GetItem(int index);
	}
}
