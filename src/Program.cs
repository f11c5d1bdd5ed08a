// Stands in for IIS: self-hosts AndroidService with WebServiceHost, after creating the database
// tables where they are missing.
using System;
using System.IO;
using System.Reflection;
using System.ServiceModel.Web;
using System.Threading;
using AndroidWebServices.Models;

namespace AndroidWebServices
{
    public class Program
    {
        static void Main(string[] args)
        {
            // An address given as the first argument replaces the default base, and the contract's
            // routes are appended to that base.
            string address = args.Length > 0 ? args[0] : "http://localhost:8080/AndroidService.svc/";

            // Runs before Open, so the schema exists before any request arrives.
            CreateTables();
            WebServiceHost host = new WebServiceHost(typeof(AndroidService), new Uri(address));
            host.Open();
            Console.WriteLine(address);

            // Open returns as soon as listening starts; sleeping forever keeps the process
            // serving.
            Thread.Sleep(Timeout.Infinite);
        }

        public static void CreateTables()
        {
            using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("IDataBaseEntities.sql")))
            using (IDataBaseEntities db = new IDataBaseEntities())
            {
                // The whole embedded script goes to the database as one command.
                db.Database.ExecuteSqlCommand(reader.ReadToEnd());
            }
        }
    }
}
