/*
 * Binds the MdmArrangeBundle layout to the presenter's view interface. Finish and OK clicks are
 * forwarded to the delegates that the presenter assigns, and the presenter pushes label texts,
 * descriptions and the bottle quantity into the views. Barcode is the only value read back from
 * the screen. The CountBottles and MaxQtyBottles members and MaxQtyBottlesVisible have empty
 * setters, so values passed to them have no visible effect.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Vallalor.Babel.View;
using Vallalor.Babel.View.MasterData;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// Handles keyboard and orientation changes itself, so the bundle screen keeps its entered
    /// state on rotation.
    /// </summary>
    [Activity(Label = "MdmArrangeBundleActivity", ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MdmArrangeBundleActivity : AActivity, IMdmArrangeBundleView
    {
        /// <summary>
        /// Both delegates are null until the presenter assigns them; the click handlers pass
        /// whatever value is stored at click time to PerformButtonClicked.
        /// </summary>
        private ButtonClicked finishedButtonClicked = null;
        private ButtonClicked okButtonClicked = null;

        /// <summary>
        /// The click handlers are wired once here, and because they read the fields when clicked,
        /// the presenter can assign or replace the delegates at any time after this.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.MdmArrangeBundle);

            Button buttonFinish = FindViewById<Button>(Resource.Id.button_finish);
            Button buttonOk = FindViewById<Button>(Resource.Id.button_Ok);

            buttonFinish.Click += MdmArrangeBundleButtonFinish_Click;
            buttonOk.Click += MdmArrangeBundleButtonOk_Click;
        }

        #region MdmArrangeBundle Members
        public ButtonClicked FinishedButtonClicked
        {
            get
            {
                return finishedButtonClicked;
            }
            set
            {
                finishedButtonClicked = value;
            }
        }

        public ButtonClicked OkButtonClicked
        {
            get
            {
                return okButtonClicked;
            }
            set
            {
                okButtonClicked = value;
            }
        }
        #endregion

        #region private members
        private void MdmArrangeBundleButtonFinish_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(finishedButtonClicked);
        }

        private void MdmArrangeBundleButtonOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(okButtonClicked);
        }
        #endregion

        #region IMdmArrangeBundleView Members
        /// <summary>
        /// The getter reads the live EditText text, so it returns what the user typed or scanned,
        /// not only what the presenter last set.
        /// </summary>
        public string Barcode
        {
            set
            {
                SetTextViewValue(Resource.Id.editTextBarcode, value);
            }
            get
            {
                return FindViewById<EditText>(Resource.Id.editTextBarcode).Text;
            }
        }

        public string BarcodeLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewBarcode, value);
            }
        }

        public string BottleDescription
        {
            set
            {
                // An empty description is shown as "--"; a null value throws here.
                SetTextViewValue(Resource.Id.textViewBottleDescription, value.Equals(string.Empty) ? "--" : value);
            }
        }

        /// <summary>
        /// Same rule as BottleDescription: an empty text becomes "--", and null throws.
        /// </summary>
        public string BundleDescription
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewBundleDescription, value.Equals(string.Empty) ? "--" : value);
            }
        }

        /// <summary>
        /// CountBottles, MaxQtyBottles and related members are accepted but not shown on this
        /// screen.
        /// </summary>
        public string CountBottles
        {
            set { }
        }

        public string FinishButtonText
        {
            set
            {
                SetTextViewValue(Resource.Id.button_finish, value);
            }
        }

        public string MaxQtyBottles
        {
            set { }
        }

        public string MaxQtyBottlesLabelText
        {
            set { }
        }

        public string OkButtonText
        {
            set
            {
                SetTextViewValue(Resource.Id.button_Ok, value);
            }
        }

        public string OverviewLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewOverview, value);
            }
        }

        public string ProductBottlesLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewProductBottles, value);
            }
        }

        public string ProductBundleLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewProductBundle, value);
            }
        }

        /// <summary>
        /// Write-only: the quantity is shown in an edit field, but this view never reads it back.
        /// </summary>
        public string QtyBottles
        {
            set
            {
                SetTextViewValue(Resource.Id.editTextQtyBottles, value);
            }
        }

        public string QtyBottlesLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewQtyBottles, value);
            }
        }

        /// <summary>
        /// Empty setter: the layout has no maximum-quantity views to show or hide.
        /// </summary>
        public bool MaxQtyBottlesVisible
        {
            set
            {
            }
        }
        #endregion
    }
}
