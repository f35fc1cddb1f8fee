/*
 * A service context that carries only the licence XML.
 */
using VALNEVIK.Huxley.Utilities.ServiceContext;

namespace VALNEVIK.Huxley.ServiceModel
{
    public class LocalServiceContext : IServiceContext
    {
        public string ApplicationLicenceXml { get; set; }
    }
}
