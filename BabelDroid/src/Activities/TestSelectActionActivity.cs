/*
 * Android screen where a test outcome is recorded: it shows labels and dates, lets the user tick
 * whether the test passed and whether the test date is assigned, and hands a single OK click to a
 * delegate set from outside. ActionDate, CertNumber, NextImpDate and ScheduledTestDate are read
 * straight from their text fields on each access. The interface can only read the two check boxes,
 * not set them. Every property looks up its widget by id, so it works only after OnCreate has set
 * the layout.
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
    /// The screen of ITestSelectActionView.
    /// </summary>
    [Activity(Label = "TestSelectActionActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class TestSelectActionActivity : AActivity, ITestSelectActionView
    {
        /// <summary>
        /// Delegate for the OK button; it is read at click time, so reassigning it later replaces
        /// the handler without rewiring the button.
        /// </summary>
        private ButtonClicked _oKButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TestSelectAction);
            FindViewById<Button>(Resource.Id.TestSelectActionOk).Click += TestSelectActionOK_Click;
        }
        #endregion

        #region --- ITestSelectActionView impl. ---
        public ButtonClicked OKButtonClicked
        {
            get { return _oKButtonClicked; }
            set { _oKButtonClicked = value; }
        }

        public String ActionDate
        {
            get { return FindViewById<EditText>(Resource.Id.TestSelectActionActionDate).Text; }
            set { SetTextViewValue(Resource.Id.TestSelectActionActionDate, value); }
        }

        /// <summary>
        /// Read-only: the interface can query the tick but not set it, and the check box's Checked
        /// state is read on each access.
        /// </summary>
        public Boolean AssignTestDate
        {
            get { return FindViewById<CheckBox>(Resource.Id.TestSelectActionAssignTestDate).Checked; }
        }

        /// <summary>
        /// Sets the caption of the same check box that AssignTestDate reads, since a check box
        /// carries its own text.
        /// </summary>
        public String AssignTestDateText
        {
            set { SetTextViewValue(Resource.Id.TestSelectActionAssignTestDate, value); }
        }

        public String CertNumber
        {
            get { return FindViewById<EditText>(Resource.Id.TestSelectActionCertNumber).Text; }
            set { SetTextViewValue(Resource.Id.TestSelectActionCertNumber, value); }
        }

        public String CertNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.TestSelectActionCertNumberLabel, value); }
        }

        /// <summary>
        /// Write-only switch that shows or hides the certificate number field and its label
        /// together, so the two never get out of step.
        /// </summary>
        public Boolean CertNumberVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.TestSelectActionCertNumber, value);
                SetViewVisibility(Resource.Id.TestSelectActionCertNumberLabel, value);
            }
        }

        public String NextImpDate
        {
            get { return FindViewById<EditText>(Resource.Id.TestSelectActionNextImpDate).Text; }
            set { SetTextViewValue(Resource.Id.TestSelectActionNextImpDate, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.TestSelectActionOk, value); }
        }

        public String ScheduledTestDate
        {
            get { return FindViewById<EditText>(Resource.Id.TestSelectActionScheduledTestDate).Text; }
            set { SetTextViewValue(Resource.Id.TestSelectActionScheduledTestDate, value); }
        }

        public String ScheduledTestDateLabelText
        {
            set { SetTextViewValue(Resource.Id.TestSelectActionScheduledTestDateLabel, value); }
        }

        public String ScrapContainerText
        {
            set { SetTextViewValue(Resource.Id.TestSelectActionScrapContainer, value); }
        }

        public String TestDateLabelText
        {
            set { SetTextViewValue(Resource.Id.TestSelectActionTestDateLabel, value); }
        }

        public String TestOKText
        {
            set { SetTextViewValue(Resource.Id.TestSelectActionTestOK, value); }
        }

        /// <summary>
        /// Read-only and taken fresh from the check box on every access, so a caller reading it
        /// inside the OK delegate gets the state at that moment.
        /// </summary>
        public Boolean TestPassed
        {
            get { return FindViewById<CheckBox>(Resource.Id.TestSelectActionTestPassed).Checked; }
        }
        #endregion

        #region --- button clicked handlers ---
        private void TestSelectActionOK_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_oKButtonClicked);
        }
        #endregion
    }
}
