/*
 * Builds services by type, either for a company file or for an application and service context.
 * The first overload returns a plain object, which callers must cast.
 */
using System;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.Utilities.ServiceContext;

namespace VALNEVIK.Huxley.API.Services.Core
{
    public interface IServiceFactoryManager
    {
        object CreateService(Type serviceType, ICompanyFile companyFile);

        IServiceBase CreateService(Type serviceType, IApplication application, IServiceContext serviceContext);
    }
}
