/*
 * Creates a server locator client for a given host and port over net.tcp, at the ServerLocator
 * path, with security turned off.
 */
using System.ServiceModel;
using Huxley.VersionIndependent.Client.API;

namespace Huxley.VersionIndependent.Client.Factories
{
    public class ClientFactory
    {
        public IServerLocator CreateNewServerLocatorClient(string host, int port)
        {
            // The returned channel is not opened here; WCF opens it on the first call.
            return ChannelFactory<IServerLocator>.CreateChannel(
                new NetTcpBinding(SecurityMode.None),
                new EndpointAddress(string.Format("net.tcp://{0}:{1}/ServerLocator", host, port)));
        }
    }
}
