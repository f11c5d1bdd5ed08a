/*
 * Plain property bag for one family record, with no contract attributes of its own. Age, dateTime
 * and UID are nullable value types, so each may hold no value, unlike the int Id.
 */
namespace AndroidWebServices.Models
{
    using System;
    
    public class FindFamily
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Color { get; set; }
        public Nullable<int> Age { get; set; }
        public string Gender { get; set; }
        public Nullable<System.DateTime> dateTime { get; set; }
        public string ImageSource { get; set; }
        public string Detail { get; set; }
        public string PlaceWM { get; set; }
        public string City { get; set; }
        public Nullable<int> UID { get; set; }
    }
}
