/*
 * Displays read-only processing information. It shows values such as AeDat, AeNam, ErDat, ErNam,
 * batch number, plant, stock type and storage location, each beside a caption, grouped under
 * captions for change data, initial work data and movement data. Every member except
 * CloseButtonClicked is a setter-only String property that writes one text view by resource id.
 * The presenter therefore pushes values in and nothing is read back. The only user action is
 * Close, which is passed to the delegate assigned at click time.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IMdmShowProcessingInfoView.
    /// </summary>
    [Activity(Label = "MdmShowProcessingInfoActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class MdmShowProcessingInfoActivity : AActivity, IMdmShowProcessingInfoView
    {
        /// <summary>
        /// Sole delegate of this screen. The handler reads it at click time, so it can be set after
        /// OnCreate.
        /// </summary>
        private ButtonClicked _closeButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MdmShowProcessingInfo);
            FindViewById<Button>(Resource.Id.MdmShowProcessingInfoClose).Click += MdmShowProcessingInfoClose_Click;
        }
        #endregion

        #region --- IMdmShowProcessingInfoView impl. ---
        public ButtonClicked CloseButtonClicked
        {
            get { return _closeButtonClicked; }
            set { _closeButtonClicked = value; }
        }

        public String AeDat
        {
            // Written to its text view as given, with no formatting here, so the presenter must
            // supply the final display text.
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoAeDat, value); }
        }

        public String AeNam
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoAeNam, value); }
        }

        public String BatchLabelText
        {
            // Captions and values use separate setters and views; this caption pairs with
            // BatchNumber below.
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoBatchLabel, value); }
        }

        public String BatchNumber
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoBatchNumber, value); }
        }

        public String ChangeDataLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoChangeDataLabel, value); }
        }

        public String CloseButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoClose, value); }
        }

        public String DateLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoDateLabel, value); }
        }

        public String ErDat
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoErDat, value); }
        }

        public String ErNam
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoErNam, value); }
        }

        public String FromLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoFromLabel, value); }
        }

        public String InitialWorkDataLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoInitialWorkDataLabel, value); }
        }

        public String InternalBatchLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoInternalBatchLabel, value); }
        }

        public String LastMvtLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoLastMvtLabel, value); }
        }

        public String LastMvtValueLabelText
        {
            // Its view id holds both "Value" and "Label". There is no other last-movement
            // property, so this is the only last-movement text besides LastMvtLabelText.
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoLastMvtValueLabel, value); }
        }

        public String MovementDataLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoMovementDataLabel, value); }
        }

        public String Plant
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoPlant, value); }
        }

        public String PlantLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoPlantLabel, value); }
        }

        public String Stocktype
        {
            // Takes the text the presenter gives; the casing of Stocktype and Storagelocation
            // differs from their caption properties, so keep the names exactly as they stand when
            // binding.
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoStocktype, value); }
        }

        public String StocktypeLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoStocktypeLabel, value); }
        }

        public String Storagelocation
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoStoragelocation, value); }
        }

        public String StorageLocationLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowProcessingInfoStorageLocationLabel, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void MdmShowProcessingInfoClose_Click(object sender, EventArgs e)
        {
            // Close is only reported through PerformButtonClicked; this handler does not finish
            // the activity itself.
            PerformButtonClicked(_closeButtonClicked);
        }
        #endregion
    }
}
