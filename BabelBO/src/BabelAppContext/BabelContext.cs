/*
 * Holds application-wide services as static state that business objects read; SalesDocumentType
 * and UnloadItem, for example, take the resource manager from here when constructed. Init must run
 * before any getter is used: until then every field is null, and CultureInfo and ExitApplication
 * throw NullReferenceException. Init stores most services as given but wraps each dialog interface
 * in a matching dialog class, so callers get those wrappers. Apart from a new Init call, only the
 * scanner can be replaced afterwards, through SetNewScanner.
 */
using System;
using System.Web;
using System.Globalization;
using System.Threading;

using Vallalor.Babel.Navigation;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Config;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Printing.ESign;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Update;

namespace Vallalor.Babel.BabelAppContext {
    public class BabelContext {

        /// <summary>
        /// Dialog wrappers built by Init from the dialog interfaces it receives.
        /// </summary>
        private static BabelDialog dialog;
        private static MultipleChoiceDialog multipleChoiceDialog;
        private static PalletDialog palletDialog;
        private static PricingDialog pricingDialog;
        private static InfoDialog infoDialog;
        private static ProductSearchDialog productSearchDialog;
        private static FormToFrontDialog formToFrontDialog;
        private static SettingsDialog settingsDialog;

        /// <summary>
        /// Services stored exactly as passed to Init.
        /// </summary>
        private static IBabelResourceManager babelResourceManager;
        private static IWirelessConnection wirelessConnection;
        private static IBabelConfig babelConfig;
        private static IHardwareType hardwareType;
        private static ILanguages languages;
        private static IWorkflowControllerFactory workflowControllerFactory;
        private static INavigator navigator;
        private static IScanner scanner;
        private static IUpdater updater;
        private static IESignFactory eSignFactory;
        private static ISerialPort serialPort;
        private static IBabelTimer timer;

        public static BabelDialog Dialog {
            get {
                return dialog;
            }
        }

        public static MultipleChoiceDialog MultipleChoiceDialog {
            get {
                return multipleChoiceDialog;
            }
        }

        public static PalletDialog PalletDialog {
            get {
                return palletDialog;
            }
        }

        public static PricingDialog PricingDialog {
            get {
                return pricingDialog;
            }
        }

        public static InfoDialog InfoDialog {
            get {
                return infoDialog;
            }
        }

        public static ProductSearchDialog ProductSearchDialog {
            get {
                return productSearchDialog;
            }
        }

        public static FormToFrontDialog FormToFrontDialog {
            get {
                return formToFrontDialog;
            }
        }

        public static SettingsDialog SettingsDialog {
            get {
                return settingsDialog;
            }
        }

        public static IBabelResourceManager BabelResourceManager {
            get {
                return babelResourceManager;
            }
        }

        public static IWirelessConnection WirelessConnection {
            get {
                return wirelessConnection;
            }
        }

        public static IBabelConfig BabelConfig {
            get {
                return babelConfig;
            }
        }

        public static IHardwareType HardwareType {
            get {
                return hardwareType;
            }
        }

        public static ILanguages Languages {
            get {
                return languages;
            }
        }

        public static IWorkflowControllerFactory WorkFlowControllerFactory {
            get {
                return workflowControllerFactory;
            }
        }

        public static INavigator Navigator {
            get {
                return navigator;
            }
        }

        public static IScanner Scanner {
            get {
                return scanner;
            }
        }

        public static IUpdater Updater {
            get {
                return updater;
            }
        }

        public static CultureInfo CultureInfo {
            get {
                // Read through Languages on every call, so it follows any change of the current
                // culture.
                return Languages.ActualCultureInfo;
            }
        }

        public static string UppercasedISOLanguageName {
            get {
                // For example, a culture whose two-letter name is "de" yields "DE".
                return CultureInfo.TwoLetterISOLanguageName.ToUpper();
            }
        }

        public static IESignFactory ESignFactory {
            get {
                return eSignFactory;
            }
        }

        public static ISerialPort SerialPort {
            get {
                return serialPort;
            }
        }

        public static IBabelTimer Timer {
            get {
                return timer;
            }
        }

        public static void ExitApplication() {
            // Shutting down is left entirely to the navigator.
            Navigator.Shutdown();
        }

        public static void Init(IBabelDialog dialog,
                                IMultipleChoiceDialog multipleChoiceDialog,
                                IPalletDialog palletDialog,
                                IPricingDialog pricingDialog,
                                IInfoDialog infoDialog,
                                IProductSearchDialog productSearchDialog,
                                IFormToFrontDialog formToFrontDialog,
                                ISettingsDialog settingsDialog,
                                IBabelResourceManager resourceManager,
                                IWirelessConnection wirelessConnection,
                                IBabelConfig babelConfig,
                                IHardwareType hardwareType,
                                ILanguages languages,
                                IWorkflowControllerFactory workflowControllerFactory,
                                INavigator navigator,
                                IScanner scanner,
                                IUpdater updater,
                                IESignFactory eSignFactory,
                                ISerialPort serialPort,
                                IBabelTimer timer) {

            // Plain services are assigned first; the timer is assigned last, after the dialog
            // wrappers are built.
            BabelContext.babelResourceManager = resourceManager;
            BabelContext.wirelessConnection = wirelessConnection;
            BabelContext.babelConfig = babelConfig;
            BabelContext.hardwareType = hardwareType;
            BabelContext.languages = languages;
            BabelContext.workflowControllerFactory = workflowControllerFactory;
            BabelContext.navigator = navigator;
            BabelContext.scanner = scanner;
            BabelContext.updater = updater;
            BabelContext.eSignFactory = eSignFactory;
            BabelContext.serialPort = serialPort;

            // Callers reach dialogs only through these wrappers, never through the interfaces
            // passed in.
            BabelContext.dialog = new BabelDialog(dialog);
            BabelContext.multipleChoiceDialog = new MultipleChoiceDialog(multipleChoiceDialog);
            BabelContext.palletDialog = new PalletDialog(palletDialog);
            BabelContext.pricingDialog = new PricingDialog(pricingDialog);
            BabelContext.infoDialog = new InfoDialog(infoDialog);
            BabelContext.productSearchDialog = new ProductSearchDialog(productSearchDialog);
            BabelContext.formToFrontDialog = new FormToFrontDialog(formToFrontDialog);
            BabelContext.settingsDialog = new SettingsDialog(settingsDialog);
            BabelContext.timer = timer;
        }

        public static void SetNewScanner(IScanner scanner) {
            // Replaces only the scanner; objects already holding the previous scanner keep it.
            BabelContext.scanner = scanner;
        }
    }
}
