using System;
using System.IO;
using System.Text.Json.Nodes;
using AndroidStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProEventsApp.Tests
{
    /// <summary>
    /// Drives the app on the device stand-in from its launcher, with a table store of its own.
    /// </summary>
    public abstract class DeviceTest : IDisposable
    {
        readonly string store = Path.Combine(Path.GetTempPath(), "proevents-" + Guid.NewGuid().ToString("N") + ".json");
        protected readonly Device device;

        protected DeviceTest()
        {
            Environment.SetEnvironmentVariable("MOBILE_SERVICE_STORE", store);
            device = new Device(typeof(MainActivity).Assembly);
            device.Start();
        }

        /// <summary>Performs the actions and gives the screen after the last.</summary>
        protected string Do(params string[] actions)
        {
            string screen = null;
            foreach (var action in actions)
            {
                screen = device.Do(action);
            }
            return screen;
        }

        /// <summary>Signs a member up and fills in the profile, back on the sign-in screen.</summary>
        protected void Member(string name, string profession, string county, string email = "")
        {
            Do("click btnSignUp", "type txtUsername " + name, "type txtPassword " + name + "-pw", "type txtConfirmPassword " + name + "-pw",
                "click btnDialogSignup", "type firstnameP " + name, "type lastnameP Smith", "type emailP " + email,
                "select professionSpinnerP " + profession, "select locationSpinnerP " + county, "type descriptionP About " + name, "click saveBtnP");
        }

        protected string SignIn(string name)
        {
            return Do("type txtUsername " + name, "type txtPassword " + name + "-pw", "click btnSignIn");
        }

        /// <summary>Signs the member in, creates an event and logs out.</summary>
        protected void HostEvent(string member, string name, string category, string county)
        {
            SignIn(member);
            Do("click eventsBTN", "click btnCreate", "type et_eventName " + name, "select eventLocation " + county, "type txt_venueLocation 1 Main St",
                "click btn_EventDate", "date 2027-03-05", "click btn_EventTime", "time 14:30", "select eventCategory " + category,
                "type et_createEventDesc About " + name, "click btn_EventSave", "click btnLogout");
        }

        /// <summary>Signs the member in, follows the first event of the category that search finds, and logs out.</summary>
        protected void FollowEvent(string member, string category)
        {
            SignIn(member);
            Do("click eventsBTN", "click searchEvents", "select spnSearchEvents " + category, "tap myListView 0", "menu Follow", "click btnLogout");
        }

        /// <summary>Performs the actions while every call to the back end fails, and gives the screen after the last.</summary>
        protected string WhileBackEndFails(params string[] actions)
        {
            var down = store + ".down";
            File.WriteAllText(down, "503 Service Unavailable");
            Environment.SetEnvironmentVariable("MOBILE_SERVICE_STORE", down);
            try
            {
                return Do(actions);
            }
            finally
            {
                Environment.SetEnvironmentVariable("MOBILE_SERVICE_STORE", store);
                File.Delete(down);
            }
        }

        protected JsonArray Rows(string table)
        {
            return File.Exists(store) ? JsonNode.Parse(File.ReadAllText(store))[table]?.AsArray() ?? new JsonArray() : new JsonArray();
        }

        public void Dispose()
        {
            File.Delete(store);
        }
    }
}
