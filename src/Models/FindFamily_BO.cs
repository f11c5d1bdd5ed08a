/*
 * Holds one family record as a data contract for serialization. Callers either create it empty and
 * set properties, or pass all twelve values to the full constructor.
 */
using System;
using System.Runtime.Serialization;

namespace AndroidWebServices.Models
{
    /// <summary>
    /// Under DataContract only DataMember properties are serialized, so a new property needs the
    /// attribute too.
    /// </summary>
    [DataContract]
    public class FindFamily_BO
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string Color { get; set; }
        [DataMember]
        public Nullable<int> Age { get; set; }
        [DataMember]
        public string Gender { get; set; }
        /// <summary>
        /// The timestamp is plain text; no date format is checked here.
        /// </summary>
        [DataMember]
        public string dateTime { get; set; }
        [DataMember]
        public string ImageSource { get; set; }
        [DataMember]
        public string Detail { get; set; }
        [DataMember]
        public string PlaceWM { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public Nullable<int> UID { get; set; }
        /* Constructor */
        public FindFamily_BO()
        {

        }
        /// <summary>
        /// The ints for age and UID convert implicitly to the nullable properties, so neither is
        /// null after this constructor.
        /// </summary>
        public FindFamily_BO(int id, string fname, string lname, string color, int a, string g, string dt, string img, string detail, string pwm, string c, int uid)
        {
            this.Id = id;
            this.FirstName = fname;
            this.LastName = lname;
            this.Color = color;
            this.Age = a;
            this.Gender = g;
            this.dateTime = dt;
            this.ImageSource = img;
            this.Detail = detail;
            this.PlaceWM = pwm;
            this.City = c;
            this.UID = uid;
        }
    }
}
