using Android.App;
using Android.Content;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Droid.Dialog
{
    /// <summary>
    /// Brings Babel to the front: the launch intent of the package, started as a new task, resumes
    /// the running task with the activity it shows.
    /// </summary>
    class AndroidFormToFrontDialog : IFormToFrontDialog
    {
        public AndroidFormToFrontDialog()
        {
        }

        public void ShowDlg()
        {
            Context context = Application.Context;
            Intent intent = context.PackageManager.GetLaunchIntentForPackage(context.PackageName);
            intent.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(intent);
        }
    }
}
