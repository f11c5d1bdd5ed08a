/*
 * Holds one user account as a data contract for serialization, filled either property by property
 * or through the eight-argument constructor.
 */
using System.Runtime.Serialization;

namespace AndroidWebServices.Models
{
    [DataContract]
    public class User_BO
    {
        [DataMember]
        public int UId { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string UserName { get; set; }
        /// <summary>
        /// Password is a data member, so it is included whenever this object is serialized.
        /// </summary>
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string Mobile { get; set; }
        [DataMember]
        public string Address { get; set; }
        [DataMember]
        public string City { get; set; }
        /* Constructor */
        public User_BO()
        {

        }
        /// <summary>
        /// The id argument lands in UId, and the strings are stored in parameter order without
        /// checks, so null values pass straight through.
        /// </summary>
        public User_BO(int id, string fname, string lname, string uname, string p, string m, string a, string c)
        {
            this.UId = id;
            this.FirstName = fname;
            this.LastName = lname;
            this.UserName = uname;
            this.Password = p;
            this.Mobile = m;
            this.Address = a;
            this.City = c;
        }
    }
}
