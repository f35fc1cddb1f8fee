/*
 * Holds two settable strings: a queue URL and a queue access key.
 */
namespace VALNEVIK.Huxley.Utilities.AwsSqs
{
    public class AwsSqsSettings
    {
        public string SqsUrl { get; set; }

        public string QueueAccessKey { get; set; }
    }
}
