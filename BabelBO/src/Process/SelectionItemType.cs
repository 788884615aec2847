/*
 * Choice between Fulls and Empties, with None last, so the zero value is Fulls.
 */
namespace Vallalor.Babel.Process
{
    public enum SelectionItemType
    {
        Fulls,
        Empties,
        None
    }
}
