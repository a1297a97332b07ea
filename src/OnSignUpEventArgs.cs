using System;
namespace ProEventsApp
{
    /// <summary>
    /// Carries the sign-up form values. The constructor never sets zID, so it stays 0.
    /// </summary>
    public class OnSignUpEventArgs:EventArgs
    {
        public int zID;
        public string zUsername, zPassword, zConfirmPassword;
        public OnSignUpEventArgs(string username, string password, string confirmPassword)
        {
            zUsername = username;
            zPassword = password;
            zConfirmPassword = confirmPassword;
        }
    }
}
