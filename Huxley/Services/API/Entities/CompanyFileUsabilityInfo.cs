/*
 * Holds whether a company file is usable, with the application's and the file's feature-set masks.
 */
namespace VALNEVIK.Huxley.Services.API.Entities
{
    public class CompanyFileUsabilityInfo
    {
        public int ApplicationFeatureSetMask { get; set; }

        public int CompanyFileFeatureSetMask { get; set; }

        public bool IsUsable { get; set; }
    }
}
