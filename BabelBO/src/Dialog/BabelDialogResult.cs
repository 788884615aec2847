/*
 * Button outcomes a dialog returns. OK is the zero value, so an unset result equals OK, not None.
 */
namespace Vallalor.Babel.Dialog
{
	public enum BabelDialogResult
    {
        OK,
        Yes,
        No,
        Cancel,
        Add,
        Delete,
        None,
        Product,
        Container,
        CashSales,
        Rushorder,
        Exit
    }
}
