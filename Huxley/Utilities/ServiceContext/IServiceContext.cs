/*
 * Declares the licence XML, as a settable string, shared by every service context.
 */
namespace VALNEVIK.Huxley.Utilities.ServiceContext
{
    public interface IServiceContext
    {
        string ApplicationLicenceXml { get; set; }
    }
}
