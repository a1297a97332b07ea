/*
 * Collects a username, password and confirmation in a dialog and passes them, unchecked, to
 * whoever subscribes to SignUpComplete. MainActivity creates the dialog, subscribes to it, and
 * does the checking and saving itself.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace ProEventsApp
{
    /// <summary>
    /// The sign-up form; it hands what was typed to MainActivity through SignUpComplete.
    /// </summary>
    public class DialogSignUp : DialogFragment
    {
        private EditText txtUsername;
        private EditText txtPassword;
        private EditText txtConfirmPassword;

        public event EventHandler<OnSignUpEventArgs> SignUpComplete;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated with attachToRoot false: the fragment, not this method, adds the returned
            // view to its container.
            View view = inflater.Inflate(Resource.Layout.Dialog_Sign_Up, container, false);
            txtUsername = view.FindViewById<EditText>(Resource.Id.txtUsername);
            txtPassword = view.FindViewById<EditText>(Resource.Id.txtPassword);
            txtConfirmPassword = view.FindViewById<EditText>(Resource.Id.txtConfirmPassword);
            View btnDialogSignup = view.FindViewById(Resource.Id.btnDialogSignup);
            btnDialogSignup.Click += BtnDialogSignup_Click;
            return view;
        }

        private void BtnDialogSignup_Click(object sender, EventArgs e)
        {
            // Raised before Dismiss, so subscribers get the texts as typed. With no subscriber
            // nothing is raised, and the dialog closes either way, even if the passwords differ.
            SignUpComplete?.Invoke(this, new OnSignUpEventArgs(txtUsername.Text, txtPassword.Text, txtConfirmPassword.Text));
            Dismiss();
        }
    }
}
