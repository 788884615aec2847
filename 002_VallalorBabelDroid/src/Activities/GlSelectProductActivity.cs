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
    /// The screen of IGlSelectProductView.
    /// </summary>
    [Activity(Label = "GlSelectProductActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class GlSelectProductActivity : AActivity, IGlSelectProductView
    {
        private ButtonClicked _cancelButtonClicked;
        private ButtonClicked _okButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.GlSelectProduct);
            FindViewById<Button>(Resource.Id.GlSelectProductCancel).Click += GlSelectProductCancel_Click;
            FindViewById<Button>(Resource.Id.GlSelectProductOk).Click += GlSelectProductOk_Click;
        }
        #endregion

        #region --- IGlSelectProductView impl. ---
        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.GlSelectProductCancel, value); }
        }

        public object DataSource
        {
            set { throw new NotImplementedException(); }
        }  // TODO(gen)

        public string DisplayMember
        {
            set { SetTextViewValue(Resource.Id.GlSelectProductDisplayMember, value); }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.GlSelectProductOk, value); }
        }

        public int ProductCount
        {
            get { throw new NotImplementedException(); }
        }  // TODO(gen)

        public string SelectedMatNr
        {
            get { return FindViewById<EditText>(Resource.Id.GlSelectProductSelectedMatNr).Text; }
        }

        public string ValueMember
        {
            set { SetTextViewValue(Resource.Id.GlSelectProductValueMember, value); }
        }

        public string ProductNoColumnTitle
        {
            set { SetTextViewValue(Resource.Id.GlSelectProductProductNoColumnTitle, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void GlSelectProductCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }

        private void GlSelectProductOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
