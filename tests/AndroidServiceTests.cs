/*
 * Starts the real service on a free loopback port and drives it over HTTP with JSON. The tests
 * cover sign-up and its clash codes, login, lookup, listing, search, editing and per-user report
 * lists. xUnit builds one ServiceFixture for the class, so all tests share a single host and
 * database. Names therefore come from Unique(), and most checks look for their own ids rather than
 * exact list contents. The exceptions are queries narrowed to a fresh name or user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Web;
using AndroidWebServices.Models;
using Xunit;

namespace AndroidWebServices.Tests
{
    /* Hosts the service as src/Program.cs does, over a fresh SQLite file */
    public class ServiceFixture : IDisposable
    {
        public string Address;
        WebServiceHost host;

        public ServiceFixture()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // Must be set before CreateTables opens a connection, because a |DataDirectory| token
            // in a connection string is resolved from this value.
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            Program.CreateTables();

            // Port 0 makes the system pick a free port; the listener is stopped right after the
            // port is read, so the host can bind that number.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Address = "http://127.0.0.1:" + port + "/AndroidService.svc/";
            host = new WebServiceHost(typeof(AndroidService), new Uri(Address));
            host.Open();
        }

        public void Dispose()
        {
            host.Close();
        }
    }

    /// <summary>
    /// The fixture instance is shared by all tests here, so rows one test writes stay visible to
    /// the others.
    /// </summary>
    public class AndroidServiceTests : IClassFixture<ServiceFixture>
    {
        string address;

        public AndroidServiceTests(ServiceFixture fixture)
        {
            address = fixture.Address;
        }

        T Read<T>(byte[] json)
        {
            // WCF also writes its JSON with DataContractJsonSerializer, so fields map back by the
            // same names.
            return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(new MemoryStream(json));
        }

        T Get<T>(string route)
        {
            // DownloadData throws WebException on an error status, which fails the test instead of
            // returning a value.
            return Read<T>(new WebClient().DownloadData(address + route));
        }

        T Post<T>(string route, object body)
        {
            MemoryStream json = new MemoryStream();
            new DataContractJsonSerializer(body.GetType()).WriteObject(json, body);
            WebClient client = new WebClient();
            // Marks the body as JSON so the host reads it with its JSON formatter.
            client.Headers[HttpRequestHeader.ContentType] = "application/json";
            return Read<T>(client.UploadData(address + route, "POST", json.ToArray()));
        }

        static string Unique()
        {
            // Ten hex characters from a new GUID need no escaping in a path segment and are
            // unlikely to repeat in the shared database.
            return Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        User_BO SignUp(string uname, string mobile)
        {
            // The tests expect commas to come back as spaces in first name and address. The
            // password is kept in that form too, which is why login later sends %20.
            return Get<User_BO>("addUserObject/Ali,Raza/Khan/" + uname + "/pass,word/" + mobile + "/House,5/Lahore");
        }

        FindFamily_BO AddFamily(string fname, string date, int uid)
        {
            // Segments follow the contract's order with the owner id last. The date is five
            // comma-separated fields (year, month, day, hour, minute), as the dateTime assertions
            // show.
            return Get<FindFamily_BO>("addFamilyObject/" + fname + "/Khan/Brown/7/Male/" + date + "/img.png/lost,near,park/Mall,Road/Lahore/" + uid);
        }

        FindPerson_BO AddPerson(string fname, string date, int uid)
        {
            // Same layout as AddFamily; the place segment ends up in PlaceWF.
            return Get<FindPerson_BO>("addPersonObject/" + fname + "/Khan/Brown/7/Male/" + date + "/img.png/found,at,gate/Rail,Station/Lahore/" + uid);
        }

        [Fact]
        public void ServiceCheckAnswersItsName()
        {
            Assert.Equal("Melderen", Get<string>("getName"));
        }

        [Fact]
        public void SignUpStoresTheUserAndRefusesTakenNameOrMobile()
        {
            string uname = Unique();
            // One fresh value serves as both user name and mobile, so each later sign-up clashes
            // on exactly one of them.
            User_BO user = SignUp(uname, uname);
            Assert.True(user.UId > 0);
            Assert.Equal("Ali Raza", user.FirstName);
            Assert.Equal("House 5", user.Address);
            Assert.Equal(uname, Get<User_BO>("getUser/" + user.UId).UserName);

            // A taken user name is expected to give UId -1 and a taken mobile -2, in a normal
            // response rather than an HTTP error.
            Assert.Equal(-1, SignUp(uname, Unique()).UId);
            Assert.Equal(-2, SignUp(Unique(), uname).UId);
        }

        [Fact]
        public void LogInAnswersTheUserOrNotFound()
        {
            string uname = Unique();
            int id = SignUp(uname, uname).UId;
            // %20 decodes to a space, matching the password as stored from pass,word.
            Assert.Equal(id, Get<User_BO>("checkLogin/" + uname + "/pass%20word").UId);

            User_BO wrong = Get<User_BO>("checkLogin/" + uname + "/password");
            // A failed login still answers with a user object, marked by UId 0 and a Not Found
            // first name.
            Assert.Equal(0, wrong.UId);
            Assert.Equal("Not Found", wrong.FirstName);
        }

        [Fact]
        public void UsersAreListedAndFoundById()
        {
            string uname = Unique();
            int id = SignUp(uname, uname).UId;
            // Single also fails if the id appears more than once; listings are expected to leave
            // Password null.
            User_BO listed = Get<List<User_BO>>("getUserList").Single(u => u.UId == id);
            Assert.Equal(uname, listed.UserName);
            Assert.Null(listed.Password);
            Assert.Equal(uname, Get<User_BO>("getUser/" + id).UserName);
            Assert.Equal("Not Found", Get<User_BO>("getUser/0").FirstName);
        }

        [Fact]
        public void EditProfileStoresTheNewValues()
        {
            string uname = Unique();
            User_BO user = SignUp(uname, uname);
            // UId 0 is sent, yet the row for uname changes and keeps its UId, so the update is
            // matched by user name.
            User_BO edit = new User_BO(0, "Sara", "Ahmed", uname, "secret", Unique(), "Street 9", "Karachi");
            Assert.Equal(1, Post<int>("updateUser", edit));

            User_BO stored = Get<User_BO>("checkLogin/" + uname + "/secret");
            Assert.Equal(user.UId, stored.UId);
            Assert.Equal("Sara", stored.FirstName);
            Assert.Equal("Karachi", stored.City);

            // An unknown user name updates nothing, so 0 is expected.
            edit.UserName = Unique();
            Assert.Equal(0, Post<int>("updateUser", edit));
        }

        [Fact]
        public void ReportMissingFamilyMemberStoresIt()
        {
            FindFamily_BO family = AddFamily("Baby,Boy", "2026,12,01,10,30", 1);
            Assert.True(family.Id > 0);
            // dateTime comes back as text in month/day/year hour:minute:second form, so it is
            // compared as a string.
            Assert.Equal("12/01/2026 10:30:00", family.dateTime);
            Assert.Equal("lost near park", family.Detail);

            FindFamily_BO stored = Get<FindFamily_BO>("getFamily/" + family.Id);
            Assert.Equal("Baby Boy", stored.FirstName);
            Assert.Equal("Mall Road", stored.PlaceWM);
        }

        [Fact]
        public void ReportFoundPersonStoresIt()
        {
            FindPerson_BO person = AddPerson("Old,Man", "2026,11,20,08,05", 1);
            Assert.True(person.Id > 0);
            Assert.Equal("11/20/2026 08:05:00", person.dateTime);
            Assert.Equal("found at gate", person.Detail);

            FindPerson_BO stored = Get<FindPerson_BO>("getPerson/" + person.Id);
            Assert.Equal("Old Man", stored.FirstName);
            Assert.Equal("Rail Station", stored.PlaceWF);
        }

        [Fact]
        public void ReportsAreListedAndFoundById()
        {
            // Other tests add to the same lists, so only the presence of the new ids is checked.
            int familyId = AddFamily(Unique(), "2026,12,01,10,30", 1).Id;
            int personId = AddPerson(Unique(), "2026,12,01,10,30", 1).Id;
            Assert.Contains(Get<List<FindFamily_BO>>("getFamilyList"), f => f.Id == familyId);
            Assert.Contains(Get<List<FindPerson_BO>>("getPersonList"), p => p.Id == personId);

            Assert.Equal("Not Found", Get<FindFamily_BO>("getFamily/0").FirstName);
            Assert.Equal("Not Found", Get<FindPerson_BO>("getPerson/0").FirstName);
        }

        [Fact]
        public void SearchFamiliesByNameDateOrEither()
        {
            string name = Unique();
            // The two reports differ in name and in year, so name and date queries can each tell
            // them apart.
            int id = AddFamily(name, "2031,03,01,12,00", 1).Id;
            int other = AddFamily(Unique(), "2030,03,01,12,00", 1).Id;

            FindFamily_BO query = new FindFamily_BO { FirstName = name };
            Assert.Equal(new[] { id }, Post<List<FindFamily_BO>>("getFamilyQuery", query).Select(f => f.Id));

            // A date-only query is expected to include the later report and leave out the earlier
            // one. Other reports may also match, so exact equality is not used.
            query = new FindFamily_BO { dateTime = "2031-01-01" };
            List<int> found = Post<List<FindFamily_BO>>("getFamilyQuery", query).Select(f => f.Id).ToList();
            Assert.Contains(id, found);
            Assert.DoesNotContain(other, found);

            // The date lies after both reports, yet the named one is still found, so a name match
            // alone is enough when both fields are set.
            query = new FindFamily_BO { FirstName = name, dateTime = "2099-01-01" };
            Assert.Equal(new[] { id }, Post<List<FindFamily_BO>>("getFamilyQuery", query).Select(f => f.Id));
        }

        [Fact]
        public void SearchPersonsByNameDateOrEither()
        {
            string name = Unique();
            int id = AddPerson(name, "2031,03,01,12,00", 1).Id;
            int other = AddPerson(Unique(), "2030,03,01,12,00", 1).Id;

            FindPerson_BO query = new FindPerson_BO { FirstName = name };
            Assert.Equal(new[] { id }, Post<List<FindPerson_BO>>("getPersonByQuery", query).Select(p => p.Id));

            query = new FindPerson_BO { dateTime = "2031-01-01" };
            List<int> found = Post<List<FindPerson_BO>>("getPersonByQuery", query).Select(p => p.Id).ToList();
            Assert.Contains(id, found);
            Assert.DoesNotContain(other, found);

            query = new FindPerson_BO { FirstName = name, dateTime = "2099-01-01" };
            Assert.Equal(new[] { id }, Post<List<FindPerson_BO>>("getPersonByQuery", query).Select(p => p.Id));
        }

        [Fact]
        public void EditFamilyReportStoresTheNewValues()
        {
            FindFamily_BO family = AddFamily(Unique(), "2026,12,01,10,30", 1);
            family.FirstName = "Little Girl";
            // The date is sent in dash-and-colon form and reads back in the slash form checked
            // below. The posted object's Id picks the row to change.
            family.dateTime = "2026-12-05 09:15";
            family.PlaceWM = "Main Market";
            Assert.Equal(1, Post<int>("updateFindFamily", family));

            FindFamily_BO stored = Get<FindFamily_BO>("getFamily/" + family.Id);
            Assert.Equal("Little Girl", stored.FirstName);
            Assert.Equal("12/05/2026 09:15:00", stored.dateTime);
            Assert.Equal("Main Market", stored.PlaceWM);

            // Id 0 matches no report, so no row changes and 0 is expected.
            family.Id = 0;
            Assert.Equal(0, Post<int>("updateFindFamily", family));
        }

        [Fact]
        public void EditPersonReportStoresTheNewValues()
        {
            FindPerson_BO person = AddPerson(Unique(), "2026,12,01,10,30", 1);
            person.FirstName = "Old Woman";
            person.dateTime = "2026-12-05 09:15";
            person.PlaceWF = "Bus Stop";
            Assert.Equal(1, Post<int>("updateFindPerson", person));

            FindPerson_BO stored = Get<FindPerson_BO>("getPerson/" + person.Id);
            Assert.Equal("Old Woman", stored.FirstName);
            Assert.Equal("12/05/2026 09:15:00", stored.dateTime);
            Assert.Equal("Bus Stop", stored.PlaceWF);

            person.Id = 0;
            Assert.Equal(0, Post<int>("updateFindPerson", person));
        }

        [Fact]
        public void MyReportsListOnlyThatUsersReports()
        {
            string uname = Unique();
            // A fresh user owns just one report of each kind, so each per-user list must hold
            // exactly that id.
            int uid = SignUp(uname, uname).UId;
            int familyId = AddFamily(Unique(), "2026,12,01,10,30", uid).Id;
            int personId = AddPerson(Unique(), "2026,12,01,10,30", uid).Id;

            Assert.Equal(new[] { familyId }, Get<List<FindFamily_BO>>("getUserFindFamily/" + uid).Select(f => f.Id));
            Assert.Equal(new[] { personId }, Get<List<FindPerson_BO>>("getUserFindPerson/" + uid).Select(p => p.Id));
        }
    }
}
