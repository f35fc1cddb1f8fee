// Stand-in for the product's service factory manager, which lives in the server-side part of the
// product. It builds the stand-in company-file service, and for any other service interface the
// class that is marked [RegisterProfiledType] for it in the loaded assemblies.
using System;
using System.Linq;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Services.Core;
using VALNEVIK.Huxley.Utilities.ServiceContext;

namespace VALNEVIK.Huxley.Stubs
{
    public class ServiceFactoryManager : IServiceFactoryManager
    {
        private readonly string _libraryFolder;
        private readonly int _featureSetMask;

        /// <param name="libraryFolder">Where the company-file service keeps its files.</param>
        /// <param name="featureSetMask">The feature set mask the server writes into new files.</param>
        public ServiceFactoryManager(string libraryFolder, int featureSetMask)
        {
            _libraryFolder = libraryFolder;
            _featureSetMask = featureSetMask;
        }

        public object CreateService(Type serviceType, ICompanyFile companyFile)
        {
            return CreateService(serviceType, ((ISAPICompanyFile)companyFile).Application, companyFile.ServiceContext);
        }

        public IServiceBase CreateService(Type serviceType, IApplication application, IServiceContext serviceContext)
        {
            if (serviceType == typeof(ISAPICompanyFileService))
            {
                return new CompanyFileService(_libraryFolder, _featureSetMask);
            }

            var implementation = AppDomain.CurrentDomain.GetAssemblies()
                .Where(assembly => !assembly.IsDynamic)
                .SelectMany(assembly => assembly.GetTypes())
                .First(type => type.GetCustomAttributes(typeof(RegisterProfiledTypeAttribute), false)
                    .Cast<RegisterProfiledTypeAttribute>()
                    .Any(attribute => attribute.ServiceType == serviceType));
            return (IServiceBase)Activator.CreateInstance(implementation, application);
        }
    }
}
