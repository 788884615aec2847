/*
 * Gives ALanguages the language settings file path, which AndroidPathUtil resolves from the
 * inherited configName.
 */
using Vallalor.Babel.Config;
using Vallalor.Babel.Droid.Util;

namespace Vallalor.Babel.Droid
{
    class AndroidLanguages : ALanguages
    {
        public AndroidLanguages() { }

        protected override string GetConfigFile()
        {
            return AndroidPathUtil.GetLanguageSettingsFilePath(configName);
        }
    }
}
