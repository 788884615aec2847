/*
 * Single-method dialog contract: ShowDlg takes no arguments and returns nothing.
 */
namespace Vallalor.Babel.Dialog
{
	public interface IFormToFrontDialog
	{
		void ShowDlg();
	}
}
