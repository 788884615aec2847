/*
 * Settings dialog whose Show takes only label and button texts and returns nothing. It has no
 * handler registration.
 */
namespace Vallalor.Babel.Dialog
{
    public interface ISettingsDialog
    {
        void Show(string titleLabel, string okButton, string cancelButton, string passWordLabel, string comportLabel,
            string bgColorLabel, string printerLabel, string layoutLabel, string autoCompleteCheckBox);
    }
}
