/*
 * Carries one record as twelve plain string properties with no behavior: an ID and creator,
 * username and email fields beside an event's ID, name, location, address, date, time, category
 * and description.
 */
namespace ProEventsApp
{
    class AttendingDB
    {
        public string ID { get; set; }
        public string ACreator { get; set; }
        public string AUsername { get; set; }
        public string AEventID { get; set; }
        public string AEventName { get; set; }
        public string AUserEmail { get; set; }
        public string ALocation { get; set; }
        public string AAdress { get; set; }
        public string ADate { get; set; }
        public string ATime { get; set; }
        public string ACategory { get; set; }
        public string ADescription { get; set; }
    }
}
