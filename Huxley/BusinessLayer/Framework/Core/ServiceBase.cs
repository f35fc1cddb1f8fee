/*
 * A base for services that keeps the application passed to its protected constructor; the private
 * setter stops Application from changing afterwards.
 */
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Services.Core;

namespace VALNEVIK.Huxley.BusinessLayer.Framework.Core
{
    public abstract class ServiceBase : IServiceBase
    {
        protected ServiceBase(IApplication application)
        {
            Application = application;
        }

        public IApplication Application { get; private set; }
    }
}
