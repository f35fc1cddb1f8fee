/*
 * Checks how the application finds ports and versions through the server locator. StandInServer
 * hosts the locator and library on loopback and writes the locator port into the registry. Dispose
 * removes that registry value and the temporary library, so each test starts with no recorded
 * locator port. The probe service at the top echoes incoming message headers back, letting a test
 * see what a collaboration proxy sends.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Microsoft.Win32;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.DataAccessLayer.Utilities;
using VALNEVIK.Huxley.Stubs;
using VALNEVIK.Huxley.Utilities.WinRegistry;
using Xunit;

namespace VALNEVIK.Huxley.Context.Tests
{
    [ServiceContract]
    public interface ICollaborationProbe
    {
        [OperationContract]
        string GetHeader(string name);
    }

    public class CollaborationProbe : ICollaborationProbe
    {
        public string GetHeader(string name)
        {
            // Reads the named header from the fixed namespace the client puts its headers under.
            // GetHeader throws when the header is absent, which fails the call.
            var headers = OperationContext.Current.IncomingMessageHeaders;
            return headers.GetHeader<string>(name, "http://schemas.valnevik.com/huxley/servicemessageheaders/2010/06/");
        }
    }

    public class ServerTests : IDisposable
    {
        private static readonly Version Installed = new Version(4, 2);
        private readonly string _library = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // CreateSubKey opens the key and creates it if needed, so this works even when no test
            // wrote a value. The false argument keeps a missing value from throwing.
            Registry.LocalMachine.CreateSubKey(WinRegistryHelper.HuxleyKey).DeleteValue(WinRegistryHelper.ServerLocatorPortValue, false);
            if (Directory.Exists(_library))
            {
                Directory.Delete(_library, true);
            }
        }

        private static ExceptionCodes CodeOf(Action action)
        {
            return Assert.Throws<HuxleyApplicationException>(action).Code;
        }

        [Fact]
        public void PortsAndVersionsComeFromTheLocalLocator()
        {
            var application = ApplicationTests.NewApplication();
            int locatorPort;
            int serverPort;
            using (var server = new StandInServer(_library, new Version(3, 9), Installed))
            {
                locatorPort = application.GetLocalServerLocatorPortNumber();
                Assert.Equal(server.LocatorPort, locatorPort);
                // The test expects the server port of the newer of the two installed versions.
                serverPort = application.GetLocalServerPortNumber();
                Assert.Equal(server.ServerPorts[Installed], serverPort);
                Assert.Equal(server.LibraryPort, application.GetLocalLibraryPortNumber());
                Assert.Equal(new[] { new Version(3, 9), Installed }, application.GetInstalledServersVersions());
            }

            // The hosts are closed here. Even so, the test expects the server port this
            // application already read to come back, while the version list can no longer be read.
            Assert.Equal(serverPort, application.GetHuxleyServerPortNumber("localhost", locatorPort));
            Assert.Equal(ExceptionCodes.ServicePortCouldNotBeRead, CodeOf(() => application.GetInstalledServersVersions("localhost", locatorPort)));
        }

        [Fact]
        public void EachMissingAnswerHasItsCode()
        {
            // Removes any port left by an earlier test, so the first call finds no registry value.
            Registry.LocalMachine.CreateSubKey(WinRegistryHelper.HuxleyKey).DeleteValue(WinRegistryHelper.ServerLocatorPortValue, false);
            var application = ApplicationTests.NewApplication();
            Assert.Equal(ExceptionCodes.ServerLocatorPortNumberIsEmpty, CodeOf(() => application.GetLocalServerLocatorPortNumber()));

            using (var server = new StandInServer(null, new Version(3, 9)))
            {
                // The locator knows only version 3.9 and has no library, so the test expects
                // invalid-port codes for both the server port and the library port.
                Assert.Equal(ExceptionCodes.ServicePortIsNotValid, CodeOf(() => application.GetHuxleyServerPortNumber("localhost", server.LocatorPort)));
                Assert.Equal(ExceptionCodes.ServerLocatorLibraryPortNotValid, CodeOf(() => application.GetLibraryPortNumber("localhost", server.LocatorPort)));
                // Disposing early closes the hosts, so the next call finds nothing listening on
                // the locator port.
                server.Dispose();
                Assert.Equal(ExceptionCodes.ServicePortCouldNotBeRead, CodeOf(() => application.GetHuxleyServerPortNumber("localhost", server.LocatorPort)));
            }
        }

        [Fact]
        public void TheLibraryGivesANetworkFilesCreationId()
        {
            var path = CompanyFileTests.CreateCompanyFile(_library, 5);
            var application = ApplicationTests.NewApplication(_library);
            using (var server = new StandInServer(_library, Installed))
            {
                var companyFile = application.GetCompanyFile(new LocalDbConnection(path, "localhost", server.ServerPorts[Installed]));

                var creationFileId = application.GetCreationFileId(companyFile, "\\Acme.myox", server.LocatorPort);

                Assert.Equal(new Guid((string)CompanyFileTests.Execute(path, "SELECT CreationFileId FROM FileProfile")), creationFileId);
                // A wrong locator port yields Guid.Empty rather than an exception.
                Assert.Equal(Guid.Empty, application.GetCreationFileId(application.GetCompanyFile(new SqlCeConnection(path)), "\\Acme.myox", server.LocatorPort + 1));
            }
        }

        [Fact]
        public void ACollaborationProxyReachesTheConfiguredUrlWithTheHeaders()
        {
            var application = ApplicationTests.NewApplication();
            // The test expects CreateCollabService to reach this fixed address as its configured
            // collaboration URL.
            var host = new ServiceHost(typeof(CollaborationProbe), new Uri("http://localhost:48617/Collaboration"));
            host.AddServiceEndpoint(typeof(ICollaborationProbe), new BasicHttpBinding(), string.Empty);
            // Opened through StandInServer.Open, so the host opens on a thread of its own like the
            // other hosts.
            StandInServer.Open(host);
            try
            {
                var probe = application.CreateCollabService<ICollaborationProbe>();

                // The probe returns the headers as it received them, so these checks show the
                // licence and client version the proxy attaches to the call.
                Assert.Equal(application.CloudContext.ApplicationLicenceXml, probe.GetHeader("ApplicationLicenceXml"));
                Assert.Equal(Application.HuxleyVersion, probe.GetHeader("ClientVersion"));
            }
            finally
            {
                host.Close();
            }
        }
    }
}
