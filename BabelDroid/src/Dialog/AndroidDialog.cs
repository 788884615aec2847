using Vallalor.Babel.Dialog;
using Vallalor.Babel.Droid.Activities;

namespace Vallalor.Babel.Droid.Dialog
{
    /// <summary>
    /// The Babel message box: up to three buttons left to right, each with its result. Android
    /// places the neutral button left, the negative one in the middle and the positive one right.
    /// </summary>
    class AndroidDialog : AAndroidDialog, IBabelDialog
    {
        public AndroidDialog(AActivity activity) : base(activity)
        {
        }

        public BabelDialogResult Show(string firstButtonText, string secondButtonText, string thirdButtonText,
                                      BabelDialogResult firstButtonResult, BabelDialogResult secondButtonResult, BabelDialogResult thirdButtonResult,
                                      BabelDialogResult okResult, BabelDialogResult cancelResult, bool firstButtonVisible, bool secondButtonVisible,
                                      string caption, string message, bool takeScreenshot)
        {
            if (takeScreenshot)
            {
                AppLogger.Debug(this, "Dialog shown: " + caption + " " + message);
            }

            return ShowAndWait(BabelDialogType.Standard, (builder, close) =>
            {
                builder.SetTitle(caption);
                builder.SetMessage(message);
                if (firstButtonVisible)
                {
                    builder.SetNeutralButton(firstButtonText, (s, e) => close(firstButtonResult));
                }
                if (secondButtonVisible)
                {
                    builder.SetNegativeButton(secondButtonText, (s, e) => close(secondButtonResult));
                }
                // The third button is always offered.
                builder.SetPositiveButton(thirdButtonText, (s, e) => close(thirdButtonResult));
                return builder;
            }, cancelResult);
        }
    }
}
