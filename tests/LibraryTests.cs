/*
 * xUnit tests for the shared library's helpers: connection strings, logging, encryption, field
 * checks, XML loading and conversion, UTF-8 conversion, and machine queries. Each test drives one
 * helper directly. Where a test touches files, the environment or a socket, it cleans up with
 * deletes, a finally block or a listener stop. Many tests also pin down that empty or null input
 * throws ParameterNotSuppliedException rather than returning a result.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;

using Garbebex.Shared.Common;
using Garbebex.Shared.Common.Base;
using Garbebex.Shared.Common.Database;
using Garbebex.Shared.Common.Logging;
using Garbebex.Shared.Common.Machine;
using Garbebex.Shared.Common.Security;
using Garbebex.Shared.Common.Validation;
using Garbebex.Shared.Common.Xml;
using Xunit;

namespace Garbebex.Tests
{
    /// <summary>
    /// Gives the root element the name Contact, matching the Contact node that the XML test passes
    /// to ConvertNodeToObject.
    /// </summary>
    [XmlRoot("Contact")]
    public class Contact
    {
        public string Name { get; set; }
        public string Email { get; set; }
    }

    public class LibraryTests
    {
        [Fact]
        public void CreateConnectionStringGivesTheKeysOfEachOverload()
        {
            // Three overloads are checked: integrated security, a named login that sets Integrated
            // Security=False, and the same login with a trailing true that adds Encrypt=True.
            string integrated = SqlHelper.CreateConnectionString("srv", "db", "App");
            Assert.Contains("Integrated Security=True", integrated);
            Assert.Contains("Initial Catalog=db", integrated);
            Assert.Contains("Application Name=App", integrated);

            string login = SqlHelper.CreateConnectionString("srv", "db", "usr", "pwd", "App");
            Assert.Contains("User ID=usr", login);
            Assert.Contains("Password=pwd", login);
            Assert.Contains("Integrated Security=False", login);

            Assert.Contains("Encrypt=True", SqlHelper.CreateConnectionString("srv", "db", "usr", "pwd", "App", true));
        }

        [Fact]
        public void CreateConnectionStringNamesTheMissingParameter()
        {
            // Empty and null are both treated as missing, and the exception's Parameter carries
            // the parameter's name; for example, an empty password in the six-argument overload
            // gives "password".
            Assert.Equal("dataSource", Assert.Throws<ParameterNotSuppliedException>(() => SqlHelper.CreateConnectionString("", "db", "App")).Parameter);
            Assert.Equal("initialCatalog", Assert.Throws<ParameterNotSuppliedException>(() => SqlHelper.CreateConnectionString("srv", null, "u", "p", "App")).Parameter);
            Assert.Equal("password", Assert.Throws<ParameterNotSuppliedException>(() => SqlHelper.CreateConnectionString("srv", "db", "u", "", "App", true)).Parameter);
            Assert.Equal("applicationName", Assert.Throws<ParameterNotSuppliedException>(() => SqlHelper.CreateConnectionString("srv", "db", "u", "p", null)).Parameter);
        }

        [Fact]
        public void IsValidConnectionStringChecksTheSyntax()
        {
            Assert.True(SqlHelper.IsValidConnectionString("Data Source=srv;Initial Catalog=db"));
            // An unclosed quote is reported as false rather than thrown, while an empty string is
            // a missing parameter.
            Assert.False(SqlHelper.IsValidConnectionString("Data Source='srv;Initial Catalog"));
            Assert.Throws<ParameterNotSuppliedException>(() => SqlHelper.IsValidConnectionString(""));
        }

        [Fact]
        public void LoggerAppendsMessagesAndExceptions()
        {
            string file = Path.GetTempFileName();
            Logger.LogMessage("first message", LogLevel.WARNING, file);
            Logger.LogException(new InvalidOperationException("broken thing"), file);

            string[] lines = File.ReadAllLines(file);
            Assert.Contains("\tWARNING\t", lines[0]);
            Assert.EndsWith("\tfirst message", lines[0]);
            Assert.Contains("\tERROR\t", lines[1]);
            Assert.Contains("System.InvalidOperationException: broken thing", lines[1]);

            // Two threads at once, each to its own file: every entry lands in its own file.
            string other = Path.GetTempFileName();
            Thread thread = new Thread(() => { for (int i = 0; i < 300; i++) Logger.LogMessage("to other", other); });
            thread.Start();
            for (int i = 0; i < 300; i++) Logger.LogException(new InvalidOperationException("to file"), file);
            thread.Join();
            // Exactly 300 lines in the other file means no entry was lost or merged across lines
            // while both threads wrote.
            Assert.Equal(300, File.ReadAllLines(other).Length);
            Assert.DoesNotContain("to file", File.ReadAllText(other));
            Assert.DoesNotContain("to other", File.ReadAllText(file));
            File.Delete(file);
            File.Delete(other);
        }

        [Fact]
        public void EncryptionRoundTripsOnlyWithTheSamePassphrase()
        {
            string encrypted = EncryptionHelper.EncryptString("secret text", "key one");
            Assert.NotEqual("secret text", encrypted);
            Assert.Equal("secret text", EncryptionHelper.DecryptString(encrypted, "key one"));

            string other;
            try { other = EncryptionHelper.DecryptString(encrypted, "key two"); }
            catch (System.Security.Cryptography.CryptographicException) { other = null; }
            Assert.NotEqual("secret text", other);
        }

        [Fact]
        public void FieldValidatorChecksEmailAddressesAndUrls()
        {
            Assert.True(FieldValidator.ValidateEmailAddress("ada.lovelace@example.org"));
            Assert.False(FieldValidator.ValidateEmailAddress("ada.lovelace@"));
            Assert.Throws<ParameterNotSuppliedException>(() => FieldValidator.ValidateEmailAddress(""));

            Assert.True(FieldValidator.ValidateUrl("http://example.org/feed.xml"));
            Assert.True(FieldValidator.ValidateUrl("https://example.org/"));
            // Only http and https pass; a host is required, a space in it fails, and an IP address
            // with a port and a query string is accepted.
            Assert.False(FieldValidator.ValidateUrl("ftp://example.org/feed.xml"));
            Assert.True(FieldValidator.ValidateUrl("http://127.0.0.1:8000/feed.xml?page=2"));
            Assert.False(FieldValidator.ValidateUrl("http://"));
            Assert.False(FieldValidator.ValidateUrl("http://not a url"));
        }

        [Fact]
        public void XmlHelperLoadsAFileAndConvertsANode()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<Contacts><Contact><Name>Ada</Name><Email>ada@example.org</Email></Contact></Contacts>");

            // DocumentElement is the Contacts element, so its FirstChild is the Contact node whose
            // Name and Email child elements fill the properties.
            Contact contact = XmlHelper.ConvertNodeToObject<Contact>(XmlHelper.LoadXmlDocument(file).DocumentElement.FirstChild);
            Assert.Equal("Ada", contact.Name);
            Assert.Equal("ada@example.org", contact.Email);
            File.Delete(file);

            Assert.Throws<ParameterNotSuppliedException>(() => XmlHelper.LoadXmlDocument(""));
            Assert.Throws<ParameterNotSuppliedException>(() => XmlHelper.ConvertNodeToObject<Contact>(null));
        }

        [Fact]
        public void Utf8ConversionsRoundTrip()
        {
            // Non-ASCII characters, including a three-byte euro sign, must survive the trip to
            // bytes and back.
            Assert.Equal("Grüße €", XmlHelper.UTF8ByteArrayToString(XmlHelper.StringToUTF8ByteArray("Grüße €")));
            Assert.Throws<ParameterNotSuppliedException>(() => XmlHelper.StringToUTF8ByteArray(""));
            Assert.Throws<ParameterNotSuppliedException>(() => XmlHelper.UTF8ByteArrayToString(null));
        }

        [Fact]
        public void MachineHelperReadsTheMachine()
        {
            // PROCESSOR_ARCHITECTURE is set for this process only and restored in finally, so
            // later tests see the original value; an unset variable is expected to give X86.
            string saved = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            try
            {
                Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "x86");
                Assert.Equal(TargetPlatform.X86, MachineHelper.getOSArchitecture());
                Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "AMD64");
                Assert.Equal(TargetPlatform.X64, MachineHelper.getOSArchitecture());
                Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", null);
                Assert.Equal(TargetPlatform.X86, MachineHelper.getOSArchitecture());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", saved);
            }

            Assert.Equal(OSVersion.UNKNOWN, MachineHelper.GetOSVersion());
        }

        [Fact]
        public void CheckFreePortNumberOnLocalhostSeesAListeningPort()
        {
            // Port 0 lets the operating system pick an unused port, which is read back from
            // LocalEndpoint; the port must be reported busy while listening and free after Stop.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                Assert.False(MachineHelper.CheckFreePortNumberOnLocalhost(port));
            }
            finally
            {
                listener.Stop();
            }
            Assert.True(MachineHelper.CheckFreePortNumberOnLocalhost(port));
        }
    }
}
