/*
 * A licence that can be written out as XML through ToXml.
 */
namespace VALNEVIK.Huxley.API.Security.Licensing
{
    public interface IApplicationLicence
    {
        string ToXml();
    }
}
