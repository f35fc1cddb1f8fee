/*
 * A read-only SQS queue URL and access key for bank feed auto-categorisation.
 */
namespace VALNEVIK.Huxley.API.Core
{
    public interface IBankFeedsAutoCategorySqsConfigurationSettings
    {
        string SqsUrl { get; }

        string QueueAccessKey { get; }
    }
}
