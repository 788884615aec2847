using Android.Content;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Droid.Dialog
{
    /// <summary>
    /// A Babel dialog on Android. The navigator rebinds it to each new activity: the context the
    /// dialog is shown in and the activity's hour glass and dialog handlers.
    /// </summary>
    interface IAndroidDialog
    {
        Context Context { set; }

        void RegisterDisplayDlgHandler(DisplayDlg eventHandler);

        void RegisterEnableHourglassHandler(EnableHourglass eventHandler);
    }
}
