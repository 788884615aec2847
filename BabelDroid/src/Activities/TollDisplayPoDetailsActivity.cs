/*
 * Read-only Android screen that shows the details of one purchase order: number, creator, vendor,
 * and validity start and end. Each value sits next to a label whose text is also supplied from
 * outside. Every property is write-only and pushes a string into its widget, so nothing the user
 * does here is read back. The only interaction is the OK button, whose click is forwarded to a
 * delegate that an outside caller sets through OkButtonClicked.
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
    /// The screen of ITollDisplayPoDetailsView.
    /// </summary>
    [Activity(Label = "TollDisplayPoDetailsActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class TollDisplayPoDetailsActivity : AActivity, ITollDisplayPoDetailsView
    {
        /// <summary>
        /// Null until assigned; the click handler reads this field when the button is pressed, not
        /// when OnCreate runs.
        /// </summary>
        private ButtonClicked _okButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TollDisplayPoDetails);
            // The OK handler is attached once here, after the layout exists; the delegate it calls
            // can change freely afterwards.
            FindViewById<Button>(Resource.Id.TollDisplayPoDetailsOk).Click += TollDisplayPoDetailsOk_Click;
        }
        #endregion

        #region --- ITollDisplayPoDetailsView impl. ---
        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        /// <summary>
        /// Setters like this one need OnCreate to have run, since the widget ids belong to the
        /// layout it sets.
        /// </summary>
        public String Creator
        {
            set { SetTextViewValue(Resource.Id.TollDisplayPoDetailsCreator, value); }
        }

        public String CreatorLabelText
        {
            set { SetTextViewValue(Resource.Id.TollDisplayPoDetailsCreatorLabel, value); }
        }

        public String Number
        {
            set { SetTextViewValue(Resource.Id.TollDisplayPoDetailsNumber, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.TollDisplayPoDetailsOk, value); }
        }

        public String PoNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.TollDisplayPoDetailsPoNumberLabel, value); }
        }

        public String ValidityEnd
        {
            set { SetTextViewValue(Resource.Id.TollDisplayPoDetailsValidityEnd, value); }
        }

        public String ValidityEndLabelText
        {
            set { SetTextViewValue(Resource.Id.TollDisplayPoDetailsValidityEndLabel, value); }
        }

        public String ValidityStart
        {
            set { SetTextViewValue(Resource.Id.TollDisplayPoDetailsValidityStart, value); }
        }

        public String ValidityStartLabelText
        {
            set { SetTextViewValue(Resource.Id.TollDisplayPoDetailsValidityStartLabel, value); }
        }

        public String Vendor
        {
            set { SetTextViewValue(Resource.Id.TollDisplayPoDetailsVendor, value); }
        }

        public String VendorLabelText
        {
            set { SetTextViewValue(Resource.Id.TollDisplayPoDetailsVendorLabel, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Hands over whatever delegate is stored at the moment of the click.
        /// </summary>
        private void TollDisplayPoDetailsOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
