/*
 * A screen with one plant entry field and an OK button: OK or Enter reads the typed plant and
 * passes it to the ReturnClaimFromPlantClicked delegate, run through PerformButtonClicked. The
 * label and button texts arrive through write-only properties. The storage location members only
 * fill a list that is never shown.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of ISortReturnClaimFromPlantView.
    /// </summary>
    [Activity(Label = "SortReturnClaimFromPlantActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortReturnClaimFromPlantActivity : AActivity, ISortReturnClaimFromPlantView
    {
        /// <summary>
        /// Null until the delegate is assigned; until then OK and Enter do nothing.
        /// </summary>
        private ReturnClaimFromPlantClicked _returnClaimFromPlantClicked;
        /// <summary>
        /// The storage locations the sort screens share (ISortView); this screen offers none, so
        /// the list is kept but not shown.
        /// </summary>
        private List<ComboBoxItem> _storageLocations = new List<ComboBoxItem>();

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SortReturnClaimFromPlant);
            // The layout must be set first, or FindViewById finds no button to wire.
            FindViewById<Button>(Resource.Id.SortReturnClaimFromPlantOK).Click += SortReturnClaimFromPlantOK_Click;
        }
        #endregion

        #region --- ISortReturnClaimFromPlantView impl. ---
        public String OKButtonText
        {
            set { SetTextViewValue(Resource.Id.SortReturnClaimFromPlantOK, value); }
        }

        public Boolean InitStorageLocations
        {
            // True while the list is empty, for example right after ResetStorageLocations.
            get { return _storageLocations.Count == 0; }
        }

        /// <summary>
        /// Enter does what OK does: the sorting of claims from the entered plant starts.
        /// </summary>
        public void PressEnter()
        {
            ReturnClaimFromPlant();
        }

        public void AddStorageLocation(ComboBoxItem newStoreLoc)
        {
            _storageLocations.Add(newStoreLoc);
        }

        public void ResetStorageLocations()
        {
            _storageLocations.Clear();
        }

        public ReturnClaimFromPlantClicked ReturnClaimFromPlantClicked
        {
            get { return _returnClaimFromPlantClicked; }
            set { _returnClaimFromPlantClicked = value; }
        }

        public String PlantLabelText
        {
            set { SetTextViewValue(Resource.Id.SortReturnClaimFromPlantPlantLabel, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void SortReturnClaimFromPlantOK_Click(object sender, EventArgs e)
        {
            ReturnClaimFromPlant();
        }

        /// <summary>
        /// Hands the entered plant (the plant the claims come from) to the action.
        /// </summary>
        private void ReturnClaimFromPlant()
        {
            // The local copy fixes the delegate at click time, so the lambda still calls it if the
            // property is reassigned or cleared before PerformButtonClicked runs it.
            ReturnClaimFromPlantClicked returnClaimFromPlantClicked = _returnClaimFromPlantClicked;
            if (returnClaimFromPlantClicked == null)
            {
                return;
            }
            // The text is read here, before the action is handed over, so the action gets the
            // value as it was at the click; an empty field is passed on as an empty string.
            string plantFrom = FindViewById<EditText>(Resource.Id.SortReturnClaimFromPlantPlant).Text;
            PerformButtonClicked(() => returnClaimFromPlantClicked(plantFrom));
        }
        #endregion
    }
}
