using System;
namespace ProEventsApp
{
    /// <summary>
    /// Carries the sign-up form values. The constructor never sets ID, so it stays 0.
    /// </summary>
    public class OnSignUpEventArgs:EventArgs
    {
        public int ID;
        public string Username, Password, ConfirmPassword;
        public OnSignUpEventArgs(string username, string password, string confirmPassword)
        {
            Username = username;
            Password = password;
            ConfirmPassword = confirmPassword;
        }
    }
}
