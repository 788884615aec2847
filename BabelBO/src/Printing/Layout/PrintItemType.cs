/*
 * Kinds of printable item. Text is the zero value.
 */
namespace Vallalor.Babel.Printing.Layout
{
    public enum PrintItemType
    {
        Text,
        Graphics,
        Barcode
    }
}
