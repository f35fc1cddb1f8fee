namespace VALNEVIK.Huxley.Context
{
    using AR.Common.Configuration;
    using global::Huxley.VersionIndependent.Client.API;
    using global::Huxley.VersionIndependent.Client.Factories;
    using Huxley.VersionIndependent.Utilities.ErrorManagement;
    using Huxley.VersionIndependent.Utilities.Logging;
    using VALNEVIK.Huxley.API;
    using VALNEVIK.Huxley.API.AuditHistory;
    using VALNEVIK.Huxley.API.Core;
    using VALNEVIK.Huxley.API.Security.Licensing;
    using VALNEVIK.Huxley.API.Services.Core;
    using VALNEVIK.Huxley.BusinessLayer.API.Repositories;
    using VALNEVIK.Huxley.BusinessLayer.Core;
    using VALNEVIK.Huxley.BusinessLayer.Framework.Core;
    using VALNEVIK.Huxley.BusinessLayer.Repositories;
    using VALNEVIK.Huxley.BusinessLayer.TimeServices;
    using VALNEVIK.Huxley.Context.Licensing;
    using VALNEVIK.Huxley.DataAccessLayer.Utilities;
    using VALNEVIK.Huxley.Library.API;
    using VALNEVIK.Huxley.Library.Client.Factories;
    using VALNEVIK.Huxley.Services.API.Core;
    using VALNEVIK.Huxley.Services.API.Entities;
    using VALNEVIK.Huxley.ServiceModel;
    using VALNEVIK.Huxley.ServiceModel.Proxy;
    using VALNEVIK.Huxley.Utilities;
    using VALNEVIK.Huxley.Utilities.FileSystem;
    using VALNEVIK.Huxley.Utilities.ServiceContext;
    using VALNEVIK.Huxley.Utilities.WinRegistry;
    using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;

    /// <summary>
    /// Is the responsible of providing methods that operate with the application itself rather than with the company file, such as 'File | New' or 'File | Open'.
    /// <para>It also provide methods to create services, each service contains specific service contexts and company file information.</para>
    /// <para>Also service container is managed here to retrieve a specify service type.</para>
    /// </summary>
    /// <remarks>
    /// relates to US 88567 - T 88619
    /// </remarks>
    public class Application : IApplication
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The service factory manager, is responsible of create all the services
        /// </summary>
        private readonly IServiceFactoryManager _serviceFactoryManager;

        /// <summary>
        /// The file data repository, is needed to fetch the feature set
        /// </summary>
        private readonly IFileProfileRepository _fileDataRepository;

        /// <summary>
        /// Server and library ports are stored in cache for performance purposes.
        /// For details see: <see cref="GetServerPort"/>.
        /// </summary>
        private readonly ConcurrentDictionary<string, int> _serverPorts = new ConcurrentDictionary<string, int>();

        /// <summary>
        /// Server and library ports are stored in cache for performance purposes.
        /// For details see: <see cref="GetServerPort"/>.
        /// </summary>
        private readonly ConcurrentDictionary<string, int> _libraryPorts = new ConcurrentDictionary<string, int>();

        /// <summary>
        /// The server version
        /// </summary>
        private readonly string _huxleyVersion;

        /// <summary>
        /// The 'Licence' xml
        /// </summary>
        private readonly string _applicationLicenceXml;

        /// <summary>
        /// Lazy initialisation of file version.
        /// </summary>
        private Version _fileVersion;

        /// <summary>
        /// The locator port is read from the registry once, on first use, and is thread-safe
        /// because the Lazy is created with true. If the value is missing, an exception is thrown.
        /// With this Lazy mode the exception is cached, so every later use throws it again without
        /// reading the registry a second time.
        /// </summary>
        private readonly Lazy<int> _serverLocatorPortNumberL = new Lazy<int>(delegate
        {
            int? serverLocatorPortNumber = new WinRegistryHelper().GetServerLocatorPortNumber();
            if (!serverLocatorPortNumber.HasValue)
            {
                throw new HuxleyApplicationException(ExceptionCodes.ServerLocatorPortNumberIsEmpty);
            }

            return serverLocatorPortNumber.Value;
        }, true);

        /// <summary>Initializes a new instance of the Application class.</summary>
        public Application(IServiceFactoryManager serviceFactoryManager, IHuxleyConfigurationSettings configurationSettings)
            : this(serviceFactoryManager, new ApplicationLicence(), configurationSettings, new FileProfileRepository())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Application" /> class.
        /// </summary>
        /// <param name="serviceFactoryManager">The service factory manager.</param>
        /// <param name="license">The license.</param>
        /// <param name="configurationSettings">The configuration settings.</param>
        /// <param name="repository">The file data repository</param>
        public Application(
            IServiceFactoryManager serviceFactoryManager,
            IApplicationLicence license,
            IHuxleyConfigurationSettings configurationSettings,
            IFileProfileRepository repository)
        {
            _fileDataRepository = repository;

            _serviceFactoryManager = serviceFactoryManager;

            Licence = license;
            // HuxleyVersion is read here once so the headers and CloudContext all use the same
            // two-part string.
            _huxleyVersion = HuxleyVersion;
            _applicationLicenceXml = license.ToXml();
            CloudContext = new CloudContext
            {
                HuxleyVersion = _huxleyVersion,
                ApplicationLicenceXml = _applicationLicenceXml,
            };

            ConfigurationSettings = configurationSettings;
            ActivationServiceTimeout = LicenceSettings.Default.ServiceTimeout;
            ClientTime = DateUtility.NowForClient();
        }

        /// <summary>Gets the version.</summary>
        /// <value>The version.</value>
        public Version Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        /// <summary>
        /// Gets the huxley version. This property name is very important, when the server is been lauched
        /// needs this kind of formar X.Y. so that's the reason why is named in that way.
        /// </summary>
        /// <value>The huxley version.</value>
        public static string HuxleyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString(2);
            }
        }

        public string VersionDescription
        {
            get
            {
                var description =
                    Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false)
                        .FirstOrDefault() as AssemblyDescriptionAttribute;
                return description == null ? string.Empty : description.Description;
            }
        }

        /// <inheritdoc />
        public IApplicationLicence Licence { get; private set; }

        /// <summary>Gets or sets the client time.</summary>
        /// <value>The client time.</value>
        public DateTime? ClientTime { get; set; }

        /// <inheritdoc />
        public IHuxleyConfigurationSettings ConfigurationSettings { get; private set; }

        /// <inheritdoc />
        public int ActivationServiceTimeout { get; private set; }

        /// <inheritdoc />
        public ICloudContext CloudContext { get; private set; }

        /// <summary>
        /// Gets the actual Huxley File version.
        /// </summary>
        public Version FileVersion
        {
            get
            {
                // The cached version is set without locking, so concurrent first reads may parse
                // it twice. Both parses give the same value. The Version constructor throws if the
                // file version string cannot be parsed.
                if (_fileVersion == null)
                {
                    var info = FileVersionInfo.GetVersionInfo(typeof(Application).Assembly.Location);
                    _fileVersion = new Version(info.FileVersion);
                }

                return _fileVersion;
            }
        }

        private int ServerLocatorPortNumber => _serverLocatorPortNumberL.Value;

        /// <summary>
        /// Gest the Personal folder of the current Windows user, create the directory if it does not exist.
        /// </summary>
        /// <param name="create">true, to create the directory if it does not exist</param>
        /// <returns>Current user document folder.</returns>
        public string GetCurrentUserDocumentsPath(bool create)
        {
            return PathUtils.EnsurePath(
                AppFolder.GetAppFolderPath(AppFolderType.Documents, AppContextType.CurrentUser), create);
        }

        /// <summary>
        /// Gest the Personal folder of the Windows, create the directory if it does not exist.
        /// </summary>
        /// <param name="create">true, to create the directory if it does not exist</param>
        /// <returns>All users document folder.</returns>
        public string GetAllUsersDocumentsPath(bool create)
        {
            return PathUtils.EnsurePath(
                AppFolder.GetAppFolderPath(AppFolderType.Documents, AppContextType.AllUsers), create);
        }

        /// <summary>
        /// Gets the version specific documents folder of the current Windows user,
        /// create the directory if it does not exist.
        /// </summary>
        /// <param name="create">true, to create the directory if it does not exist</param>
        /// <returns>
        /// Documents folder for the current user. For example, for the user 'abc', the folder
        /// might be: C:\Users\abc\My Documents\chart of accounts\2.0.0.1 
        /// </returns>
        public string GetVersionedCurrentUserDocumentsPath(bool create)
        {
            return PathUtils.EnsurePath(
                Path.Combine(AppFolder.GetAppFolderPath(AppFolderType.Documents, AppContextType.CurrentUser), Version.ToString()), create);
        }

        /// <summary>
        /// Gest the version specific details and documents folder of the Windows, create the directory if it does not exist.
        /// </summary>
        /// <param name="create">true, to create the directory if it does not exist</param>
        /// <returns>
        /// Documents folder for the all users. For example the folder might be:
        /// C:\ProgramData\VALNEVIK\chart of accounts\2.0.0.1 
        /// </returns>
        public string GetVersionedAllUsersDocumentsPath(bool create)
        {
            return PathUtils.EnsurePath(
                Path.Combine(AppFolder.GetAppFolderPath(AppFolderType.Documents, AppContextType.AllUsers), Version.ToString()), create);
        }

        /// <summary>Gets the current user application data path.</summary>
        /// <param name="create">true, to create the directory if it does not exist</param>
        /// <returns>Application data folder for the current user</returns>
        public string GetCurrentUserApplicationDataPath(bool create)
        {
            return PathUtils.EnsurePath(
                AppFolder.GetAppFolderPath(AppFolderType.S3Program, AppContextType.CurrentUser), create);
        }

        /// <summary>Gets the public application data path.</summary>
        /// <param name="create">true, to create the directory if it does not exist</param>
        /// <returns>Application data that is common to all users</returns>
        public string GetAllUsersApplicationDataPath(bool create)
        {
            return PathUtils.EnsurePath(
                AppFolder.GetAppFolderPath(AppFolderType.S3Program, AppContextType.AllUsers), create);
        }

        /// <summary>Gets the base directory which contains things like application data, documents, icons.</summary>
        /// <param name="create">true, to create the directory if it does not exist</param>
        /// <returns>The folder path.</returns>
        public string GetAllUsersDocumentsBasePath(bool create)
        {
            return
                PathUtils.EnsurePath(
                    AppFolder.GetAppFolderPath(AppFolderType.AllUsersDocumentsBasePath, AppContextType.AllUsers),
                    create);
        }

        /// <inheritdoc />
        public ICompanyFile GetCompanyFile(
            IConnection connection,
            IServiceFactoryManager serviceFactoryManager = null,
            string arlService = null,
            string companyFileSts = null)
        {
            // This call does nothing; the method body is empty.
            ResetServiceFactoryManager();

            var serviceContext = CreateServiceContext(connection);
            var cloudServiceContext = serviceContext as ICloudContext;
            // Only cloud contexts carry identity and service URLs. Null arguments are stored as
            // null, which overwrites any value the clone already held.
            if (cloudServiceContext != null)
            {
                cloudServiceContext.IdentityProviderUrl = companyFileSts;
                cloudServiceContext.ServicesUrl = arlService;
            }

            // Only SqlCe and LocalDb connections load a file profile here. The second line keeps
            // the first result when the connection is not LocalDb. Network and cloud connections
            // get a null profile, so the feature check is skipped for them.
            var fileProfile = connection is SqlCeConnection ? GetFileProfile(connection) : null;
            fileProfile = connection is LocalDbConnection ? GetFileProfile(connection) : fileProfile;
            if (fileProfile != null)
            {
                // This throws FeatureMismatchException before the CompanyFile is built, so a file
                // whose feature set differs from the application's is never opened.
                ValidateFeatureMatching(fileProfile);
            }

            return new BusinessLayer.Core.CompanyFile(
                this,
                connection,
                serviceContext,
                null,
                fileProfile,
                null,
                serviceFactoryManager);
        }

        /// <inheritdoc />
        public ISAPIFileProfile GetFileProfile(IConnection connection)
        {
            using (var uow = new UnitOfWorkProvider().GetUnitOfWork(connection, true))
            {
                return _fileDataRepository.GetCompanyFileProfile(uow);
            }
        }

        private void ValidateFeatureMatching(ISAPIFileProfile fileProfile)
        {
            var usabilityInfo = CompanyFileCanBeUsed(fileProfile.FeatureSetMask, ConfigurationSettings.FeatureSetMask);
            if (usabilityInfo.IsUsable)
            {
                return;
            }

            string message =
                string.Format(
                    "Company File can not be used: ApplicationFeatureSetMask={0}, CompanyFileFeatureSetMask={1}",
                    usabilityInfo.ApplicationFeatureSetMask,
                    usabilityInfo.CompanyFileFeatureSetMask);
            Logger.Error(message);
            throw new FeatureMismatchException(message);
        }

        /// <inheritdoc />
        public ICompanyFile GetCompanyFileWithFileKeyData(IConnection connection)
        {
            var fileProfileDB = GetFileProfile(connection);
            ValidateFeatureMatching(fileProfileDB);
            var serviceContext = CreateServiceContext(connection);

            return new BusinessLayer.Core.CompanyFile(this, connection, serviceContext, null, fileProfileDB, null);
        }

        /// <inheritdoc />
        public CompanyFileUsabilityInfo CompanyFileCanBeUsed(ICompanyFile companyFile, int applicationFeatureSetMask)
        {
            var fileService = companyFile as ISAPICompanyFile;
            // A company file created by a different Application instance, or one that is not an
            // ISAPICompanyFile, gets a default info object. Its fields are left at their defaults,
            // so IsUsable is false.
            if (fileService == null ||
                !ReferenceEquals(fileService.Application, this)
                )
            {
                return new CompanyFileUsabilityInfo();
            }

            return CompanyFileCanBeUsed(fileService.FileProfile.FeatureSetMask, applicationFeatureSetMask);
        }

        /// <inheritdoc />
        public CompanyFileUsabilityInfo CompanyFileCanBeUsed(
            int fileFeatureSetMask,
            int applicationFeatureSetMask)
        {
            var result = new CompanyFileUsabilityInfo
            {
                ApplicationFeatureSetMask = applicationFeatureSetMask,
                CompanyFileFeatureSetMask = fileFeatureSetMask
            };

            // Usable means the two masks are exactly equal; this is not a subset test. For
            // example, masks of 3 and 7 are not usable, even though 3 sets only bits that 7 also
            // sets.
            result.IsUsable = result.ApplicationFeatureSetMask == result.CompanyFileFeatureSetMask;

            return result;
        }

        private IServiceContext CreateServiceContext(IConnection connection)
        {
            // The SqlCe check must come first. Such a connection always gets a local context,
            // whatever IsForInProcOrNetworkMode reports.
            if (connection is SqlCeConnection)
            {
                return new LocalServiceContext();
            }

            if (connection.IsForInProcOrNetworkMode)
            {
                var serviceContext = new NetworkContext(
                    connection.Server,
                    Convert.ToInt32(connection.PortNo));
                return serviceContext;
            }

            // Each company file gets its own clone of the application's cloud context. This lets
            // the URLs set in GetCompanyFile change that copy without touching the shared
            // CloudContext.
            return (IServiceContext)((ICloneable)CloudContext).Clone();
        }

        /// <inheritdoc />
        public T CreateService<T>(ICompanyFile companyFile)
        {
            object service = CreateService(typeof(T), companyFile);
            return (T)service;
        }

        /// <inheritdoc />
        public T CreateService<T>(ICompanyFile companyFile, IAuditHistoryNotifier notifier)
            where T : IService, IAuditableService
        {
            var service = (T)CreateService(typeof(T), companyFile);
            service.InjectAuditHistoryNotifier(notifier);
            return service;
        }

        /// <inheritdoc />
        public IService CreateService(Type serviceType, ICompanyFile companyFile)
        {
            // The licence XML is copied only when the context has none, so a value that is already
            // set is never overwritten. Doing this before CreateService makes sure every created
            // service carries a licence.
            if (string.IsNullOrEmpty(companyFile.ServiceContext.ApplicationLicenceXml))
            {
                companyFile.ServiceContext.ApplicationLicenceXml = CloudContext.ApplicationLicenceXml;
            }

            // A factory manager supplied on the company file takes precedence over the one this
            // application was constructed with.
            return (IService)(companyFile.ServiceFactoryManager ?? _serviceFactoryManager).CreateService(serviceType, companyFile);
        }

        /// <summary>Creates the collaborative service.</summary>
        /// <typeparam name="TService">The type of the service.</typeparam>
        /// <returns>collaborative service</returns>
        public TService CreateCollabService<TService>()
        {
            return new RemoteServiceFactory().GetCollabServiceProxy<TService>(
                CloudContext,
                CloudClientConfigurationSection.Configuration.CollaborationServicesUrl);
        }

        /// <summary>
        /// Creates a Library Service proxy, using Ascx or Wcf depending on which ip address is being used.
        /// </summary>
        /// <param name="host">The ip address of the host</param>
        /// <param name="portNo">The port of the Library service</param>
        /// <returns>
        /// Returns a proxy of type ILibraryService
        /// </returns>
        public ILibraryService CreateLibraryService(string host, int portNo)
        {
            // These headers pass the licence XML and the two-part client version to the library
            // service, under the namespace key shown below.
            var noenvelopeheaders = new List<Tuple<string, string>>(2)
                {
                    new Tuple<string, string>("ApplicationLicenceXml", _applicationLicenceXml),
                    new Tuple<string, string>("ClientVersion", _huxleyVersion)
                };
            var headers = new Dictionary<string, List<Tuple<string, string>>>
            {
                { "http://schemas.valnevik.com/huxley/servicemessageheaders/2010/06/", noenvelopeheaders }
            };
            var libFac = new LibraryServiceClientFactory(headers);

            return libFac.GetLibraryServiceProxy(host, portNo);
        }

        /// <inheritdoc />
        public IServiceBase CreateService(Type serviceType)
        {
            IServiceContext serviceContext = new LocalServiceContext();
            return _serviceFactoryManager.CreateService(serviceType, this, serviceContext);
        }

        /// <inheritdoc />
        public IServiceBase CreateService(Type serviceType, IServiceContext serviceContext)
        {
            if (string.IsNullOrEmpty(serviceContext.ApplicationLicenceXml))
            {
                serviceContext.ApplicationLicenceXml = CloudContext.ApplicationLicenceXml;
            }

            return _serviceFactoryManager.CreateService(serviceType, this, serviceContext);
        }

        private static void ResetServiceFactoryManager()
        {
        }

        /// <summary>
        /// Creates an instance of a Client to communicate with the Server Locator.
        /// </summary>
        /// <param name="serverLocatorHost">The host of the service.</param>
        /// <param name="serverLocatorPort">The port of the service.</param>
        /// <returns>
        /// An instance of a Client to communicate with the Server Locator.
        /// </returns>
        private static IServerLocator CreateServerLocatorService(string serverLocatorHost, int serverLocatorPort)
        {
            var clientFactory = new ClientFactory();
            return clientFactory.CreateNewServerLocatorClient(serverLocatorHost, serverLocatorPort);
        }

        /// <summary>
        /// Contacts the Server locator Client and attempts to fetch the server port from the Huxley current version passed
        /// </summary>
        /// <param name="serverLocatorHost">The host of the service.</param>
        /// <param name="serverLocatorPort">The port of the service.</param>
        /// <returns>The port number of the Huxley server.</returns>
        private int GetServerPort(string serverLocatorHost, int serverLocatorPort)
        {
            return GetPortNumberFromServerLocator(
                serverLocatorHost,
                serverLocatorPort,
                _serverPorts,
                serverLocator => serverLocator.GetServerPortNumber(Version.ToString(2)),
                () => new HuxleyApplicationException(ExceptionCodes.ServicePortIsNotValid));
        }

        private int GetLibraryPort(string serverLocatorHost, int serverLocatorPort)
        {
            return GetPortNumberFromServerLocator(
                serverLocatorHost,
                serverLocatorPort,
                _libraryPorts,
                serverLocator => serverLocator.GetLibraryServerPortNumber(),
                () => new HuxleyApplicationException(ExceptionCodes.ServerLocatorLibraryPortNotValid));
        }

        /// <summary>
        /// Is responsible for calling the method selected in <paramref name="portNumberReader"/> from the ServerLocator
        /// whose host and port are <paramref name="serverLocatorHost"/> and <paramref name="serverLocatorPort"/>
        /// respectively, cache it in <paramref name="cache"/> and then return it.
        /// </summary>
        /// <remarks>
        /// This is repeated for each library and server. Unnecessary client starts and calls on the ServerLocator take
        /// place and these cause performance issues. By using <paramref name="cache"/> (which is passed from the
        /// caller) this method circumvents the call if there is already a value matching a specific pair of host and
        /// port.
        /// </remarks>
        private static int GetPortNumberFromServerLocator(
            string serverLocatorHost,
            int serverLocatorPort,
            ConcurrentDictionary<string, int> cache,
            Func<IServerLocator, int?> portNumberReader,
            Func<Exception> notFoundException)
        {
            return cache.GetOrAdd(
                $"{serverLocatorHost}:{serverLocatorPort}",
                fullAddress =>
                {
                    // This records the "not found" exception so the catch block below can throw it
                    // again unchanged, instead of wrapping it as a connection failure. Without it,
                    // a locator that answered with no port would be reported as unreachable.
                    Exception theException = null;
                    try
                    {
                        IServerLocator serverLocatorService = CreateServerLocatorService(
                            serverLocatorHost,
                            serverLocatorPort);
                        int? result = portNumberReader(serverLocatorService);
                        // A null port means the locator was reached but had no port to give. The
                        // caller decides which exception this becomes, so server and library
                        // lookups report different codes.
                        if (!result.HasValue)
                        {
                            theException = notFoundException();
                            throw theException;
                        }

                        return result.Value;
                    }
                    catch (Exception ex)
                    {
                        if (theException != null)
                        {
                            throw theException;
                        }

                        // There's an exception including our custom exceptions.
                        LogManager.Logger.LogException(
                            LogLevel.Fatal,
                            $"Failed to connect to Server Locator. Address:{$"{serverLocatorHost}:{serverLocatorPort}"}",
                            ex);
                        throw new HuxleyApplicationException(ExceptionCodes.ServicePortCouldNotBeRead, ex);
                    }
                });
        }

        /// <inheritdoc />
        public int GetLocalServerLocatorPortNumber()
        {
            return ServerLocatorPortNumber;
        }

        /// <inheritdoc />
        public int GetHuxleyServerPortNumber(string serverLocatorHost, int serverLocatorPort)
        {
            return GetServerPort(serverLocatorHost, serverLocatorPort);
        }

        /// <inheritdoc />
        public int GetLibraryPortNumber(string serverLocatorHost, int serverLocatorPort)
        {
            return GetLibraryPort(serverLocatorHost, serverLocatorPort);
        }

        /// <summary>
        /// Get Huxley server port number from the server locator running by default on localhost
        /// </summary>
        /// <returns>The <see cref="int"/> port number on which the Huxley server running locally is listening</returns>
        public int GetLocalServerPortNumber()
        {
            return GetServerPort("localhost", ServerLocatorPortNumber);
        }

        /// <summary>
        /// Get Huxley library port number from the server locator running by default on localhost
        /// </summary>
        /// <returns>The <see cref="int"/> port number on which the Huxley server running locally is listening</returns>
        public int GetLocalLibraryPortNumber()
        {
            return GetLibraryPort("localhost", ServerLocatorPortNumber);
        }

        /// <inheritdoc />
        public IEnumerable<Version> GetInstalledServersVersions()
        {
            return GetInstalledServersVersions("localhost", ServerLocatorPortNumber);
        }

        /// <inheritdoc />
        public IEnumerable<Version> GetInstalledServersVersions(string host, int port)
        {
            try
            {
                IServerLocator serverLocatorService = CreateServerLocatorService(host, port);
                return serverLocatorService.GetInstalledServersVersion();
            }
            catch (FaultException exception)
            {
                LogManager.Logger.LogException(
                    LogLevel.Fatal,
                    $"Error on attempting to get an array of Installed Servers Version. Address:{$"{host}:{port}"}",
                    exception);
                throw new HuxleyApplicationException(ExceptionCodes.ServerLocatorFaultException, exception);
            }
            catch (Exception exception)
            {
                LogManager.Logger.LogException(
                    LogLevel.Fatal,
                    $"Failed to connect to Server Locator. Address:{$"{host}:{port}"}",
                    exception);
                throw new HuxleyApplicationException(ExceptionCodes.ServicePortCouldNotBeRead, exception);
            }
        }

        /// <summary>
        /// Gets the creationFileId or the lastknowncompany file id.
        /// </summary>
        /// <param name="companyFile">The company file.</param>
        /// <param name="companyFilePath">The company file path.</param>
        /// <param name="serverLocatorPortNumber">The port number of the server locator.</param>
        /// <returns>The creation file id, or <see cref="Guid.Empty"/> when the company file is not on a network server.</returns>
        public Guid GetCreationFileId(ICompanyFile companyFile, string companyFilePath, int serverLocatorPortNumber)
        {
            var serviceContext = companyFile.ServiceContext as NetworkContext;
            // Only network contexts have a library to ask, so local and cloud files return
            // Guid.Empty without contacting any service.
            if (serviceContext == null)
            {
                return Guid.Empty;
            }

            // The library port comes from the per-address cache, keyed by the file's host and the
            // port passed in here.
            int libraryPortNumber = GetLibraryPortNumber(serviceContext.Host, serverLocatorPortNumber);
            ILibraryService libraryService = CreateLibraryService(serviceContext.Host, libraryPortNumber);
            return libraryService.GetCreationFileId(companyFilePath);
        }
    }
}
