/*
 * A client-side WCF endpoint behavior that is also its own message inspector. CreateChannel builds
 * a ChannelFactory, adds a new instance to its endpoint and creates a channel. When the factory
 * opens, ApplyClientBehavior registers that instance as an inspector, and BeforeSendRequest then
 * stamps the headers on each outgoing message.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace VALNEVIK.Huxley.ServiceModel.Proxy
{
    /// <summary>
    /// Adds the given headers, by namespace, to every request a proxy sends.
    /// </summary>
    public class MessageHeadersBehavior : IEndpointBehavior, IClientMessageInspector
    {
        /// <summary>
        /// Each key is a header namespace, and each tuple holds a header name and its string value.
        /// The dictionary is stored by reference, so later changes to it reach later requests.
        /// </summary>
        private readonly IDictionary<string, List<Tuple<string, string>>> _headers;

        public MessageHeadersBehavior(IDictionary<string, List<Tuple<string, string>>> headers)
        {
            _headers = headers;
        }

        public static TChannel CreateChannel<TChannel>(
            Binding binding,
            string address,
            IDictionary<string, List<Tuple<string, string>>> headers)
        {
            var factory = new ChannelFactory<TChannel>(binding, new EndpointAddress(address));
            factory.Endpoint.Behaviors.Add(new MessageHeadersBehavior(headers));
            return factory.CreateChannel();
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            foreach (var headers in _headers)
            {
                foreach (var header in headers.Value)
                {
                    // For example, the key urn:x with the tuple (Token, abc) adds a header named
                    // Token in namespace urn:x with the value abc. A name listed twice is added
                    // twice.
                    request.Headers.Add(MessageHeader.CreateHeader(header.Item1, headers.Key, header.Item2));
                }
            }

            // No correlation state is needed, because AfterReceiveReply leaves replies untouched.
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // The same instance is both the behavior and the inspector, so the headers it sends
            // come from the constructor's dictionary.
            clientRuntime.MessageInspectors.Add(this);
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// The dispatch, binding parameter and validation hooks are empty because the behavior acts
        /// only on the client.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
