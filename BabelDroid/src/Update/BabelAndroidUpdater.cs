using System.IO;
using Android.Content;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Config;
using Vallalor.Babel.Droid.Activities;
using Vallalor.Babel.Droid.Exceptions;
using Vallalor.Babel.Droid.Util;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Update;

namespace Vallalor.Babel.Droid.Update
{
    /// <summary>
    /// Asks the version endpoint of the server whether a newer Babel exists for this component and
    /// version. The server answers with the new package, which is saved in the update folder and
    /// handed to the package installer; any other answer means no update.
    /// </summary>
    class BabelAndroidUpdater : AUpdater
    {
        private const string packageMime = "application/vnd.android.package-archive";

        private AActivity activity;

        public BabelAndroidUpdater(AActivity activity, IBabelConfig config, IBabelResourceManager manager) : base(config, manager)
        {
            this.activity = activity;
        }

        /// <summary>
        /// True when an update was downloaded and its installation started; Babel must then exit.
        /// </summary>
        public override bool RunUpdate()
        {
            // A forced update (set by a connection switch in the settings) turns the version into
            // V0 before the server is asked, so the server's version counts as newer.
            if (BabelContext.Navigator.ForceUpdate)
            {
                log.Info("BabelAndroidUpdater - RunUpdate: forced update");
            }
            if (BuildCabFileFromWas(config.UpdateUrl, config.UpdateComponent, config.Version, UpdateCab))
            {
                log.Info("BabelAndroidUpdater - RunUpdate: installing " + UpdateCab);
                Intent intent = new Intent(Intent.ActionView);
                intent.SetDataAndType(Android.Net.Uri.FromFile(new Java.IO.File(UpdateCab)), packageMime);
                intent.AddFlags(ActivityFlags.NewTask);
                activity.StartActivity(intent);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ends the login screen, so the installer can replace the running Babel.
        /// </summary>
        public override void ExitApplication()
        {
            throw new ExitForUpdateException();
        }

        /// <summary>
        /// Removes a package left from an earlier update.
        /// </summary>
        public override void CleanUp()
        {
            if (File.Exists(UpdateCab))
            {
                File.Delete(UpdateCab);
            }
        }

        protected override string UpdateCab
        {
            get { return AndroidPathUtil.GetUpdateFilePath(); }
        }
    }
}
