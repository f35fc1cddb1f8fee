/*
 * Builds a client channel for a service contract at a given URL, with security chosen from the
 * URL's scheme and two values from the cloud context attached as message headers under one fixed
 * namespace. The binding, URL and header map are handed to MessageHeadersBehavior.CreateChannel.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Huxley.Utilities.ServiceContext;

namespace VALNEVIK.Huxley.ServiceModel.Proxy
{
    public class RemoteServiceFactory
    {
        private const string HeaderNamespace = "http://schemas.valnevik.com/huxley/servicemessageheaders/2010/06/";

        /// <summary>
        /// A proxy to <paramref name="url"/> whose requests carry the context's licence XML and version.
        /// </summary>
        public TService GetCollabServiceProxy<TService>(ICloudContext cloudContext, string url)
        {
            var binding = new BasicHttpBinding(
                url.StartsWith("https:", StringComparison.OrdinalIgnoreCase)
                    ? BasicHttpSecurityMode.Transport
                    : BasicHttpSecurityMode.None);
            // Headers are grouped by XML namespace, each group holding name/value pairs. Both
            // values are read from the context once, when the proxy is built.
            var headers = new Dictionary<string, List<Tuple<string, string>>>
            {
                {
                    HeaderNamespace,
                    new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("ApplicationLicenceXml", cloudContext.ApplicationLicenceXml),
                        new Tuple<string, string>("ClientVersion", cloudContext.HuxleyVersion)
                    }
                }
            };
            return MessageHeadersBehavior.CreateChannel<TService>(binding, url, headers);
        }
    }
}
