/*
 * A profile record whose ID selects the row that UpdateProfile replaces in the UserProf table.
 */
namespace ProEventsApp
{
    public class UserProf
    {
        public string ID { get; set; }
        public string userID { get; set; }
        public string Username { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Email { get; set; }
        public string Profession { get; set; }
        public string County { get; set; }
        public string Description { get; set; }
    }
}
