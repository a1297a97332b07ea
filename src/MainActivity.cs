/*
 * Runs sign-in and sign-up against the mobile backend and records the signed-in member in the
 * UserInfo preferences. Sign-in looks for a users row matching both typed fields. Sign-up opens
 * DialogSignUp, whose SignUpComplete event brings the typed values back here to be checked, saved
 * as a users row plus an empty UserProf, and stored. Both paths commit the preferences before
 * starting the next activity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Microsoft.WindowsAzure.MobileServices;

namespace ProEventsApp
{
    /// <summary>
    /// The sign-in screen: the launcher, and where every Log out lands.
    /// </summary>
    [Activity(Label = "ProEvents", MainLauncher = true)]
    public class MainActivity : Activity
    {
        /// <summary>
        /// Static, so every MainActivity instance shares one client, reachable as
        /// MainActivity.Client.
        /// </summary>
        public static MobileServiceClient Client = new MobileServiceClient("https://mobile-backend.example");
        static ISharedPreferences pref = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        ISharedPreferencesEditor edit = pref.Edit();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Main);

            View btnSignIn = FindViewById(Resource.Id.btnSignIn);
            View btnSignUp = FindViewById(Resource.Id.btnSignUp);
            btnSignIn.Click += SignInProcess;
            btnSignUp.Click += SignUpProcess;
        }

        private async void SignInProcess(object sender, EventArgs e)
        {
            EditText txtUsername = FindViewById<EditText>(Resource.Id.txtUsername);
            EditText txtPassword = FindViewById<EditText>(Resource.Id.txtPassword);
            CurrentPlatform.Init();
            List<users> user;
            try
            {
                // The Where filter is sent to the backend, which returns only rows matching both
                // username and password. A network or server failure lands in the catch, and
                // nothing is stored.
                user = await Client.GetTable<users>().Where(x => x.username == txtUsername.Text && x.password == txtPassword.Text).ToListAsync();
            }
            catch
            {
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                return;
            }
            if (user.Count == 0)
            {
                Toast.MakeText(this, "Incorrect username or password", ToastLength.Short).Show();
                return;
            }
            // Sign-in stores only Username, not UserID or ID, and takes the first matching row.
            edit.PutString("Username", user[0].username);
            edit.Commit();
            StartActivity(typeof(MainProfile));
        }

        private void SignUpProcess(object sender, EventArgs e)
        {
            DialogSignUp signUpDialog = new DialogSignUp();
            // Each tap makes a new dialog, and each dialog gets a single subscription to
            // SignUpComplete.
            signUpDialog.SignUpComplete += SignUpComplete;
            signUpDialog.Show(FragmentManager, "dialog fragment");
        }

        /// <summary>
        /// Saves the new member and an empty profile, then opens UpdateProfile to fill it in.
        /// </summary>
        private async void SignUpComplete(object sender, OnSignUpEventArgs e)
        {
            // Checked before any network call, so a mismatch costs no round trip and leaves the
            // backend untouched.
            if (e.Password != e.ConfirmPassword)
            {
                Toast.MakeText(this, "Passwords do not match", ToastLength.Short).Show();
                return;
            }
            CurrentPlatform.Init();
            var table = Client.GetTable<users>();
            users user = new users() { username = e.Username, password = e.Password };
            UserProf prof;
            try
            {
                List<users> taken = await table.Where(x => x.username == e.Username).ToListAsync();
                if (taken.Count > 0)
                {
                    Toast.MakeText(this, "Username already taken", ToastLength.Short).Show();
                    return;
                }
                // InsertAsync fills user.ID from the backend's reply. That is why the profile,
                // keyed by userID, is built only after this call.
                await table.InsertAsync(user);
                prof = new UserProf() { userID = user.ID, Username = e.Username };
                await Client.GetTable<UserProf>().InsertAsync(prof);
            }
            catch
            {
                // Reached if the name check or either insert fails. A users row that was already
                // inserted stays in place, and no preference is written.
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                return;
            }
            edit.PutString("Username", e.Username);
            edit.PutString("UserID", user.ID);
            edit.PutString("ID", prof.ID);
            edit.Commit();
            StartActivity(typeof(UpdateProfile));
        }
    }
}
