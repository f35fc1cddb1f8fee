/*
 * A read-only service bus URL for bank feed auto-categorisation.
 */
namespace VALNEVIK.Huxley.API.Core
{
    public interface IBankFeedsAutoCategoryServiceBusConfigurationSettings
    {
        string ServiceBusUrl { get; }
    }
}
