namespace VALNEVIK.Huxley.Context
{
    using VALNEVIK.Huxley.API.Core;
    using VALNEVIK.Huxley.Utilities.AzureQueue;

    /// <summary>
    /// This concrete class models the configuration file contract for the Azure Service Bus.
    /// It is responsible for holding the ServiceBusUrl for the 'Queue'.
    /// </summary>
    /// <remarks>
    /// Relates to US 250738.
    /// </remarks>
    public class BankFeedsAutoCategoryServiceBusConfigurationSettings : IdentityServiceBusSettings, IBankFeedsAutoCategoryServiceBusConfigurationSettings
    {
    }
}
