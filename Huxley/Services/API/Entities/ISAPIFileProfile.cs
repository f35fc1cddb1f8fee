/*
 * Exposes a file profile's feature-set mask as a read-only integer.
 */
namespace VALNEVIK.Huxley.Services.API.Entities
{
    public interface ISAPIFileProfile
    {
        int FeatureSetMask { get; }
    }
}
