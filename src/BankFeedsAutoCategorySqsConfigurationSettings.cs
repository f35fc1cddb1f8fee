namespace VALNEVIK.Huxley.Context
{
    using VALNEVIK.Huxley.API.Core;
    using VALNEVIK.Huxley.Utilities.AwsSqs;

    /// <summary>
    /// This concrete class models the configuration file contract for the SQS Queue.
    /// It is responsible for holding the SQSUrl for the 'Queue' and the QueueAccess key.
    /// </summary>
    /// <remarks>
    /// Relates to US 119630.
    /// </remarks>
    public class BankFeedsAutoCategorySqsConfigurationSettings : AwsSqsSettings, IBankFeedsAutoCategorySqsConfigurationSettings
    {
    }
}
