/*
 * Lets the user choose one of five container kinds (bottles, pallets, bundles, dry ice boxes or a
 * generic container) or cancel. Each choice is its own button wired to its own ButtonClicked
 * delegate. The presenter sets every caption, assigns the delegates, and can hide the pallets, dry
 * ice boxes and generic container buttons. Bottles, bundles and cancel have no visibility setter
 * here and keep the state the layout gives them. Nothing is read back from the screen: the chosen
 * kind is known only from which delegate runs. Handlers read their delegate field at click time,
 * so the delegates may be assigned after OnCreate.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.MasterData;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IMdmSelectContainerTypeView.
    /// </summary>
    [Activity(Label = "MdmSelectContainerTypeActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class MdmSelectContainerTypeActivity : AActivity, IMdmSelectContainerTypeView
    {
        /// <summary>
        /// Six delegates, one per button. Each is set through its property and passed unchanged to
        /// PerformButtonClicked by the matching handler.
        /// </summary>
        private ButtonClicked _bottlesButtonClicked;
        private ButtonClicked _palletsButtonClicked;
        private ButtonClicked _bundlesButtonClicked;
        private ButtonClicked _dryIceBoxesButtonClicked;
        private ButtonClicked _genericContainerButtonClicked;
        private ButtonClicked _cancelButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MdmSelectContainerType);
            // Each id must exist in the MdmSelectContainerType layout, because the FindViewById
            // result is used without a null check.
            FindViewById<Button>(Resource.Id.MdmSelectContainerTypeBottles).Click += MdmSelectContainerTypeBottles_Click;
            FindViewById<Button>(Resource.Id.MdmSelectContainerTypePallets).Click += MdmSelectContainerTypePallets_Click;
            FindViewById<Button>(Resource.Id.MdmSelectContainerTypeBundles).Click += MdmSelectContainerTypeBundles_Click;
            FindViewById<Button>(Resource.Id.MdmSelectContainerTypeDryIceBoxes).Click += MdmSelectContainerTypeDryIceBoxes_Click;
            FindViewById<Button>(Resource.Id.MdmSelectContainerTypeGenericContainer).Click += MdmSelectContainerTypeGenericContainer_Click;
            FindViewById<Button>(Resource.Id.MdmSelectContainerTypeCancel).Click += MdmSelectContainerTypeCancel_Click;
        }
        #endregion

        #region --- IMdmSelectContainerTypeView impl. ---
        public string BottlesButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmSelectContainerTypeBottles, value); }
        }

        public string PalletsButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmSelectContainerTypePallets, value); }
        }

        public string BundlesButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmSelectContainerTypeBundles, value); }
        }

        public string DryIceBoxesButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmSelectContainerTypeDryIceBoxes, value); }
        }

        public string GenericContainerButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmSelectContainerTypeGenericContainer, value); }
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmSelectContainerTypeCancel, value); }
        }

        public bool PalletsVisible
        {
            // Only shows or hides the pallets button; its delegate is left as it is.
            set { SetViewVisibility(Resource.Id.MdmSelectContainerTypePallets, value); }
        }

        /// <summary>
        /// Despite its name, this switches the dry ice boxes button.
        /// </summary>
        public bool IceBinsVisible
        {
            set { SetViewVisibility(Resource.Id.MdmSelectContainerTypeDryIceBoxes, value); }
        }

        public bool GenericContainerVisible
        {
            // Switches only the generic container button; the other choices are not affected.
            set { SetViewVisibility(Resource.Id.MdmSelectContainerTypeGenericContainer, value); }
        }

        public ButtonClicked BottlesButtonClicked
        {
            get { return _bottlesButtonClicked; }
            set { _bottlesButtonClicked = value; }
        }

        public ButtonClicked PalletsButtonClicked
        {
            get { return _palletsButtonClicked; }
            set { _palletsButtonClicked = value; }
        }

        public ButtonClicked BundlesButtonClicked
        {
            get { return _bundlesButtonClicked; }
            set { _bundlesButtonClicked = value; }
        }

        public ButtonClicked DryIceBoxesButtonClicked
        {
            get { return _dryIceBoxesButtonClicked; }
            set { _dryIceBoxesButtonClicked = value; }
        }

        public ButtonClicked GenericContainerButtonClicked
        {
            get { return _genericContainerButtonClicked; }
            set { _genericContainerButtonClicked = value; }
        }

        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }
        #endregion

        #region --- button clicked handlers ---
        private void MdmSelectContainerTypeBottles_Click(object sender, EventArgs e)
        {
            // The delegate is read as it stands now, so a delegate replaced by the presenter takes
            // effect on the next click.
            PerformButtonClicked(_bottlesButtonClicked);
        }

        private void MdmSelectContainerTypePallets_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_palletsButtonClicked);
        }

        private void MdmSelectContainerTypeBundles_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_bundlesButtonClicked);
        }

        private void MdmSelectContainerTypeDryIceBoxes_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_dryIceBoxesButtonClicked);
        }

        private void MdmSelectContainerTypeGenericContainer_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_genericContainerButtonClicked);
        }

        private void MdmSelectContainerTypeCancel_Click(object sender, EventArgs e)
        {
            // Cancel goes to its own delegate like every other choice; nothing in this handler
            // closes the screen.
            PerformButtonClicked(_cancelButtonClicked);
        }
        #endregion
    }
}
