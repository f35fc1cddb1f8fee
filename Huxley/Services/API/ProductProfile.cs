/*
 * Pairs a compliance region and a product code with a default flag, which only the three-argument
 * constructor can set.
 */
using VALNEVIK.Huxley.API.Configuration;

namespace VALNEVIK.Huxley.Services.API
{
    public class ProductProfile : IProductProfile
    {
        /// <summary>
        /// Leaves IsDefault false and both enum properties at their default values.
        /// </summary>
        public ProductProfile()
        {
        }

        public ProductProfile(ComplianceRegion complianceRegion, ProductCode productCode, bool isDefault)
        {
            ComplianceRegion = complianceRegion;
            ProductCode = productCode;
            IsDefault = isDefault;
        }

        public ComplianceRegion ComplianceRegion { get; set; }

        public ProductCode ProductCode { get; set; }

        public bool IsDefault { get; private set; }
    }
}
