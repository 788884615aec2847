/*
 * Defines the login screen contract. Callers push captions and visibility flags in through
 * write-only setters, read the entered user, password and plant back through read-write strings,
 * and attach a ButtonClicked value for the OK button.
 */
using Vallalor.Babel.Util;

using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// View to input username and password of the log in user
    /// </summary>
    public interface IGlLoginView :IBabelView
    {
        string UserLabelText
        {
            set;
        }

        string PasswdLabelText
        {
            set;
        }

        string PlantLabelText
        {
            set;
        }

        string OkButtonText
        {
            set;
        }

        string User
        {
            get;
            set;
        }

        string Passwd
        {
            get;
            set;
        }

        string Plant
        {
            get;
            set;
        }

        bool PlantVisible
        {
            set;
        }

        bool ReloadProductsVisible
        {
            set;
        }

        /// <summary>
        /// Unlike the write-only ReloadProductsVisible, this flag has a getter, so the caller can
        /// read whether the box is ticked after OK.
        /// </summary>
        bool ReloadProductsCheckboxChecked
        {
            get;
            set;
        }

        string ReloadProductsLabelText
        {
            set;
        }

         void DisposeStatus();

         void PerformFirstCall();

        ButtonClicked OkButtonClicked
        {
            get;
            set;
        }
    }
}
