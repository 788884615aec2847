namespace Vallalor.Babel.Printing.Layout
{
    /// <summary>
    /// Marks an object that a print layout can be filled with (a delivery note, a batch label).
    /// Each layout casts the content to the type it prints and rejects any other.
    /// </summary>
    public interface IPrintableContent
    {
    }
}
