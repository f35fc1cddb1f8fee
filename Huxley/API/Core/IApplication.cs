/*
 * The application entry point, which opens company files and builds services. A caller gets an
 * ICompanyFile from an IConnection, which carries a service context and a factory manager.
 * CompanyFileCanBeUsed checks feature-set masks, and CreateService returns typed services. The
 * port lookups resolve the server locator, Huxley server and library ports.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.AuditHistory;
using VALNEVIK.Huxley.API.Security.Licensing;
using VALNEVIK.Huxley.API.Services.Core;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Utilities.ServiceContext;

namespace VALNEVIK.Huxley.API.Core
{
    public interface IApplication
    {
        IApplicationLicence Licence { get; }

        IHuxleyConfigurationSettings ConfigurationSettings { get; }

        int ActivationServiceTimeout { get; }

        ICloudContext CloudContext { get; }

        /// <summary>
        /// The factory manager, the ARL service and the company file STS are optional and default
        /// to null.
        /// </summary>
        ICompanyFile GetCompanyFile(
            IConnection connection,
            IServiceFactoryManager serviceFactoryManager = null,
            string arlService = null,
            string companyFileSts = null);

        ISAPIFileProfile GetFileProfile(IConnection connection);

        ICompanyFile GetCompanyFileWithFileKeyData(IConnection connection);

        CompanyFileUsabilityInfo CompanyFileCanBeUsed(ICompanyFile companyFile, int applicationFeatureSetMask);

        /// <summary>
        /// This overload takes the file's mask directly, such as FileProfile.FeatureSetMask, in
        /// place of the file.
        /// </summary>
        CompanyFileUsabilityInfo CompanyFileCanBeUsed(int fileFeatureSetMask, int applicationFeatureSetMask);

        T CreateService<T>(ICompanyFile companyFile);

        /// <summary>
        /// The constraint guarantees that T has InjectAuditHistoryNotifier, which can take the
        /// given notifier.
        /// </summary>
        T CreateService<T>(ICompanyFile companyFile, IAuditHistoryNotifier notifier)
            where T : IService, IAuditableService;

        IService CreateService(Type serviceType, ICompanyFile companyFile);

        /// <summary>
        /// These overloads need no company file and return the IServiceBase root rather than
        /// IService.
        /// </summary>
        IServiceBase CreateService(Type serviceType);

        IServiceBase CreateService(Type serviceType, IServiceContext serviceContext);

        int GetLocalServerLocatorPortNumber();

        /// <summary>
        /// Both port lookups go through the server locator at the given host and port.
        /// </summary>
        int GetHuxleyServerPortNumber(string serverLocatorHost, int serverLocatorPort);

        int GetLibraryPortNumber(string serverLocatorHost, int serverLocatorPort);

        IEnumerable<Version> GetInstalledServersVersions();

        /// <summary>
        /// This overload queries a given host and port rather than the local machine.
        /// </summary>
        IEnumerable<Version> GetInstalledServersVersions(string host, int port);
    }
}
