/*
 * Defines a bundle arranging screen that is almost entirely output. Apart from the readable and
 * writable Barcode and the Finished and OK slots, every member is a write-only string or flag.
 * Counts such as CountBottles, QtyBottles and MaxQtyBottles are passed as strings, so any number
 * formatting is done before the value reaches the view.
 */
using Vallalor.Babel.Util;

namespace Vallalor.Babel.View.MasterData
{
    public interface IMdmArrangeBundleView : IBabelView
    {
        ButtonClicked FinishedButtonClicked
        {
            get;
            set;
        }

        ButtonClicked OkButtonClicked
        {
            get;
            set;
        }

        string Barcode
        {
            get;
            set;
        }

        string BarcodeLabelText
        {
            set;
        }

        string BottleDescription
        {
            set;
        }

        string BundleDescription
        {
            set;
        }

        string CountBottles
        {
            set;
        }

        string FinishButtonText
        {
            set;
        }

        string MaxQtyBottles
        {
            set;
        }

        string MaxQtyBottlesLabelText
        {
            set;
        }

        /// <summary>
        /// Has no getter, so the view cannot report whether the maximum is currently shown.
        /// </summary>
        bool MaxQtyBottlesVisible
        {
            set;
        }

        string OkButtonText
        {
            set;
        }

        string OverviewLabelText
        {
            set;
        }

        string ProductBottlesLabelText
        {
            set;
        }

        string ProductBundleLabelText
        {
            set;
        }

        string QtyBottles
        {
            set;
        }

        string QtyBottlesLabelText
        {
            set;
        }
    }
}
