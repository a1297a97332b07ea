/*
 * Starts MailServer.dll as a child process on a free loopback port with mail written to a
 * temporary outbox file, then drives the app to send an event reminder and checks what lands in
 * the outbox. The test builds members, an event and follows through inherited helpers, expects one
 * failed send before a successful one, and always undoes the environment variable, process and
 * file in the finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace ProEventsApp.Tests
{
    /// <summary>
    /// The e-mail reminder, sent through SendGrid to the mail stand-in started on this machine.
    /// </summary>
    public class MailTests : DeviceTest
    {
        [Fact]
        public void SendNotificationMailsEachFollowerWithAnEmail()
        {
            // A fresh GUID in the name keeps concurrent or repeated runs from reading each other's
            // mail.
            var outbox = Path.Combine(Path.GetTempPath(), "proevents-outbox-" + Guid.NewGuid().ToString("N") + ".txt");
            // Binding port 0 lets the OS choose a free port, which is read and released so the
            // server can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "MailServer.dll"));
            start.ArgumentList.Add("--urls");
            start.ArgumentList.Add("http://127.0.0.1:" + port);
            start.Environment["MAIL_OUTBOX"] = outbox;
            using var server = Process.Start(start);
            // The empty handlers plus the Begin reads drain the redirected streams so the child
            // never stalls on a full pipe.
            server.OutputDataReceived += (s, e) => { };
            server.ErrorDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            try
            {
                // Polls up to 100 times at 200 ms, about 20 seconds, and carries on even if the
                // server never answers.
                for (int i = 0; i < 100 && !Listening(port); i++)
                {
                    Thread.Sleep(200);
                }
                Environment.SetEnvironmentVariable("SENDGRID_HOST", "http://127.0.0.1:" + port);

                Member("ann", "Music", "Dublin");
                Member("bob", "Art", "Cork", "bob@example.org");
                Member("cat", "Art", "Cork", "cat@example.org");
                Member("dan", "Art", "Cork");
                HostEvent("ann", "Jazz Night", "Music", "Dublin");
                FollowEvent("bob", "Music");
                FollowEvent("cat", "Music");
                FollowEvent("dan", "Music");
                SignIn("ann");
                Do("click eventsBTN", "click myEvents", "tap myListViewEP 0");
                Assert.Contains("toast: An error has occured, please try again.", WhileBackEndFails("menu SendNotification"));
                var screen = Do("tap myListViewEP 0", "menu SendNotification");
                Assert.Contains("toast: Success", screen);

                var mail = File.ReadAllText(outbox);
                // Only bob and cat gave addresses, so dan is skipped and exactly two To: headers
                // are expected.
                Assert.Equal(2, Regex.Matches(mail, "^To: ", RegexOptions.Multiline).Count);
                Assert.Contains("To: bob@example.org\nSubject: ProEvents Event Reminder", mail);
                Assert.Contains("To: cat@example.org\n", mail);
                // Date and time use the current culture's formats, matching how the mail text is
                // expected to render them.
                Assert.Contains("Event Name: Jazz Night\nLocation: Dublin\nDate: " + new DateTime(2027, 3, 5).ToLongDateString() + " \nTime: "
                    + new DateTime(1, 1, 1, 14, 30, 0).ToShortTimeString() + "\n", mail);
            }
            finally
            {
                // Cleared so later tests do not send to a server that is about to be killed.
                Environment.SetEnvironmentVariable("SENDGRID_HOST", null);
                server.Kill();
                File.Delete(outbox);
            }
        }

        /// <summary>
        /// A successful connect means the server is accepting; a refused connect throws
        /// SocketException and yields false.
        /// </summary>
        static bool Listening(int port)
        {
            try
            {
                using var client = new TcpClient("127.0.0.1", port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
