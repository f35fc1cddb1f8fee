/*
 * A product profile: the product code and compliance region it selects.
 */
namespace VALNEVIK.Huxley.API.Configuration
{
    public interface IProductProfile
    {
        ComplianceRegion ComplianceRegion { get; }

        ProductCode ProductCode { get; }
    }
}
