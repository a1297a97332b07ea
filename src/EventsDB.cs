namespace ProEventsApp
{
    /// <summary>
    /// Event table model. CUsername is the member who created the event.
    /// </summary>
    public class EventsDB
    {
        public string ID { get; set; }
        public string CUsername { get; set; }
        public string EventName { get; set; }
        public string Location { get; set; }
        public string Address { get; set; }
        public string Time { get; set; }
        public string Date { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
    }
}
