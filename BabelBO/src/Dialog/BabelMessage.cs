/*
 * Carries a user message as localized text and, when the message was built from a resource, can
 * rebuild it in US English.
 */
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Dialog
{
    public class BabelMessage
    {
        private string resourceId;
        private string message;
        private object[] parameters;
        private readonly IBabelResourceManager manager = Vallalor.Babel.BabelAppContext.BabelContext.BabelResourceManager;

        private BabelMessage()
        {            
        }

        private BabelMessage(string message, object[] parameters)
        {
            this.message = message;
            this.parameters = parameters;
        }

        public string Message
        {
            get { return message; }
        }

        public string EnglishMessage
        {
            get
            {
                // Text messages return Message unchanged; resource messages read the resource
                // again for en-US and format it with the stored parameters.
                return string.IsNullOrEmpty(resourceId) ? message : string.Format(manager.GetString(resourceId, new System.Globalization.CultureInfo("en-US")), parameters);
            }
        }

        public static BabelMessage FromResource(string resId, params object[] parameters)
        {
            // Message holds the localized resource text formatted with the parameters.
            string text = Vallalor.Babel.BabelAppContext.BabelContext.BabelResourceManager.GetString(resId);
            // Formatting is skipped when no parameters are given, so braces in the resource text
            // print as they are.
            if (parameters != null && parameters.Length > 0)
                text = string.Format(text, parameters);
            // The constructor does not take resourceId, so the initializer sets it; FromText sets
            // it empty so that EnglishMessage falls back to Message.
            return new BabelMessage(text, parameters) { resourceId = resId };
        }

        public static BabelMessage FromText(string message, params object[] parameters)
        {
            return new BabelMessage(message, parameters) { resourceId = string.Empty };
        }

    }
}
