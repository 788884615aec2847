/*
 * Defines a product picker screen. The caller feeds it through the write-only DataSource,
 * DisplayMember and ValueMember. It reads back only ProductCount and SelectedMatNr, and has
 * separate ButtonClicked slots for OK and Cancel.
 */
using Vallalor.Babel.Util;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IGlSelectProductView : IBabelView
    {
        ButtonClicked CancelButtonClicked
        {
            get;
            set;
        }
        string CancelButtonText
        {
            set;
        }
        object DataSource
        {
            set;
        }
        string DisplayMember
        {
            set;
        }
        ButtonClicked OkButtonClicked
        {
            get;
            set;
        }
        string OkButtonText
        {
            set;
        }
        int ProductCount
        {
            get;
        }
        string SelectedMatNr
        {
            get;
        }
        string ValueMember
        {
            set;
        }
        string ProductNoColumnTitle
        {
            set;
        }
    }
}
