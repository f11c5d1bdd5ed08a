/*
 * Declares the HTTP contract that WebServiceHost serves for AndroidService, with JSON responses
 * built from the User_BO, FindFamily_BO and FindPerson_BO types. GET routes read records and also
 * create them, taking every argument from a path segment of the UriTemplate. POST routes take one
 * bare JSON object for searching and updating. A client builds each GET address by appending the
 * segments, in the template's order, to the base address, as the test helpers do.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using AndroidWebServices.Models;

namespace AndroidWebServices
{
    [ServiceContract]
    public interface IAndroidService
    {
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "getName")]
        string getName();

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "getUserList")]
        List<User_BO> getUserList();

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "getFamilyList")]
        List<FindFamily_BO> getFamilyList();

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "getPersonList")]
        List<FindPerson_BO> getPersonList();

        /// <summary>
        /// Path variables bind only to string parameters, and UriTemplate unescapes each segment
        /// before binding. A credential containing '/' therefore cannot be sent, and reserved
        /// characters must be percent-encoded.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "checkLogin/{userName}/{password}")]
        User_BO checkLogin(string userName, string password);

        /// <summary>
        /// Ids arrive as strings for the same reason, and turning them into numbers falls to the
        /// implementing class.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "getUser/{id}")]
        User_BO getUser(string id);

        /// <summary>
        /// Each braced name must match a parameter name exactly, or opening the host fails;
        /// segments map to parameters by name, not by position.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "addUserObject/{fname}/{lname}/{uname}/{password}/{mobile}/{address}/{city}")]
        User_BO addUserObject(string fname, string lname, string uname, string password, string mobile, string address, string city);

        /// <summary>
        /// Takes eleven segments in a fixed order, with the owner id last. Age, date and owner id
        /// are strings here, though the FindFamily model holds them as nullable numbers and a
        /// DateTime.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "addFamilyObject/{fname}/{lname}/{color}/{age}/{gender}/{dateT}/{img}/{detail}/{pwm}/{city}/{uid}")]
        FindFamily_BO addFamilyObject(string fname, string lname, string color, string age, string gender, string dateT, string img, string detail, string pwm, string city, string uid);

        /// <summary>
        /// Same segment layout as addFamilyObject, with pwf in place of pwm.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "addPersonObject/{fname}/{lname}/{color}/{age}/{gender}/{dateT}/{img}/{detail}/{pwf}/{city}/{uid}")]
        FindPerson_BO addPersonObject(string fname, string lname, string color, string age, string gender, string dateT, string img, string detail, string pwf, string city, string uid);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "getFamily/{id}")]
        FindFamily_BO getFamily(string id);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "getPerson/{id}")]
        FindPerson_BO getPerson(string id);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "getUserFindFamily/{uid}")]
        List<FindFamily_BO> getUserFindFamily(string uid);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "getUserFindPerson/{uid}")]
        List<FindPerson_BO> getUserFindPerson(string uid);

        /// <summary>
        /// Bare body style means the POSTed JSON is the FindFamily_BO object itself, not wrapped in
        /// a property named obj1.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "getFamilyQuery")]
        List<FindFamily_BO> getFamilyQuery(FindFamily_BO obj1);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "getPersonByQuery")]
        List<FindPerson_BO> getPersonByQuery(FindPerson_BO obj1);

        /// <summary>
        /// Returns a plain JSON number; the tests expect 1 when a record changes and 0 when none
        /// matches.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "updateUser")]
        int updateUser(User_BO obj);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "updateFindFamily")]
        int updateFindFamily(FindFamily_BO obj);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "updateFindPerson")]
        int updateFindPerson(FindPerson_BO obj);
    }
}
