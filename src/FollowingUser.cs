namespace ProEventsApp
{
    /// <summary>
    /// Follow table model. Username is the follower; the F members describe the person followed.
    /// </summary>
    public class FollowingUser
    {
        public string ID { get; set; }
        public string Username { get; set; }
        public string FuserID { get; set; }
        public string FUsername { get; set; }
        public string FFirstname { get; set; }
        public string FLastname { get; set; }
        public string FProfession { get; set; }
        public string FCounty { get; set; }
        public string FDescription { get; set; }
    }
}
