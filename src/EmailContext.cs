/*
 * Builds a reminder email for one event and sends it through the SendGrid client, with the same
 * text in plain and HTML form. The class also holds a second shared mobile service client.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using SendGrid;
using SendGrid.Helpers.Mail;

namespace ProEventsApp
{
    public static class EmailContext
    {

        public const string SendGridAPIKey = "YOUR_SENDGRID_API_KEY";

        //! Update the below text if you want to send a different message body to the user.
        public static async Task SendEmailNoticeAsync(string emailTo, EventsDB Event)
        {
            // The host comes from the SENDGRID_HOST environment variable; if that variable is
            // unset, null is passed.
            var client = new SendGridClient(SendGridAPIKey, Environment.GetEnvironmentVariable("SENDGRID_HOST"));
            var plainTextContent = string.Format("You have an Event upcoming! \n" +
                "Event Name: {0}\n" +
                "Location: {1}\n" +
                "Date: {2} \n" +
                "Time: {3}\n" +
                "To find out more, please visit the app!", Event.EventName, Event.Location, Event.Date, Event.Time);
            var msg = new SendGridMessage()
            {
                From = new EmailAddress("do-not-reply@mailer.example", "ProEvents"),
                Subject = "ProEvents Event Reminder",
                PlainTextContent = plainTextContent,
                HtmlContent = "<strong>" + WebUtility.HtmlEncode(plainTextContent).Replace("\n", "<br />") + "</strong>"
            };
            msg.AddTo(new EmailAddress(emailTo, "User"));

            await client.SendEmailAsync(msg);
        }


        public static MobileServiceClient MobileService = new MobileServiceClient("https://events-backend.example");

    }
}
