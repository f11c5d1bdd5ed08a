/*
 * Holds one person record as a data contract for serialization, shaped like the family object
 * except that PlaceWF replaces PlaceWM. Callers create it empty and set properties, or pass all
 * twelve values at once.
 */
using System;
using System.Runtime.Serialization;

namespace AndroidWebServices.Models
{
    [DataContract]
    public class FindPerson_BO
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string Color { get; set; }
        /// <summary>
        /// Age stays null when built with the parameterless constructor; only the full constructor
        /// always sets it.
        /// </summary>
        [DataMember]
        public Nullable<int> Age { get; set; }
        [DataMember]
        public string Gender { get; set; }
        [DataMember]
        public string dateTime { get; set; }
        [DataMember]
        public string ImageSource { get; set; }
        [DataMember]
        public string Detail { get; set; }
        [DataMember]
        public string PlaceWF { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public Nullable<int> UID { get; set; }
        /* Constructor */
        public FindPerson_BO()
        {

        }
        /// <summary>
        /// Arguments are stored in parameter order, so pwf goes to PlaceWF and c to City; swapping
        /// two string arguments still compiles but misplaces data.
        /// </summary>
        public FindPerson_BO(int id, string fname, string lname, string color, int a, string g, string dt, string img, string detail, string pwf, string c, int uid)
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
            this.PlaceWF = pwf;
            this.City = c;
            this.UID = uid;
        }
    }
}
