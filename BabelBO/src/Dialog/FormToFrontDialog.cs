using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Dialog
{
    /// <summary>
    /// Summary description for FormToFrontDialog.
    /// </summary>
    public class FormToFrontDialog 
    {
        /// <summary>
        /// Wraps the platform dialog that brings the form to the front.
        /// </summary>
        private IFormToFrontDialog dialog;

        public FormToFrontDialog(IFormToFrontDialog dialog) 
        {
            this.dialog = dialog;
        }

        /// <summary>
        /// Sets the form to front.
        /// </summary>
        public void Show()
        {
            dialog.ShowDlg();
        }
    }
}
