using System.Globalization;
using System.IO;
using Android.Content;
using Android.Content.Res;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Droid.Util;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Droid.Resources
{
    /// <summary>
    /// The texts of Babel are the app's Android string resources (values/strings.xml and its
    /// language variants values-xx/strings.xml), named by their key. The files the core reads from
    /// the device folder (navigation and validation) ship as assets and are copied there.
    /// </summary>
    class AndroidResourceManager : IBabelResourceManager
    {
        private const string resourceTypeString = "string";

        private Context context;

        public AndroidResourceManager(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// True when the package of an update is still in the update folder: the update has been
        /// installed and this is its first start. The updater removes the package afterwards.
        /// </summary>
        public bool CheckUpdateInstalled()
        {
            return File.Exists(AndroidPathUtil.GetUpdateFilePath());
        }

        /// <summary>
        /// Copies the navigation and validation files from the assets to the device folder when
        /// they are missing there or differ from the ones this version ships.
        /// </summary>
        public void EnsureAssetFilesAvailable()
        {
            CopyAsset(AndroidPathUtil.NavigationAssetName, AndroidPathUtil.GetNavigationFilePath());
            CopyAsset(AndroidPathUtil.ValidationAssetName, AndroidPathUtil.GetValidationFilePath());
        }

        private void CopyAsset(string assetName, string filePath)
        {
            byte[] asset;
            using (Stream input = context.Assets.Open(assetName))
            using (MemoryStream buffer = new MemoryStream())
            {
                input.CopyTo(buffer);
                asset = buffer.ToArray();
            }

            if (!File.Exists(filePath) || !StructuralEquals(File.ReadAllBytes(filePath), asset))
            {
                AppLogger.Debug(this, "Copy asset " + assetName + " to " + filePath);
                File.WriteAllBytes(filePath, asset);
            }
        }

        private static bool StructuralEquals(byte[] a, byte[] b)
        {
            return System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(a, b);
        }

        /// <summary>
        /// The language of the app's resources (the device language), upper case as the language
        /// configuration names it, e.g. "EN".
        /// </summary>
        public string GetActualLanguage()
        {
            return context.Resources.Configuration.Locale.Language.ToUpper();
        }

        /// <summary>
        /// The resource id of the string with the key, 0 when there is none.
        /// </summary>
        public int GetId(string key)
        {
            return context.Resources.GetIdentifier(key, resourceTypeString, context.PackageName);
        }

        #region IBabelResourceManager
        /// <summary>
        /// The text in the active language of Babel; before the languages are set up, in the
        /// language of the device.
        /// </summary>
        public string GetString(string key)
        {
            if (BabelContext.Languages == null)
            {
                return GetString(key, (Android.Content.Res.Resources)null);
            }
            return GetString(key, BabelContext.Languages.ActualCultureInfo);
        }

        public string GetString(string key, CultureInfo culture)
        {
            Configuration configuration = new Configuration(context.Resources.Configuration);
            configuration.SetLocale(new Java.Util.Locale(culture.TwoLetterISOLanguageName));
            return GetString(key, context.CreateConfigurationContext(configuration).Resources);
        }

        public string GetString(string key, params object[] args)
        {
            return string.Format(GetString(key), args);
        }
        #endregion

        /// <summary>
        /// A key without a string resource gives the key itself, so a missing text shows up on the
        /// screen instead of failing the screen.
        /// </summary>
        private string GetString(string key, Android.Content.Res.Resources resources)
        {
            int id = GetId(key);
            if (id == 0)
            {
                return key;
            }
            return (resources ?? context.Resources).GetString(id);
        }
    }
}
