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
    /// The screen of IDeliveryEnterHeaderTextView.
    /// </summary>
    [Activity(Label = "DeliveryEnterHeaderTextActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryEnterHeaderTextActivity : AActivity, IDeliveryEnterHeaderTextView
    {
        private DeliveryHeaderTextIdSelected _textIdSelected;
        private ButtonClicked _resetButtonClicked;
        private ButtonClicked _okButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DeliveryEnterHeaderText);
            FindViewById<Button>(Resource.Id.DeliveryEnterHeaderTextReset).Click += DeliveryEnterHeaderTextReset_Click;
            FindViewById<Button>(Resource.Id.DeliveryEnterHeaderTextOk).Click += DeliveryEnterHeaderTextOk_Click;
        }
        #endregion

        #region --- IDeliveryEnterHeaderTextView impl. ---
        public string HeaderText
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryEnterHeaderTextHeader).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryEnterHeaderTextHeader, value); }
        }

        public DeliveryHeaderTextIdSelected TextIdSelected
        {
            get { return _textIdSelected; }
            set { _textIdSelected = value; }
        }

        public ButtonClicked ResetButtonClicked
        {
            get { return _resetButtonClicked; }
            set { _resetButtonClicked = value; }
        }

        public string TextIdLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterHeaderTextTextIdLabel, value); }
        }

        public string HeaderTextLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterHeaderTextHeaderTextLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterHeaderTextOk, value); }
        }

        public string ResetButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterHeaderTextReset, value); }
        }

        public ComboBoxItem SelectedId
        {
            get { throw new NotImplementedException(); }
        }  // TODO(gen)

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public void SetDefaultTextId(string textId)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void SetTextIds(IEnumerable<ComboBoxItem> textIds)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void ResetTextIds()
        {
            throw new NotImplementedException();  // TODO(gen)
        }
        #endregion

        #region --- button clicked handlers ---
        private void DeliveryEnterHeaderTextReset_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_resetButtonClicked);
        }

        private void DeliveryEnterHeaderTextOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
