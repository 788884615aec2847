/*
 * Dialog kinds passed to DisplayDlg handlers. Standard is the zero value.
 */
namespace Vallalor.Babel.Dialog
{
    public enum BabelDialogType
	{
		Standard,
        MultipleChoice,
        Info,
        Pallet,
        Pricing,
        ProductSearch,
        Settings
	}
}
