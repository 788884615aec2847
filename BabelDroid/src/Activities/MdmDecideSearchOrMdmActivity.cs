/*
 * Asks the user whether to create new master data or search existing data, with two checkboxes
 * whose state the presenter reads afterwards. OnCreate connects the create and search buttons to
 * handlers that pass the current delegate to PerformButtonClicked. Setter properties let the
 * presenter set every caption and show or hide each checkbox. The checkbox getters read the
 * widgets at the moment they are called.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Vallalor.Babel.View;
using Vallalor.Babel.View.MasterData;

namespace Vallalor.Babel.Droid.Activities
{
    [Activity(Label = "MdmDecideSearchOrMdmActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class MdmDecideSearchOrMdmActivity : AActivity, IMdmDecideSearchOrMdmView
    {
        #region Private Fields

        ButtonClicked cancelButtonClicked = null;
        ButtonClicked createButtonClicked = null;
        ButtonClicked searchButtonClicked = null;

        #endregion Private Fields

        #region Protected Methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The buttons can only be found after this layout is inflated.
            SetContentView(Resource.Layout.mdm_create_or_search);

            Button buttonCreate = FindViewById<Button>(Resource.Id.btnMdmDecisionCreateNewMdm);
            buttonCreate.Click += MdmDecideSearchOrMdmButtonCreate_Click;

            Button buttonSearch = FindViewById<Button>(Resource.Id.btnMdmDecisionSearchMdm);
            buttonSearch.Click += MdmDecideSearchOrMdmButtonSearch_Click;
        }

        #endregion Protected Methods

        #region IMdmDecideSearchOrMdmView Member

        public ButtonClicked CancelButtonClicked
        {
            get { return cancelButtonClicked; }
            set { cancelButtonClicked = value; }
        }

        public ButtonClicked CreateButtonClicked
        {
            get { return createButtonClicked; }
            set { createButtonClicked = value; }
        }

        public ButtonClicked SearchButtonClicked
        {
            get { return searchButtonClicked; }
            set { searchButtonClicked = value; }
        }

        /// <summary>
        /// The delegate field is read at click time, so it may be assigned after OnCreate.
        /// </summary>
        void MdmDecideSearchOrMdmButtonCreate_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(createButtonClicked);
        }

        void MdmDecideSearchOrMdmButtonSearch_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(searchButtonClicked);
        }

        public string BookSapCheckBoxText
        {
            // A CheckBox is a TextView subclass in Android, so the text helper sets its caption.
            set { SetTextViewValue(Resource.Id.chkMdmDecideSearchOrMdmBooksap, value); }
        }

        public string CancelButtonText
        {
            set { }
        }

        public string CreateButtonText
        {
            set { SetTextViewValue(Resource.Id.btnMdmDecisionCreateNewMdm, value); }
        }

        public string MessageLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmDecideCreateOrSearchMdmDecideMessage, value); }
        }

        public string SearchButtonText
        {
            set { SetTextViewValue(Resource.Id.btnMdmDecisionSearchMdm, value); }
        }

        public string WithTemplateCheckBoxText
        {
            set { SetTextViewValue(Resource.Id.chkMdmDecideSearchOrMdmWithTemplates, value); }
        }

        public bool BookSapCheckBoxChecked
        {
            // Read from the widget on each call, so it reflects the box at that moment. Nothing
            // here caches the state or listens for changes.
            get { return FindViewById<global::Android.Widget.CheckBox>(Resource.Id.chkMdmDecideSearchOrMdmBooksap).Checked; }
        }

        public bool BookSapCheckBoxVisible
        {
            // Hiding a checkbox does not change its Checked state, so BookSapCheckBoxChecked still
            // returns the last value after the box is hidden. The same holds for
            // WithTemplateCheckBoxVisible.
            set { SetViewVisibility(Resource.Id.chkMdmDecideSearchOrMdmBooksap, value); }
        }

        public bool WithTemplateCheckBoxChecked
        {
            get { return FindViewById<global::Android.Widget.CheckBox>(Resource.Id.chkMdmDecideSearchOrMdmWithTemplates).Checked; }
        }

        public bool WithTemplateCheckBoxVisible
        {
            set { SetViewVisibility(Resource.Id.chkMdmDecideSearchOrMdmWithTemplates, value); }
        }

        #endregion IMdmDecideSearchOrMdmView Member
    }
}
