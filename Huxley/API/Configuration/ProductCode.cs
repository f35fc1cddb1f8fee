/*
 * Product codes that profiles and registrations carry; Unknown is the only member.
 */
namespace VALNEVIK.Huxley.API.Configuration
{
    public enum ProductCode
    {
        Unknown
    }
}
