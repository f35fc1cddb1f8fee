/*
 * A service context for a server: the constructor fixes the host and port, while the licence XML
 * stays settable.
 */
using VALNEVIK.Huxley.Utilities.ServiceContext;

namespace VALNEVIK.Huxley.ServiceModel
{
    public class NetworkContext : IServiceContext
    {
        public NetworkContext(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public string Host { get; private set; }

        public int Port { get; private set; }

        public string ApplicationLicenceXml { get; set; }
    }
}
