/*
 * Holds a user's ID, username and password as strings.
 */
namespace ProEventsApp
{
    public class users
    {
        public string ID { get; set; }

        public string username { get; set; }

        public string password { get; set; }
    }
}
