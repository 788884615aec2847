using System;
using System.Threading;
using Android.App;
using Android.Content;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Droid.Activities;

namespace Vallalor.Babel.Droid.Dialog
{
    /// <summary>
    /// Shared part of the Babel dialogs on Android: the core asks synchronously for a result, so
    /// the AlertDialog is shown on the UI thread while the calling (background) thread waits for the
    /// button that closes it. The hour glass is put away while the dialog is open.
    /// </summary>
    abstract class AAndroidDialog : IAndroidDialog
    {
        protected Activity activity;
        private DisplayDlg displayDlgHandler;
        private EnableHourglass enableHourglassHandler;

        protected AAndroidDialog(AActivity activity)
        {
            this.activity = activity;
        }

        public Context Context
        {
            set { activity = value as Activity; }
        }

        public void RegisterDisplayDlgHandler(DisplayDlg eventHandler)
        {
            displayDlgHandler = eventHandler;
        }

        public void RegisterEnableHourglassHandler(EnableHourglass eventHandler)
        {
            enableHourglassHandler = eventHandler;
        }

        /// <summary>
        /// Builds the dialog on the UI thread with a callback that closes it with a result, shows it
        /// and waits for that result. On the UI thread itself nothing can wait, so the dialog stays
        /// open and noResult is returned at once.
        /// </summary>
        protected T ShowAndWait<T>(BabelDialogType type, Func<AlertDialog.Builder, Action<T>, AlertDialog.Builder> build, T noResult)
        {
            bool hourglassShown = enableHourglassHandler != null && enableHourglassHandler(false);
            if (displayDlgHandler != null)
            {
                displayDlgHandler(type);
            }

            T result = noResult;
            ManualResetEvent closed = new ManualResetEvent(false);
            Action<T> close = r =>
            {
                result = r;
                closed.Set();
            };

            activity.RunOnUiThread(() =>
            {
                AlertDialog dialog = build(new AlertDialog.Builder(activity), close).Create();
                dialog.SetCanceledOnTouchOutside(false);
                dialog.SetCancelable(false);
                dialog.Show();
            });

            if (!AActivity.IsUiThread)
            {
                closed.WaitOne();
            }

            if (hourglassShown)
            {
                enableHourglassHandler(true);
            }
            return result;
        }

        /// <summary>
        /// The non-empty parts, one a line.
        /// </summary>
        protected static string Lines(params string[] parts)
        {
            return string.Join("\n", Array.FindAll(parts, p => !string.IsNullOrEmpty(p)));
        }
    }
}
