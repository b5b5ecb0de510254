/*
 * Console program that calls each part of the shared library once and prints what comes back: a
 * connection string and its syntax check, an encrypt and decrypt round trip, address and URL
 * checks, a contact read from XML, and a log entry. Only the database version query opens a
 * connection, and it runs only when three arguments are given.
 */
using System;
using System.IO;
using System.Xml;

using Garbebex.Shared.Common.Database;
using Garbebex.Shared.Common.Logging;
using Garbebex.Shared.Common.Security;
using Garbebex.Shared.Common.Validation;
using Garbebex.Shared.Common.Xml;

namespace Garbebex.Example
{
    /// <summary>
    /// A contact read from contact.xml.
    /// </summary>
    public class Contact
    {
        public string Name { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// Calls the Garbebex.Shared.Common library as a caller would and prints what came back.
    /// Usage: Garbebex.Example.exe [server user password]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Only builds and checks the text; nothing here connects to the server it names.
            string connectionString = SqlHelper.CreateConnectionString("localhost", "Shop", "shop", "secret", "Garbebex.Example");
            Console.WriteLine("Connection string: " + connectionString);
            Console.WriteLine("Valid connection string: " + SqlHelper.IsValidConnectionString(connectionString));

            string encrypted = EncryptionHelper.EncryptString("Hello, world", "passphrase");
            Console.WriteLine("Encrypted: " + encrypted);
            Console.WriteLine("Decrypted: " + EncryptionHelper.DecryptString(encrypted, "passphrase"));

            Console.WriteLine("ada@example.org is valid: " + FieldValidator.ValidateEmailAddress("ada@example.org"));
            Console.WriteLine("http://example.org/feed is valid: " + FieldValidator.ValidateUrl("http://example.org/feed"));

            // contact.xml is looked up in the program's own folder, not the working folder.
            string xmlFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "contact.xml");
            XmlDocument document = XmlHelper.LoadXmlDocument(xmlFile);
            Contact contact = XmlHelper.ConvertNodeToObject<Contact>(document.SelectSingleNode("/Contacts/Contact"));
            Console.WriteLine("Contact: " + contact.Name + " <" + contact.Email + ">");

            string logFile = Path.Combine(Path.GetTempPath(), "Garbebex.Example.log");
            Logger.LogMessage("The example ran.", logFile);
            string[] logLines = File.ReadAllLines(logFile);
            // The log file is appended to across runs, so the last line is the entry this run
            // wrote.
            Console.WriteLine("Logged to " + logFile + ": " + logLines[logLines.Length - 1]);

            if (args.Length >= 3)
            {
                // Arguments are server, user and password; the login targets the master database.
                string server = SqlHelper.CreateConnectionString(args[0], "master", args[1], args[2], "Garbebex.Example");
                Console.WriteLine("Database version of " + args[0] + ": " + SqlHelper.CheckDatabaseVersion(server));
            }
        }
    }
}
