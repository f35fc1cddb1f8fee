/*
 * Exercises company files end to end: creating one through the new-file helper, opening it locally
 * or over the network, refusing files whose feature mask differs, and giving each cloud file its
 * own context. It also covers creating services with the application's licence and factory. Each
 * test instance gets a fresh temporary library folder, which Dispose removes. ServerTests reuses
 * the static CreateCompanyFile and Execute helpers to make a file and run SQL against it directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VALNEVIK.Huxley.API.AuditHistory;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Services.Core;
using VALNEVIK.Huxley.API.Services.Helpers.CompanyFileService;
using VALNEVIK.Huxley.BusinessLayer.Framework.Core;
using VALNEVIK.Huxley.DataAccessLayer.Utilities;
using VALNEVIK.Huxley.ServiceModel;
using VALNEVIK.Huxley.Stubs;
using VALNEVIK.Huxley.Utilities.ServiceContext;
using VALNEVIK.Huxley.ValidationFramework;
using VALNEVIK.Huxley.VersionIndependent.Utilities.ErrorManagement;
using Xunit;

namespace VALNEVIK.Huxley.Context.Tests
{
    /// <summary>
    /// Contract that ServiceFactoryManager finds through the attribute on TestService. Notifier
    /// exposes the audit history notifier the application injected.
    /// </summary>
    public interface ITestService : IService, IAuditableService
    {
        IAuditHistoryNotifier Notifier { get; }
    }

    [RegisterProfiledType(typeof(ITestService), ProductCode.Unknown, ComplianceRegion.Unknown)]
    public class TestService : ServiceBase, ITestService
    {
        /// <summary>
        /// The factory creates the type with Activator.CreateInstance, passing only the
        /// application. A registered service therefore needs a public constructor that takes that
        /// one argument.
        /// </summary>
        public TestService(IApplication application)
            : base(application)
        {
        }

        public IAuditHistoryNotifier Notifier { get; private set; }

        public void InjectAuditHistoryNotifier(IAuditHistoryNotifier notifier)
        {
            Notifier = notifier;
        }
    }

    public class CompanyFileTests : IDisposable
    {
        /// <summary>
        /// The folder name comes from a new GUID, so runs do not share files. Several tests expect
        /// the folder not to exist until a file is created in it.
        /// </summary>
        private readonly string _library = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_library))
            {
                Directory.Delete(_library, true);
            }
        }

        /// <summary>
        /// Builds a real file through the application's company-file helper, with the given mask
        /// written in, and returns the full path the helper stored in the settings. A mask other
        /// than 5 gives a file that the shared test application refuses.
        /// </summary>
        internal static string CreateCompanyFile(string libraryFolder, int featureSetMask)
        {
            var helper = NewCompanyFileTests.NewHelper(libraryFolder);
            var settings = NewCompanyFileTests.ValidSettings(helper);
            ((ICompanyFileServiceHelper)new Application(new ServiceFactoryManager(libraryFolder, featureSetMask), new HuxleyConfigurationSettings())
                .CreateService(typeof(ICompanyFileServiceHelper))).CreateNewCompanyFile(settings);
            return settings.CreatedFilePath;
        }

        /// <summary>
        /// Runs SQL straight against the file through a fresh unit of work and returns the first
        /// column of the first row. Tests use it to change or read file state without going through
        /// the helper.
        /// </summary>
        internal static object Execute(string path, string sql)
        {
            using (var unitOfWork = new UnitOfWorkProvider().GetUnitOfWork(new SqlCeConnection(path), false))
            using (var command = unitOfWork.Connection.CreateCommand())
            {
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void CreatesANewCompanyFileReportingProgress()
        {
            var helper = NewCompanyFileTests.NewHelper(_library);
            var settings = NewCompanyFileTests.ValidSettings(helper);
            // Leading and trailing separators are tolerated: the file still lands in a Clients
            // subfolder of the library.
            settings.LibraryRelativePath = "\\Clients\\";
            var progress = new List<int>();
            helper.PercentComplete += (sender, e) => progress.Add(e.Percent);

            helper.CreateNewCompanyFile(settings);

            Assert.Equal(Path.Combine(_library, "Clients", "Acme.myox"), settings.CreatedFilePath);
            Assert.True(File.Exists(settings.CreatedFilePath));
            // Only the first and last reports, 5 and 100, are pinned, so the steps between them
            // may change.
            Assert.Equal(5, progress[0]);
            Assert.Equal(100, progress[progress.Count - 1]);
        }

        [Fact]
        public void InvalidSettingsThrowBeforeAnyProgressOrFile()
        {
            var helper = NewCompanyFileTests.NewHelper(_library);
            var settings = NewCompanyFileTests.ValidSettings(helper);
            settings.CompanyName = string.Empty;
            var progress = new List<int>();
            helper.PercentComplete += (sender, e) => progress.Add(e.Percent);

            // Validation comes first: the empty company name must throw before any progress event
            // fires and before the library folder is created.
            var exception = Assert.Throws<HuxleyValidationException>(() => helper.CreateNewCompanyFile(settings));

            Assert.Contains(exception.ValidationResults, result => result.PropertyName == "CompanyName");
            Assert.Empty(progress);
            Assert.False(Directory.Exists(_library));
        }

        [Fact]
        public void OpensAFileWithTheApplicationsMask()
        {
            var path = CreateCompanyFile(_library, 5);
            var application = ApplicationTests.NewApplication(_library);

            // The same file gets a local service context through a SQL CE connection, and a
            // network context carrying the host and port through a server connection.
            var local = (ISAPICompanyFile)application.GetCompanyFile(new SqlCeConnection(path));
            var network = application.GetCompanyFile(new LocalDbConnection(path, "localhost", 4321));

            Assert.IsType<LocalServiceContext>(local.ServiceContext);
            Assert.Equal(5, local.FileProfile.FeatureSetMask);
            Assert.True(application.CompanyFileCanBeUsed(local, 5).IsUsable);
            var context = Assert.IsType<NetworkContext>(network.ServiceContext);
            Assert.Equal("localhost", context.Host);
            Assert.Equal(4321, context.Port);
            Assert.Equal(5, ((ISAPICompanyFile)application.GetCompanyFileWithFileKeyData(new SqlCeConnection(path))).FileProfile.FeatureSetMask);
        }

        [Fact]
        public void AFileWithAnotherMaskIsRefused()
        {
            var path = CreateCompanyFile(_library, 9);
            var application = ApplicationTests.NewApplication(_library);

            // With mask 9 the profile can still be read, but every way of opening the file throws
            // FeatureMismatchException.
            Assert.Equal(9, application.GetFileProfile(new SqlCeConnection(path)).FeatureSetMask);
            Assert.Throws<FeatureMismatchException>(() => application.GetCompanyFile(new SqlCeConnection(path)));
            Assert.Throws<FeatureMismatchException>(() => application.GetCompanyFile(new LocalDbConnection(path, "localhost", 4321)));
            Assert.Throws<FeatureMismatchException>(() => application.GetCompanyFileWithFileKeyData(new SqlCeConnection(path)));
        }

        [Fact]
        public void ACloudFileGetsItsOwnCopyOfTheCloudContext()
        {
            var application = ApplicationTests.NewApplication();

            // The null and the two URLs feed a new cloud context. The file gets a copy carrying
            // the application's version and these URLs, while the application's own context keeps
            // no services URL.
            var companyFile = application.GetCompanyFile(new CloudConnection(), null, "https://services.example/", "https://sts.example/");

            var context = Assert.IsAssignableFrom<ICloudContext>(companyFile.ServiceContext);
            Assert.NotSame(application.CloudContext, context);
            Assert.Equal("https://services.example/", context.ServicesUrl);
            Assert.Equal("https://sts.example/", context.IdentityProviderUrl);
            Assert.Equal(application.CloudContext.HuxleyVersion, context.HuxleyVersion);
            Assert.Null(application.CloudContext.ServicesUrl);
        }

        [Fact]
        public void ServicesGetTheLicenceOnlyWhereTheContextHasNone()
        {
            var path = CreateCompanyFile(_library, 5);
            var application = ApplicationTests.NewApplication(_library);
            var companyFile = application.GetCompanyFile(new SqlCeConnection(path));
            var notifier = new AuditHistoryNotifier();
            var ownContext = new LocalServiceContext { ApplicationLicenceXml = "<Own />" };

            // Through a company file, the application's licence is copied into that file's
            // context. A context that already holds licence XML keeps its own.
            var service = application.CreateService<ITestService>(companyFile, notifier);
            application.CreateService(typeof(ITestService), ownContext);

            Assert.Same(notifier, service.Notifier);
            Assert.Same(application, ((TestService)service).Application);
            Assert.Equal(application.CloudContext.ApplicationLicenceXml, companyFile.ServiceContext.ApplicationLicenceXml);
            Assert.Equal("<Own />", ownContext.ApplicationLicenceXml);
            Assert.IsType<TestService>(application.CreateService(typeof(ITestService)));
        }

        [Fact]
        public void TheCompanyFilesOwnFactoryWins()
        {
            var path = CreateCompanyFile(_library, 5);
            var otherLibrary = Path.Combine(_library, "other");
            var application = ApplicationTests.NewApplication(_library);
            // A factory given when opening the file overrides the application's own, so
            // CreateDatabase writes under otherLibrary instead of the application's library.
            var companyFile = application.GetCompanyFile(new SqlCeConnection(path), new ServiceFactoryManager(otherLibrary, 5));
            var settings = NewCompanyFileTests.ValidSettings(NewCompanyFileTests.NewHelper());

            application.CreateService<ISAPICompanyFileService>(companyFile).CreateDatabase(settings);

            Assert.Equal(Path.Combine(otherLibrary, "Acme.myox"), settings.CreatedFilePath);
        }

        [Fact]
        public void MaintainsCompanyFilesThroughTheHelper()
        {
            var path = CreateCompanyFile(_library, 5);
            var helper = (ICompanyFileServiceHelper)ApplicationTests.NewApplication(_library).CreateService(typeof(ICompanyFileServiceHelper));
            // Gives the file an older schema version and a logged-on session. The helper then
            // reports that an upgrade is needed and has a user to list.
            Execute(path, "UPDATE FileProfile SET SchemaVersion = '3.1'; INSERT INTO UserSession VALUES ('ann', 'desk-1')");
            string tempFile = null;

            Assert.True(helper.IsUpgradeToSQLCE4Required(path));
            helper.UpgradeCompanyFile(path, "ann", "secret");
            Assert.False(helper.IsUpgradeToSQLCE4Required(path));
            Assert.Equal(Execute(path, "SELECT DataFileGuid FROM FileProfile"), helper.GetCompanyFileDataFileGuid(path));
            Assert.Equal("desk-1", helper.GetUsersLoggedOn(path)["ann"]);
            // The temp file path arrives through the callback rather than as a return value, and
            // the test deletes the file itself.
            helper.CreateTempDatabaseLocal(created => tempFile = created);
            Assert.True(File.Exists(tempFile));
            File.Delete(tempFile);
        }

        /// <summary>
        /// Reports neither in-process nor network mode and has no server or connection string. The
        /// test expects GetCompanyFile to treat it as a cloud connection.
        /// </summary>
        private class CloudConnection : IConnection
        {
            public bool IsForInProcOrNetworkMode => false;

            public string Server => null;

            public string PortNo => null;

            public string ConnectionString => null;
        }

        /// <summary>
        /// Has no members; only its identity matters, which the test checks with Assert.Same.
        /// </summary>
        private class AuditHistoryNotifier : IAuditHistoryNotifier
        {
        }
    }
}
