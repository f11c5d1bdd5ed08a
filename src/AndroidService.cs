/*
 * Implements a service contract that lets a client read, add, search and update three kinds of
 * records (users, FindFamily entries and FindPerson entries) through one data context held in the
 * db field. Each read loads entities through that context and copies chosen fields into matching
 * _BO transfer objects, turning DateTime values into strings with ToString. Each add method takes
 * every field as a string, turns commas into spaces in most text fields, parses numbers and dates,
 * saves the entity and copies the stored values back to the caller. Lookups that find nothing
 * return a marker object or 0 instead of throwing, because the InvalidOperationException that
 * First raises on an empty result is caught.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using AndroidWebServices.Models;
using System.Security;


namespace AndroidWebServices
{
    public class AndroidService : IAndroidService
    {

        /// <summary>
        /// One data context shared by every method of this instance; entities read through it stay
        /// attached, which is what lets the update methods change fields and then call SaveChanges.
        /// </summary>
        IDataBaseEntities db = new IDataBaseEntities();

        /// <summary>
        /// Returns a fixed string and never touches the database.
        /// </summary>
        public string getName() {

            return "Melderen";
        }


        /// <summary>
        /// Returns every user as a User_BO; Password is left unset here, while checkLogin and
        /// getUser do copy it.
        /// </summary>
        public List<User_BO> getUserList()
        {   // Retrieve User List
           
            // ToList runs the query once and loads all rows into memory before mapping; an empty
            // table yields an empty list.
            List<User> users = db.Users.ToList();

            List<User_BO> userList = new List<Models.User_BO>();
            User_BO userObj;

            foreach (User u in users)
            {
                userObj = new User_BO();
                userObj.UId = u.UId;
                userObj.FirstName = u.FirstName;
                userObj.LastName = u.LastName;
                userObj.UserName = u.UserName;
                userObj.Mobile = u.Mobile;
                userObj.Address = u.Address;
                userObj.City = u.City;
                userList.Add(userObj);
            }

            return userList;

        }



        /// <summary>
        /// Returns every FindFamily row as a FindFamily_BO. LastName is not copied, so clients that
        /// need it must call getFamily with an Id.
        /// </summary>
        public List<FindFamily_BO> getFamilyList()
        {


            List<FindFamily> ff1 = db.FindFamilies.ToList();

            List<FindFamily_BO> ffList = new List<Models.FindFamily_BO>();
            FindFamily_BO ffObj;

            foreach (FindFamily ff in ff1)
            {
                ffObj = new FindFamily_BO();
                ffObj.Id = ff.Id;
                ffObj.FirstName = ff.FirstName;
                ffObj.Color = ff.Color;
                ffObj.Age = ff.Age;
                ffObj.Gender = ff.Gender;
                // ToString uses the server's current culture, so the text layout follows the
                // server settings, and addFamilyObject and updateFindFamily parse it back with
                // DateTime.Parse.
                ffObj.dateTime = ff.dateTime.ToString();
                ffObj.ImageSource = ff.ImageSource;
                ffObj.Detail = ff.Detail;
                ffObj.PlaceWM = ff.PlaceWM;
                ffObj.City = ff.City;
                ffObj.UID = ff.UID;

                ffList.Add(ffObj);
            }

            return ffList;
        }



        /// <summary>
        /// Same mapping as getFamilyList but for FindPerson rows, with PlaceWF in place of PlaceWM;
        /// LastName is again left unset.
        /// </summary>
        public List<FindPerson_BO> getPersonList()
        {


            List<FindPerson> fp1 = db.FindPersons.ToList();

            List<FindPerson_BO> fpList = new List<Models.FindPerson_BO>();
            FindPerson_BO fpObj;

            foreach (FindPerson fp in fp1)
            {
                fpObj = new FindPerson_BO();
                fpObj.Id = fp.Id;
                fpObj.FirstName = fp.FirstName;
                fpObj.Color = fp.Color;
                fpObj.Age = fp.Age;
                fpObj.Gender = fp.Gender;
                fpObj.dateTime = fp.dateTime.ToString();
                fpObj.ImageSource = fp.ImageSource;
                fpObj.Detail = fp.Detail;
                fpObj.PlaceWF = fp.PlaceWF;
                fpObj.City = fp.City;
                fpObj.UID = fp.UID;

                fpList.Add(fpObj);
            }

            return fpList;

        }



        /// <summary>
        /// Looks up the one user whose UserName and Password both equal the arguments; the
        /// comparison is done by the database query.
        /// </summary>
        public User_BO checkLogin(string userName, string password)
        {
            User user = new User();
            User_BO user_Obj = new User_BO();
            try
            {
                // First throws InvalidOperationException when no row matches, which sends control
                // to the catch below.
                user = db.Users.First(x => x.UserName == userName && x.Password == password);
                user_Obj.UId = user.UId;
                user_Obj.FirstName = user.FirstName;
                user_Obj.LastName = user.LastName;
                user_Obj.UserName = user.UserName;
                user_Obj.Password = user.Password;
                user_Obj.Mobile = user.Mobile;
                user_Obj.Address = user.Address;
                user_Obj.City = user.City;

                return user_Obj;

            }
            catch (System.InvalidOperationException e)
            {
                // A failed login returns UId 0 with FirstName "Not Found" as the marker, and every
                // other field unset.
                user_Obj.UId = 0;
                user_Obj.FirstName = "Not Found";

                return user_Obj;
            }
        }

        /// <summary>
        /// Fetches a user by numeric id and returns the full record, Password included.
        /// </summary>
        public User_BO getUser(string id)
        {
            // int.Parse runs before the try, so a non-numeric id such as "abc" throws
            // FormatException to the caller; the catch only covers InvalidOperationException.
            int uid = int.Parse(id);
            User_BO user_Obj = new User_BO();
            try
            {
                User user = new User();
                user = db.Users.First(x => x.UId == uid);

                user_Obj.UId = user.UId;
                user_Obj.FirstName = user.FirstName;
                user_Obj.LastName = user.LastName;
                user_Obj.Mobile = user.Mobile;
                user_Obj.UserName = user.UserName;
                user_Obj.Password = user.Password;
                user_Obj.Address = user.Address;
                user_Obj.City = user.City;

                return user_Obj;

            }
            catch (System.InvalidOperationException e)
            {
                // Same not-found marker as checkLogin: UId 0 and FirstName "Not Found".
                user_Obj.UId = 0;
                user_Obj.FirstName = "Not Found";

                return user_Obj;
            }
        }


        /// <summary>
        /// Registers a user and returns a code in UId: -2 when the mobile number is taken, -1 when
        /// the user name is taken, otherwise the saved user's values.
        /// </summary>
        public User_BO addUserObject(string fname, string lname, string uname, string password, string mobile, string address, string city)
        {
            User_BO user_Obj = new User_BO();
            User user = new User();

            // Commas become spaces: Split then rejoin with " ", so "Van,Dijk" becomes "Van Dijk"
            // and "a,,b" becomes "a  b" with two spaces. A null argument throws
            // NullReferenceException here, before any try.
            if (fname.Contains(","))
            {
                string[] fname1 = fname.Split(',');
                user.FirstName = fname1[0];
                for (int i = 1; i < fname1.Length; i++)
                {
                    user.FirstName = user.FirstName + " " + fname1[i];
                }
            }
            // Handles the no-comma case separately, so FirstName is set exactly once on every
            // path.
            if (fname.Contains(",") == false) { user.FirstName = fname; }


            if (lname.Contains(","))
            {
                string[] lname1 = lname.Split(',');
                user.LastName = lname1[0];
                for (int i = 1; i < lname1.Length; i++)
                {
                    user.LastName = user.LastName + " " + lname1[i];
                }
            }
            if (lname.Contains(",") == false) { user.LastName = lname; }

            // The password goes through the same comma rewriting, so the stored value differs from
            // the sent one whenever it had commas, and checkLogin has to be sent the rewritten
            // form.
            if (password.Contains(","))
            {
                string[] password1 = password.Split(',');
                user.Password = password1[0];
                for (int i = 1; i < password1.Length; i++)
                {
                    user.Password = user.Password + " " + password1[i];
                }
            }
            if (password.Contains(",") == false) { user.Password = password; }

            if (address.Contains(","))
            {
                string[] address1 = address.Split(',');
                user.Address = address1[0];
                for (int i = 1; i < address1.Length; i++)
                {
                    user.Address = user.Address + " " + address1[i];
                }
            }
            if (address.Contains(",") == false) { user.Address = address; }

            if (city.Contains(","))
            {
                string[] city1 = city.Split(',');
                user.City = city1[0];
                for (int i = 1; i < city1.Length; i++)
                {
                    user.City = user.City + " " + city1[i];
                }
            }
            if (city.Contains(",") == false) { user.City = city; }

            // UserName and Mobile are stored exactly as received; only these two fields are not
            // comma-rewritten, and they are the ones checked for duplicates below.
            user.UserName = uname;
            user.Mobile = mobile;

            try
            {
                // The mobile check runs first, so when both mobile and user name are taken the
                // result is -2, not -1.
                db.Users.First(x => x.Mobile == user.Mobile);
                user_Obj.UId = -2;
                return user_Obj;
            }
            catch (System.InvalidOperationException e)
            {
                // Reached only when no user has this mobile; First throwing again means the user
                // name is free too.
                try
                {
                    db.Users.First(x => x.UserName == user.UserName);
                    user_Obj.UId = -1;
                    return user_Obj;
                }
                catch (System.InvalidOperationException e2)
                {
                    try
                    {
                        // Adds and saves only after both duplicate checks have failed to find a
                        // match.
                        db.Users.Add(user);
                        db.SaveChanges();

                        // UId is copied from the entity after SaveChanges, so it holds the value
                        // the saved row carries.
                        user_Obj.UId = user.UId;
                        user_Obj.FirstName = user.FirstName;
                        user_Obj.LastName = user.LastName;
                        user_Obj.UserName = user.UserName;
                        user_Obj.Password = user.Password;
                        user_Obj.Address = user.Address;
                        user_Obj.City = user.City;
                        user_Obj.Mobile = user.Mobile;

                        return user_Obj;
                    }
                    catch (Exception e3)
                    {
                        // Any error while saving returns the User_BO with none of its fields set,
                        // not one of the -1 or -2 codes.
                        return user_Obj;
                    }


                }

            }

        }


        /// <summary>
        /// Creates a FindFamily entry from string fields, saves it and returns the stored values; a
        /// save failure returns a new FindFamily_BO with Id 0.
        /// </summary>
        public FindFamily_BO addFamilyObject(string fname, string lname, string color, string age, string gender, string dateT, string img, string detail, string pwm, string city, string uid)
        {
            FindFamily_BO ff = new FindFamily_BO();
            FindFamily ff1 = new FindFamily();

            if (fname.Contains(","))
            {
                string[] fname1 = fname.Split(',');
                ff.FirstName = fname1[0];
                for (int i = 1; i < fname1.Length; i++)
                {
                    ff.FirstName = ff.FirstName + " " + fname1[i];
                }
            }
            if (fname.Contains(",") == false) { ff.FirstName = fname; }

            if (lname.Contains(","))
            {
                string[] lname1 = lname.Split(',');
                ff.LastName = lname1[0];
                for (int i = 1; i < lname1.Length; i++)
                {
                    ff.LastName = ff.LastName + " " + lname1[i];
                }
            }
            if (lname.Contains(",") == false) { ff.LastName = lname; }

            // A date with commas must have at least five parts and is rebuilt as "p0/p1/p2 p3:p4",
            // so "12,25,2016,14,30" becomes "12/25/2016 14:30". Fewer parts throw
            // IndexOutOfRangeException and extra parts are dropped.
            if (dateT.Contains(","))
            {
                string[] dateT1 = dateT.Split(',');
                ff.dateTime = dateT1[0];
                ff.dateTime = ff.dateTime + "/" + dateT1[1];
                ff.dateTime = ff.dateTime + "/" + dateT1[2];
                ff.dateTime = ff.dateTime + " " + dateT1[3];
                ff.dateTime = ff.dateTime + ":" + dateT1[4];
            }

            if (detail.Contains(","))
            {
                string[] detail1 = detail.Split(',');
                ff.Detail = detail1[0];
                for (int i = 1; i < detail1.Length; i++)
                {
                    ff.Detail = ff.Detail + " " + detail1[i];
                }
            }
            if (detail.Contains(",") == false) { ff.Detail = detail; }
            // A date without commas is used as sent. This test sits after the Detail block, but
            // the two fields do not depend on each other, so the order does not matter.
            if (dateT.Contains(",") == false) { ff.dateTime = dateT; }

            if (img.Contains(","))
            {
                string[] img1 = img.Split(',');
                ff.ImageSource = img1[0];
                for (int i = 1; i < img1.Length; i++)
                {
                    ff.ImageSource = ff.ImageSource + " " + img1[i];
                }
            }
            if (img.Contains(",") == false) { ff.ImageSource = img; }

            if (pwm.Contains(","))
            {
                string[] pwm1 = pwm.Split(',');
                ff.PlaceWM = pwm1[0];
                for (int i = 1; i < pwm1.Length; i++)
                {
                    ff.PlaceWM = ff.PlaceWM + " " + pwm1[i];
                }
            }
            if (pwm.Contains(",") == false) { ff.PlaceWM = pwm; }

            if (city.Contains(","))
            {
                string[] city1 = city.Split(',');
                ff.City = city1[0];
                for (int i = 1; i < city1.Length; i++)
                {
                    ff.City = ff.City + " " + city1[i];
                }
            }
            if (city.Contains(",") == false) {ff.City = city;}

            // age and uid go through int.Parse outside the try, so non-numeric text throws
            // FormatException to the caller instead of giving the Id 0 result.
            ff.Age = int.Parse(age);
            ff.Color = color;
            ff.Gender = gender;
            ff.UID = int.Parse(uid);

            ff1.FirstName = ff.FirstName;
            ff1.LastName = ff.LastName;
            ff1.Color = ff.Color;
            ff1.Age = ff.Age;
            ff1.Gender = ff.Gender;
            // DateTime.Parse reads the rebuilt string in the server's current culture, so whether
            // "12/25/2016" is accepted depends on the day and month order there. It also runs
            // outside the try.
            ff1.dateTime = DateTime.Parse(ff.dateTime);
            ff1.ImageSource = ff.ImageSource;
            ff1.Detail = ff.Detail;
            ff1.PlaceWM = ff.PlaceWM;
            ff1.City = ff.City;
            ff1.UID = ff.UID;

            try
            {

                // Only Add and SaveChanges are inside the try; any exception from them gives the
                // Id 0 result.
                db.FindFamilies.Add(ff1);
                db.SaveChanges();


                // Copies the saved values back so the returned object carries the new Id; LastName
                // and ImageSource are not recopied and keep the values set above.
                ff.Age = ff1.Age;
                ff.City = ff1.City;
                ff.Color = ff1.Color;
                // The date goes back out as DateTime.ToString, so its text can differ from the
                // string the client sent.
                ff.dateTime = ff1.dateTime.ToString();
                ff.Detail = ff1.Detail;
                ff.FirstName = ff1.FirstName;
                ff.Gender = ff1.Gender;
                ff.Id = ff1.Id;
                ff.UID = ff1.UID;
                ff.PlaceWM = ff1.PlaceWM;


                return ff;

            }
            catch (Exception e)
            {
                // The failure result is a fresh object, so no partly filled fields from ff leak
                // into it.
                FindFamily_BO ff2 = new FindFamily_BO();
                ff2.Id = 0;
                return ff2;
            }
        }



        /// <summary>
        /// Mirror of addFamilyObject for FindPerson, using pwf and PlaceWF; the comma rules, the
        /// five-part date layout and the Id 0 failure result are the same.
        /// </summary>
        public FindPerson_BO addPersonObject(string fname, string lname, string color, string age, string gender, string dateT, string img, string detail, string pwf, string city, string uid)
        {
            FindPerson_BO fp = new FindPerson_BO();
            FindPerson fp1 = new FindPerson();

            if (fname.Contains(","))
            {
                string[] fname1 = fname.Split(',');
                fp.FirstName = fname1[0];
                for (int i = 1; i < fname1.Length; i++)
                {
                    fp.FirstName = fp.FirstName + " " + fname1[i];
                }
            }
            if (fname.Contains(",") == false) { fp.FirstName = fname; }

            if (lname.Contains(","))
            {
                string[] lname1 = lname.Split(',');
                fp.LastName = lname1[0];
                for (int i = 1; i < lname1.Length; i++)
                {
                    fp.LastName = fp.LastName + " " + lname1[i];
                }
            }
            if (lname.Contains(",") == false) { fp.LastName = lname; }

            // Same five-part date rebuild as addFamilyObject: fewer than five comma parts throw
            // IndexOutOfRangeException.
            if (dateT.Contains(","))
            {
                string[] dateT1 = dateT.Split(',');
                fp.dateTime = dateT1[0];
                fp.dateTime = fp.dateTime + "/" + dateT1[1];
                fp.dateTime = fp.dateTime + "/" + dateT1[2];
                fp.dateTime = fp.dateTime + " " + dateT1[3];
                fp.dateTime = fp.dateTime + ":" + dateT1[4];
            }

            if (detail.Contains(","))
            {
                string[] detail1 = detail.Split(',');
                fp.Detail = detail1[0];
                for (int i = 1; i < detail1.Length; i++)
                {
                    fp.Detail = fp.Detail + " " + detail1[i];
                }
            }
            if (detail.Contains(",") == false) { fp.Detail = detail; }
            if (dateT.Contains(",") == false) { fp.dateTime = dateT; }

            if (img.Contains(","))
            {
                string[] img1 = img.Split(',');
                fp.ImageSource = img1[0];
                for (int i = 1; i < img1.Length; i++)
                {
                    fp.ImageSource = fp.ImageSource + " " + img1[i];
                }
            }
            if (img.Contains(",") == false) { fp.ImageSource = img; }

            if (pwf.Contains(","))
            {
                string[] pwf1 = pwf.Split(',');
                fp.PlaceWF = pwf1[0];
                for (int i = 1; i < pwf1.Length; i++)
                {
                    fp.PlaceWF = fp.PlaceWF + " " + pwf1[i];
                }
            }
            if (pwf.Contains(",") == false) { fp.PlaceWF = pwf; }

            if (city.Contains(","))
            {
                string[] city1 = city.Split(',');
                fp.City = city1[0];
                for (int i = 1; i < city1.Length; i++)
                {
                    fp.City = fp.City + " " + city1[i];
                }
            }
            if (city.Contains(",") == false) {fp.City = city;}

            // Parsed outside the try, like in addFamilyObject, so bad numbers throw
            // FormatException rather than returning Id 0.
            fp.Age = int.Parse(age);
            fp.Color = color;
            fp.Gender = gender;
            fp.UID = int.Parse(uid);

            fp1.FirstName = fp.FirstName;
            fp1.LastName = fp.LastName;
            fp1.Color = fp.Color;
            fp1.Age = fp.Age;
            fp1.Gender = fp.Gender;
            fp1.dateTime = DateTime.Parse(fp.dateTime);
            fp1.ImageSource = fp.ImageSource;
            fp1.Detail = fp.Detail;
            fp1.PlaceWF = fp.PlaceWF;
            fp1.City = fp.City;
            fp1.UID = fp.UID;

            try
            {

                db.FindPersons.Add(fp1);
                db.SaveChanges();

                // Copy-back after saving; LastName and ImageSource keep the values set before the
                // save.
                fp.Age = fp1.Age;
                fp.City = fp1.City;
                fp.PlaceWF = fp1.PlaceWF;
                fp.Color = fp1.Color;
                fp.dateTime = fp1.dateTime.ToString();
                fp.Detail = fp1.Detail;
                fp.FirstName = fp1.FirstName;
                fp.Gender = fp1.Gender;
                fp.Id = fp1.Id;
                fp.UID = fp1.UID;


                return fp;

            }
            catch (Exception e)
            {
                FindPerson_BO fp2 = new FindPerson_BO();
                fp2.Id = 0;
                return fp2;
            }

        }


        /// <summary>
        /// Fetches one FindFamily by Id with every field, LastName included, unlike the list
        /// methods.
        /// </summary>
        public FindFamily_BO getFamily(string id)
        {
            FindFamily ff1 = new FindFamily();
            FindFamily_BO ff = new FindFamily_BO();
            // A non-numeric id throws FormatException here, outside the try.
            int fid = int.Parse(id);

            try
            {

                ff1 = db.FindFamilies.First(x => x.Id == fid);

                ff.Id = ff1.Id;
                ff.FirstName = ff1.FirstName;
                ff.LastName = ff1.LastName;
                ff.Color = ff1.Color;
                ff.Age = ff1.Age;
                ff.Gender = ff1.Gender;
                ff.dateTime = ff1.dateTime.ToString();
                ff.ImageSource = ff1.ImageSource;
                ff.Detail = ff1.Detail;
                ff.PlaceWM = ff1.PlaceWM;
                ff.City = ff1.City;
                ff.UID = ff1.UID;

                return ff;

            }
            catch (System.InvalidOperationException e)
            {
                // Not-found marker: Id 0 and FirstName "Not Found", other fields unset.
                ff.Id = 0;
                ff.FirstName = "Not Found";

                return ff;
            }

        }


        /// <summary>
        /// Same as getFamily for FindPerson rows, with the same FormatException and not-found
        /// rules.
        /// </summary>
        public FindPerson_BO getPerson(string id)
        {
            FindPerson fp1 = new FindPerson();
            FindPerson_BO fp = new FindPerson_BO();
            int fid = int.Parse(id);

            try
            {

                fp1 = db.FindPersons.First(x => x.Id == fid);

                fp.Id = fp1.Id;
                fp.FirstName = fp1.FirstName;
                fp.LastName = fp1.LastName;
                fp.Color = fp1.Color;
                fp.Age = fp1.Age;
                fp.Gender = fp1.Gender;
                fp.dateTime = fp1.dateTime.ToString();
                fp.ImageSource = fp1.ImageSource;
                fp.Detail = fp1.Detail;
                fp.PlaceWF = fp1.PlaceWF;
                fp.City = fp1.City;
                fp.UID = fp1.UID;

                return fp;

            }
            catch (System.InvalidOperationException e)
            {
                fp.Id = 0;
                fp.FirstName = "Not Found";

                return fp;
            }

        }

        /// <summary>
        /// Searches FindPerson by the FirstName and dateTime set on obj1; the null checks pick one
        /// of three filters.
        /// </summary>
        public List<FindPerson_BO> getPersonByQuery(FindPerson_BO obj1)
        {

            List<FindPerson> fp1 = new List<FindPerson>();
            // With no date, only an exact FirstName match is used.
            if (obj1.dateTime == null)
            {
                fp1 = db.FindPersons.Where(f => f.FirstName == obj1.FirstName).ToList();
            }
            else
            {
                // With a date and no name, returns rows whose dateTime is on or after the given
                // moment.
                if(obj1.FirstName == null)
                {
                    DateTime d = DateTime.Parse(obj1.dateTime);
                    fp1 = db.FindPersons.Where(f => f.dateTime >= d).ToList();
                }else
                {
                    DateTime d = DateTime.Parse(obj1.dateTime);
                    // With both set, the filter is OR, not AND: a row matches on the name alone or
                    // on the date alone. Example: FirstName "Ali" and a date of today returns
                    // every Ali plus every entry dated today or later.
                    fp1 = db.FindPersons.Where(f => f.dateTime >= d || f.FirstName == obj1.FirstName).ToList();
                }
            }

            List<FindPerson_BO> fpList = new List<FindPerson_BO>();
            FindPerson_BO fpObj;

            // Results are mapped like getPersonList, so LastName is left unset.
            foreach (FindPerson f in fp1)
            {
                fpObj = new FindPerson_BO();
                fpObj.Id = f.Id;
                fpObj.FirstName = f.FirstName;
                fpObj.Color = f.Color;
                fpObj.Age = f.Age;
                fpObj.Gender = f.Gender;
                fpObj.dateTime = f.dateTime.ToString();
                fpObj.ImageSource = f.ImageSource;
                fpObj.Detail = f.Detail;
                fpObj.PlaceWF = f.PlaceWF;
                fpObj.City = f.City;
                fpObj.UID = f.UID;

                fpList.Add(fpObj);

            }

            return fpList;
        }


        /// <summary>
        /// FindFamily version of getPersonByQuery with the same three cases, including the OR when
        /// both name and date are given.
        /// </summary>
        public List<FindFamily_BO> getFamilyQuery(FindFamily_BO obj1)
        {
            List<FindFamily> ff1 = new List<FindFamily>();
            if (obj1.dateTime == null)
            {
              ff1 = db.FindFamilies.Where(f => f.FirstName == obj1.FirstName).ToList();
               
            }
            else
            {
               if (obj1.FirstName == null)
                {
                    DateTime d = DateTime.Parse(obj1.dateTime);
                    ff1 = db.FindFamilies.Where(f => f.dateTime >= d).ToList();
                }else
                {
                    DateTime d = DateTime.Parse(obj1.dateTime);
                    ff1 = db.FindFamilies.Where(f => f.dateTime >= d || f.FirstName == obj1.FirstName).ToList();
                }
            }

            List<FindFamily_BO> ffList = new List<FindFamily_BO>();
            FindFamily_BO ffObj;

            foreach (FindFamily f in ff1)
            {
                ffObj = new FindFamily_BO();
                ffObj.Id = f.Id;
                ffObj.FirstName = f.FirstName;
                ffObj.Color = f.Color;
                ffObj.Age = f.Age;
                ffObj.Gender = f.Gender;
                ffObj.dateTime = f.dateTime.ToString();
                ffObj.ImageSource = f.ImageSource;
                ffObj.Detail = f.Detail;
                ffObj.PlaceWM = f.PlaceWM;
                ffObj.City = f.City;
                ffObj.UID = f.UID;

                ffList.Add(ffObj);

            }

            return ffList;
        }


        /// <summary>
        /// Finds the user by UserName and overwrites the other editable fields; UserName itself and
        /// UId are never changed. Returns 1 on success, 0 when no user has that name.
        /// </summary>
        public int updateUser(User_BO obj)
        {
            User user;
              try
              {
                // UserName is the lookup key, so the incoming UId is ignored entirely.
                user = db.Users.First(x => x.UserName == obj.UserName);
                user.FirstName = obj.FirstName;
                user.LastName = obj.LastName;
                user.Address = obj.Address;
                user.City = obj.City;
                user.Mobile = obj.Mobile;
                user.Password = obj.Password;

                // The entity came from the shared context, so SaveChanges writes the changed
                // fields without an explicit Update call.
                db.SaveChanges();

                return 1;

              }catch(System.InvalidOperationException e)
              {
                // Only InvalidOperationException is caught, which covers First finding no row;
                // other exceptions reach the caller.
                return 0;
              }
        }


        /// <summary>
        /// Updates the FindPerson with obj.Id and returns 1, or 0 when no row has that Id.
        /// ImageSource, LastName and UID are not touched.
        /// </summary>
        public int updateFindPerson(FindPerson_BO obj)
        {
            try
            {
                FindPerson fp = db.FindPersons.First(x => x.Id == obj.Id);
                fp.Age = obj.Age;
                fp.City = obj.City;
                fp.Color = obj.Color;
                // DateTime.Parse is inside the try, but a bad date throws FormatException, which
                // the InvalidOperationException catch does not handle.
                fp.dateTime = DateTime.Parse(obj.dateTime);
                fp.Detail = obj.Detail;
                fp.FirstName = obj.FirstName;
                fp.Gender = obj.Gender;
                fp.PlaceWF = obj.PlaceWF;

                db.SaveChanges();

                return 1;

            }catch(System.InvalidOperationException e)
            {
                return 0;
            }
        }


        /// <summary>
        /// FindFamily counterpart of updateFindPerson: updates by Id, leaves ImageSource, LastName
        /// and UID as stored, returns 1 or 0.
        /// </summary>
        public int updateFindFamily(FindFamily_BO obj)
        {
            try
            {
                FindFamily ff = db.FindFamilies.First(x => x.Id == obj.Id);
                ff.Age = obj.Age;
                ff.City = obj.City;
                ff.Color = obj.Color;
                ff.dateTime = DateTime.Parse(obj.dateTime);
                ff.Detail = obj.Detail;
                ff.FirstName = obj.FirstName;
                ff.Gender = obj.Gender;
                ff.PlaceWM = obj.PlaceWM;

                db.SaveChanges();

                return 1;

            }
            catch (System.InvalidOperationException e)
            {
                return 0;

            }
        }


        /// <summary>
        /// Returns every FindFamily entry whose UID equals the given user id; a user with no
        /// entries gets an empty list.
        /// </summary>
        public List<FindFamily_BO> getUserFindFamily(string uid)
        {
            // A non-numeric uid throws FormatException here, before the try.
            int UID = int.Parse(uid);
            List<FindFamily> ff1 = new List<FindFamily>();
            List<FindFamily_BO> ffList = new List<FindFamily_BO>();
            FindFamily_BO ffObj;

            try
            {

                // Where returns an empty sequence rather than throwing when nothing matches, so no
                // matches give an empty ffList.
                ff1 = db.FindFamilies.Where(f => f.UID == UID).ToList();

                foreach (FindFamily f in ff1)
                {
                    ffObj = new FindFamily_BO();
                    ffObj.Id = f.Id;
                    ffObj.FirstName = f.FirstName;
                    ffObj.Color = f.Color;
                    ffObj.Age = f.Age;
                    ffObj.Gender = f.Gender;
                    ffObj.dateTime = f.dateTime.ToString();
                    ffObj.ImageSource = f.ImageSource;
                    ffObj.Detail = f.Detail;
                    ffObj.PlaceWM = f.PlaceWM;
                    ffObj.City = f.City;
                    ffObj.UID = f.UID;

                    ffList.Add(ffObj);
                }

                return ffList;

            }
            catch (System.InvalidOperationException e)
            {
                return ffList;
            }
        }


        /// <summary>
        /// FindPerson counterpart of getUserFindFamily: filters by UID, maps like getPersonList and
        /// returns an empty list when nothing matches.
        /// </summary>
        public List<FindPerson_BO> getUserFindPerson(string uid)
        {
            // Parsed before the try, so a non-numeric uid throws FormatException to the caller.
            int UID = int.Parse(uid);
            List<FindPerson> fp1 = new List<FindPerson>();
            List<FindPerson_BO> fpList = new List<FindPerson_BO>();
            FindPerson_BO fpObj;

            try
            {

                fp1 = db.FindPersons.Where(f => f.UID == UID).ToList();

                foreach (FindPerson f in fp1)
                {
                    fpObj = new FindPerson_BO();
                    fpObj.Id = f.Id;
                    fpObj.FirstName = f.FirstName;
                    fpObj.Color = f.Color;
                    fpObj.Age = f.Age;
                    fpObj.Gender = f.Gender;
                    fpObj.dateTime = f.dateTime.ToString();
                    fpObj.ImageSource = f.ImageSource;
                    fpObj.Detail = f.Detail;
                    fpObj.PlaceWF = f.PlaceWF;
                    fpObj.City = f.City;
                    fpObj.UID = f.UID;

                    fpList.Add(fpObj);
                }

                return fpList;

            }
            catch (System.InvalidOperationException e)
            {
                return fpList;
            }
        }


    }

}
