/*
 * Creates library service proxies over net.tcp with SecurityMode.None, and every request carries
 * the headers given at construction. Each call builds a new ChannelFactory and channel.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Huxley.Library.API;
using VALNEVIK.Huxley.ServiceModel.Proxy;

namespace VALNEVIK.Huxley.Library.Client.Factories
{
    public class LibraryServiceClientFactory
    {
        private readonly IDictionary<string, List<Tuple<string, string>>> _headers;

        public LibraryServiceClientFactory(IDictionary<string, List<Tuple<string, string>>> headers)
        {
            _headers = headers;
        }

        public ILibraryService GetLibraryServiceProxy(string host, int port)
        {
            return MessageHeadersBehavior.CreateChannel<ILibraryService>(
                new NetTcpBinding(SecurityMode.None),
                string.Format("net.tcp://{0}:{1}/Library", host, port),
                _headers);
        }
    }
}
