/*
 * Holds a service bus URL as one settable string.
 */
namespace VALNEVIK.Huxley.Utilities.AzureQueue
{
    public class IdentityServiceBusSettings
    {
        public string ServiceBusUrl { get; set; }
    }
}
