/*
 * Turns a logical button set into the labels, results and enable flags of a fixed left, middle and
 * right dialog, and hands them to the injected IBabelDialog, which shows it and returns the chosen
 * result. The shorter Show overloads fill in an empty caption, the OK set and no screenshot, then
 * call the four-argument version. Button labels are looked up by key in the shared resource
 * manager. After the dialog returns, each call logs the buttons, the result and the message at
 * debug level. Apart from the dialog, resource manager and logger fields, nothing is kept between
 * calls.
 */
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Dialog
{
    /// <summary>
    /// Maps a logical button set onto a fixed three-button dialog, along with the results of its
    /// alternative middle and left actions.
    /// </summary>
    public class BabelDialog
    {
        /// <summary>
        /// Receives every computed label, result and flag. The constructor does not check it for
        /// null, so a null dialog only fails once Show is called.
        /// </summary>
        private IBabelDialog dialog;

        /// <summary>
        /// Read once when the instance is created. Every button label is looked up in it by key,
        /// such as OK, YES or END.
        /// </summary>
        private Vallalor.Babel.Interface.IBabelResourceManager manager = Vallalor.Babel.BabelAppContext.BabelContext.BabelResourceManager;

        private readonly Vallalor.Babel.Interface.ILogger log = LogManager.GetLogger();


        public BabelDialog(IBabelDialog dialog)
        {
            this.dialog = dialog;
        }

        /// <summary>
        /// Shorthand for an OK-only dialog with an empty caption and no screenshot.
        /// </summary>
        public BabelDialogResult Show(string msg)
        {
            return Show(msg, string.Empty, BabelMessageBoxButtons.OK, false);
        }

        public BabelDialogResult Show(string msg, string caption)
        {
            return Show(msg, caption, BabelMessageBoxButtons.OK, false);
        }

        /// <summary>
        /// Keeps takeScreenshot false; the flag is passed to the dialog unchanged.
        /// </summary>
        public BabelDialogResult Show(string msg, string caption, BabelMessageBoxButtons buttons)
        {  
            return Show(msg, caption, buttons, false);
        }
        
        public BabelDialogResult Show(string msg, string caption, BabelMessageBoxButtons buttons, bool takeScreenshot)
        {
            // An empty option marks a slot without a label; for example, OK, OKCancel, YesNo and
            // ContainerProduct never set the left one.
            string btnLeftOption = string.Empty;
            string btnMiddleOption = string.Empty;
            string btnRightOption = string.Empty;
            // Both flags start true; several cases below clear them for the middle and right
            // buttons.
            bool btnMiddleEnabled = true;
            bool btnRightEnabled = true;

            BabelDialogResult btnLeftResult = BabelDialogResult.None;
            BabelDialogResult btnMiddleResult = BabelDialogResult.None;
            BabelDialogResult btnRightResult = BabelDialogResult.None;
            // The alternative results are what the dialog reports for its alternative left and
            // middle actions, and they stay None unless a case below sets them.
            BabelDialogResult btnAltLeftResult = BabelDialogResult.None;
            BabelDialogResult btnAltMiddleResult = BabelDialogResult.None;
            BabelDialogResult result;


            switch (buttons)
            {
                case (BabelMessageBoxButtons.OK):              
                    btnRightOption = manager.GetString("OK");
                    btnRightResult = BabelDialogResult.OK;
                    // With OK only, the single visible button sits on the right and the
                    // alternative middle action also returns OK.
                    btnRightEnabled = false;
                    btnMiddleEnabled = false;
                    btnAltMiddleResult = BabelDialogResult.OK;
                    break;

                // Two-option sets fill only the middle and right slots: here the middle is OK, the
                // right END gives Cancel, and the alternative left action also gives Cancel.
                case (BabelMessageBoxButtons.OKCancel):  
                    btnMiddleOption = manager.GetString("OK"); 
                    btnMiddleResult = BabelDialogResult.OK;
                    btnRightOption = manager.GetString("END");
                    btnRightResult = BabelDialogResult.Cancel;
                    btnMiddleEnabled = false;
                    btnAltMiddleResult = BabelDialogResult.OK;
                    btnAltLeftResult = BabelDialogResult.Cancel;
                    break;

                case (BabelMessageBoxButtons.YesNo):
                    btnMiddleOption = manager.GetString("YES");
                    btnMiddleResult = BabelDialogResult.Yes;
                    btnRightOption = manager.GetString("NO");
                    btnRightResult = BabelDialogResult.No;
                    btnMiddleEnabled = false;
                    btnAltMiddleResult = BabelDialogResult.Yes;
                    btnAltLeftResult = BabelDialogResult.No;
                    break;
                    
                case (BabelMessageBoxButtons.YesNoCancel):
                    // Three-option sets use all three slots from left to right, with END on the
                    // right returning Cancel.
                    btnLeftOption = manager.GetString("YES");
                    btnLeftResult = BabelDialogResult.Yes;
                    btnMiddleOption = manager.GetString("NO");
                    btnMiddleResult = BabelDialogResult.No;
                    btnRightOption = manager.GetString("END");
                    btnRightResult = BabelDialogResult.Cancel;
                    btnAltMiddleResult = BabelDialogResult.Yes;
                    btnAltLeftResult = BabelDialogResult.Cancel;
                    break;

                // This set gives no alternative middle result, so that action returns None, and
                // both enable flags stay true.
                case (BabelMessageBoxButtons.AddDeleteCancel):
                    btnLeftOption = manager.GetString("ADD");
                    btnLeftResult = BabelDialogResult.Add;
                    btnMiddleOption = manager.GetString("REMOVE");
                    btnMiddleResult = BabelDialogResult.Delete;
                    btnRightOption = manager.GetString("END");
                    btnRightResult = BabelDialogResult.Cancel;
                    btnAltLeftResult = BabelDialogResult.Cancel;
                    break;

                // Only the middle flag is cleared here and neither alternative result is set, so
                // both alternative actions give None.
                case (BabelMessageBoxButtons.ContainerProduct):
                    btnMiddleEnabled = false;
                    btnMiddleOption = manager.GetString("CONTAINER");
                    btnMiddleResult = BabelDialogResult.Container;
                    btnRightOption = manager.GetString("PRODUCT");
                    btnRightResult = BabelDialogResult.Product;
                    break;

                case(BabelMessageBoxButtons.YesNoExit):
                    btnLeftOption = manager.GetString("YES");
                    btnLeftResult = BabelDialogResult.Yes;
                    btnMiddleOption = manager.GetString("NO");
                    btnMiddleResult = BabelDialogResult.No;
                    btnRightOption = manager.GetString("END_APPLICATION");
                    btnRightResult = BabelDialogResult.Exit;
                    btnAltMiddleResult = BabelDialogResult.Yes;
                    // Here the alternative left action returns No, not Exit.
                    btnAltLeftResult = BabelDialogResult.No;
                    break;

            }
            // An enum value not handled above leaves every option empty with None results.
            result = this.dialog.Show(btnLeftOption, btnMiddleOption, btnRightOption, btnLeftResult, btnMiddleResult, btnRightResult, btnAltMiddleResult, btnAltLeftResult, btnMiddleEnabled, btnRightEnabled, caption, msg, takeScreenshot);

            // Runs only after the dialog returns and logs the raw message text; if the dialog's
            // Show throws, nothing is logged.
            log.DebugFormat("BabelDialog (buttons: {0}, result: {1}, message: {2})", buttons.ToString(), result.ToString(), msg);
            
            return result;
        }

    }
}
