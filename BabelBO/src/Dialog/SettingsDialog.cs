/*
 * Supplies the settings screen with its localized title, button texts and field labels, and leaves
 * layout and input handling to the injected ISettingsDialog. The resource manager is static, so
 * every instance shares the one taken from BabelContext when the type is initialized.
 */
using System.Text;
using Vallalor.Babel.Interface;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Dialog
{
    /// <summary>
    /// Represents the settings dialog. 
    /// </summary>
    public class SettingsDialog
    {
        #region Private members

        private ISettingsDialog dialog;
        private static IBabelResourceManager manager = BabelContext.BabelResourceManager;

        #endregion

        #region Constructors

        public SettingsDialog(ISettingsDialog dialog)
        {
            this.dialog = dialog;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Displays the settings dialog.
        /// </summary>
        public void Show()
        {
            // The argument order must match the ISettingsDialog.Show parameters: title, OK,
            // Cancel, then the field labels.
            this.dialog.Show(manager.GetString("SETTINGS"), manager.GetString("OK"),
                manager.GetString("CANCEL"),
                manager.GetString("PASSWORD"), manager.GetString("COMPORT"),
                manager.GetString("BG_COLOR"), manager.GetString("PRINTER"),
                manager.GetString("PRINT_LAYOUT"), manager.GetString("AUTO_COMPLETE"));
        }

        #endregion
    }
}
