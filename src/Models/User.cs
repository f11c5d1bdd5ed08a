/*
 * Plain property bag for one user record, with no contract attributes; every field but the int UId
 * is a string.
 */
namespace AndroidWebServices.Models
{
    using System;
    
    public class User
    {
        public int UId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Mobile { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
    }
}
