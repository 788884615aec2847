/*
 * Prints an IPrintLayout. Quantity is write-only and ControlCommand is read-only text.
 */
using Vallalor.Babel.Printing.Layout;

namespace Vallalor.Babel.Printing.Printer
{
    public interface IPrinter
    {
        void Print(IPrintLayout layout);

        string ControlCommand { get; }

        int Quantity { set; }
    }
}
