/*
 * Lets the user set a new password by typing it twice. The presenter fills the captions through
 * the write-only text properties, reads both entries through NewPasswd and ReenteredPasswd, and
 * registers the OK action in OkButtonClicked. OnCreate loads the layout and hooks the OK button,
 * whose handler reads the stored delegate only when the button is clicked, so the action may be
 * assigned before or after the screen is created.
 */
using System;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Content.PM;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// Change of the initial password after the login: the new password is entered twice.
    /// </summary>
    [Activity(Label = "change password", ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class GlChangePasswdActivity : AActivity, IGlChangePasswdView
    {
        /// <summary>
        /// The OK action, which is null until the presenter assigns it and is passed unchecked to
        /// PerformButtonClicked.
        /// </summary>
        private ButtonClicked okButtonClicked;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Inherited flag of AActivity, set before the layout is loaded.
            showSoftInput = true;

            SetContentView(Resource.Layout.GlChangePasswd);

            Button okButton = FindViewById<Button>(Resource.Id.buttonOk);
            okButton.Click += GlChangePasswdActivity_Click;
        }

        private void GlChangePasswdActivity_Click(object sender, EventArgs e)
        {
            // The field is read at click time, so the most recently assigned delegate is the one
            // handed on.
            PerformButtonClicked(okButtonClicked);
        }

        /// <summary>
        /// The first entry takes the focus until it is filled.
        /// </summary>
        public override void SetInputFocus()
        {
            // Only an exactly empty first entry keeps the focus there; a value of just spaces
            // counts as filled and moves the focus to the re-entry field.
            if (NewPasswd.Equals(string.Empty))
                SetFocus(Resource.Id.editTextNewPasswd);
            else
                SetFocus(Resource.Id.editTextReenterPasswd);
        }

        #region IGlChangePasswdView Members
        public string Message1LabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewMessage1, value);
            }
        }

        public string Message2LabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewMessage2, value);
            }
        }

        public string PasswdLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewNewPasswd, value);
            }
        }

        public string ReenterPasswdLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewReenterPasswd, value);
            }
        }

        public string OkButtonText
        {
            set
            {
                // A Button is a TextView on Android, so the same text helper sets its caption.
                SetTextViewValue(Resource.Id.buttonOk, value);
            }
        }

        public string NewPasswd
        {
            get
            {
                // Read from the widget on each access with nothing cached, so the value is
                // whatever the field holds now.
                return FindViewById<EditText>(Resource.Id.editTextNewPasswd).Text;
            }

            set
            {
                SetTextViewValue(Resource.Id.editTextNewPasswd, value);
            }
        }

        public string ReenteredPasswd
        {
            get
            {
                return FindViewById<EditText>(Resource.Id.editTextReenterPasswd).Text;
            }

            set
            {
                SetTextViewValue(Resource.Id.editTextReenterPasswd, value);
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
    }
}
