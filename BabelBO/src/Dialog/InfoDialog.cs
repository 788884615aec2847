/*
 * Wraps an IInfoDialog given at construction and forwards each Show call with its content straight
 * to it, adding no logic of its own.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Dialog
{
    public class InfoDialog
    {
        #region ConstructorDestructor
        public InfoDialog(IInfoDialog dialog)
        {
            this.dialog = dialog;
        }
        #endregion

        #region Methods
        public void Show(InfoContent content)
        {
            dialog.Show(content);
        }
        #endregion

        
        private IInfoDialog dialog;
    }
}
