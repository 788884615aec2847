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
    /// The screen of IGlEnterQuantityView.
    /// </summary>
    [Activity(Label = "GlEnterQuantityActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class GlEnterQuantityActivity : AActivity, IGlEnterQuantityView
    {
        private QuantityButtonClicked _addButtonClicked;
        private QuantityButtonClicked _removeButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.GlEnterQuantity);

        }
        #endregion

        #region --- IGlEnterQuantityView impl. ---
        public string ProductLabelText
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityProductLabel, value); }
        }

        public string UnitLabelText
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityUnitLabel, value); }
        }

        public string BatchLabelText
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityBatchLabel, value); }
        }

        public string Product
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityProduct, value); }
        }

        public string Quantity
        {
            get { return FindViewById<EditText>(Resource.Id.GlEnterQuantityQuantity).Text; }
            set { SetTextViewValue(Resource.Id.GlEnterQuantityQuantity, value); }
        }

        public string BatchNumber
        {
            get { return FindViewById<EditText>(Resource.Id.GlEnterQuantityBatchNumber).Text; }
            set { SetTextViewValue(Resource.Id.GlEnterQuantityBatchNumber, value); }
        }

        public bool RemoveButtonVisible
        {
            set { SetViewVisibility(Resource.Id.GlEnterQuantityRemove, value); }
        }

        public bool BatchVisible
        {
            get { return GetVisibility(FindViewById(Resource.Id.GlEnterQuantityBatchLabel).Visibility); }
            set { SetViewVisibility(Resource.Id.GlEnterQuantityBatchLabel, value); }
        }

        public string QtyLabelText
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityQtyLabel, value); }
        }

        public string AddButtonText
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityAdd, value); }
        }

        public string RemoveButtonText
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityRemove, value); }
        }

        public QuantityButtonClicked AddButtonClicked
        {
            get { return _addButtonClicked; }
            set { _addButtonClicked = value; }
        }

        public QuantityButtonClicked RemoveButtonClicked
        {
            get { return _removeButtonClicked; }
            set { _removeButtonClicked = value; }
        }

        public void SetAutoCompleteDataSource(IEnumerable<string> source)
        {
            throw new NotImplementedException();  // TODO(gen)
        }
        #endregion

        #region --- button clicked handlers ---

        #endregion
    }
}
