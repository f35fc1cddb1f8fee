// Stand-in for the installed server locator, which tells clients where the servers of each
// installed version and the library listen. It answers from what StandInServer started it with.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Huxley.VersionIndependent.Client.API;

namespace VALNEVIK.Huxley.Stubs
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ServerLocatorService : IServerLocator
    {
        private readonly IDictionary<Version, int> _serverPorts;
        private readonly int? _libraryPort;

        public ServerLocatorService(IDictionary<Version, int> serverPorts, int? libraryPort)
        {
            _serverPorts = serverPorts;
            _libraryPort = libraryPort;
        }

        public int? GetServerPortNumber(string version)
        {
            foreach (var server in _serverPorts)
            {
                if (server.Key.ToString(2) == version)
                {
                    return server.Value;
                }
            }

            return null;
        }

        public int? GetLibraryServerPortNumber()
        {
            return _libraryPort;
        }

        public Version[] GetInstalledServersVersion()
        {
            return _serverPorts.Keys.ToArray();
        }
    }
}
