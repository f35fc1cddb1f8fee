// Stand-in for an installed server: hosts the server locator and, given a library folder, the
// library service, on free loopback ports, and records the locator's port in the registry where an
// installed server would. The servers of the installed versions are not rebuilt: the locator only
// hands out a free port for each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Huxley.VersionIndependent.Client.API;
using Microsoft.Win32;
using VALNEVIK.Huxley.Library.API;
using VALNEVIK.Huxley.Utilities.WinRegistry;

namespace VALNEVIK.Huxley.Stubs
{
    public class StandInServer : IDisposable
    {
        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();

        /// <param name="libraryFolder">The library's folder; null to start no library.</param>
        /// <param name="installedVersions">The versions of the servers the locator reports.</param>
        public StandInServer(string libraryFolder, params Version[] installedVersions)
        {
            ServerPorts = installedVersions.ToDictionary(version => version, version => FreePort());
            if (libraryFolder != null)
            {
                LibraryPort = Host(new LibraryService(libraryFolder), typeof(ILibraryService), "Library");
            }

            LocatorPort = Host(new ServerLocatorService(ServerPorts, LibraryPort), typeof(IServerLocator), "ServerLocator");
            using (var key = Registry.LocalMachine.CreateSubKey(WinRegistryHelper.HuxleyKey))
            {
                key.SetValue(WinRegistryHelper.ServerLocatorPortValue, LocatorPort);
            }
        }

        public IDictionary<Version, int> ServerPorts { get; private set; }

        public int? LibraryPort { get; private set; }

        public int LocatorPort { get; private set; }

        public void Dispose()
        {
            _hosts.ForEach(host => host.Close());
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private int Host(object service, Type contract, string path)
        {
            var port = FreePort();
            var host = new ServiceHost(service, new Uri(string.Format("net.tcp://localhost:{0}/{1}", port, path)));
            host.AddServiceEndpoint(contract, new NetTcpBinding(SecurityMode.None), string.Empty);
            Open(host);
            _hosts.Add(host);
            return port;
        }

        /// <summary>
        /// Opens the host on a thread of its own: under Mono, opening a host leaves a completed
        /// ambient transaction on the thread that opens it, and a database connection opened later
        /// on that thread fails.
        /// </summary>
        public static void Open(ServiceHost host)
        {
            var thread = new Thread(host.Open);
            thread.Start();
            thread.Join();
        }
    }
}
