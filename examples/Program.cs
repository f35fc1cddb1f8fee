using System;
using System.IO;
using System.Linq;
using VALNEVIK.Huxley.API.Services.Helpers.CompanyFileService;
using VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService;
using VALNEVIK.Huxley.Context;
using VALNEVIK.Huxley.DataAccessLayer.Utilities;
using VALNEVIK.Huxley.Stubs;

namespace VALNEVIK.Huxley.Example
{
    /// <summary>
    /// Creates a company file through the library against the stand-in server, then opens it and
    /// asks the server's locator and library about it.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // A GUID in "N" form, 32 hex digits without dashes, gives each run its own library
            // folder.
            var library = Path.Combine(Path.GetTempPath(), "huxley-example-" + Guid.NewGuid().ToString("N"));
            var configuration = new HuxleyConfigurationSettings();
            using (new StandInServer(library, new Version(Application.HuxleyVersion)))
            {
                // The same configured feature-set mask is passed here and to the usability check
                // below.
                var application = new Application(new ServiceFactoryManager(library, configuration.FeatureSetMask), configuration);
                Console.WriteLine("Version: {0}, Huxley version: {1}, file version: {2}", application.Version, Application.HuxleyVersion, application.FileVersion);
                Console.WriteLine("Activation service timeout: {0}", application.ActivationServiceTimeout);
                Console.WriteLine("Documents: {0}", application.GetCurrentUserDocumentsPath(false));

                var helper = (INewCompanyFileServiceHelper)application.CreateService(typeof(INewCompanyFileServiceHelper));
                var settings = helper.GetNewCompanyFileSettings();
                settings.DatabaseFileName = "Harbour Cafe.myox";
                settings.SerialNumber = "612345678901";
                settings.AccountsListType = 4;
                settings.AccountingPeriod = 12;
                settings.LastFinancialMonth = 6;
                settings.CurrentFinancialYear = 2027;
                // Validates before CompanyName is set, to print whatever failures the settings
                // without a name produce.
                Console.WriteLine("Without a company name:");
                foreach (var failure in helper.Validate(settings))
                {
                    Console.WriteLine("  {0}: {1} ({2})", failure.PropertyName, failure.Message, failure.Code);
                }

                // With the name set, the count shows whether any rule still fails.
                settings.CompanyName = "Harbour Cafe";
                Console.WriteLine("With one: {0} failures", helper.Validate(settings).Count());
                // Subscribes before CreateNewCompanyFile, since progress is reported during that
                // call.
                helper.PercentComplete += (sender, e) => Console.WriteLine("  {0}%", e.Percent);
                helper.CreateNewCompanyFile(settings);
                Console.WriteLine("Created {0}", settings.CreatedFilePath);
                foreach (var account in helper.GetAccountsList(settings))
                {
                    // Indents two spaces per level below the first, e.g. ChartLevel 3 gives four
                    // spaces; ChartLevel must be at least 1, since a negative count throws.
                    Console.WriteLine("  {0} {1}{2}", account.Identifier, new string(' ', 2 * (account.ChartLevel - 1)), account.AccountName);
                }

                // Opens the created file directly by its path for the local checks.
                var companyFile = application.GetCompanyFile(new SqlCeConnection(settings.CreatedFilePath));
                Console.WriteLine("Can be used: {0}", application.CompanyFileCanBeUsed(companyFile, configuration.FeatureSetMask).IsUsable);
                var fileHelper = (ICompanyFileServiceHelper)application.CreateService(typeof(ICompanyFileServiceHelper));
                Console.WriteLine("Data file GUID: {0}", fileHelper.GetCompanyFileDataFileGuid(settings.CreatedFilePath));

                var serverPort = application.GetLocalServerPortNumber();
                Console.WriteLine("Server port: {0}, library port: {1}", serverPort, application.GetLocalLibraryPortNumber());
                Console.WriteLine("Installed servers: {0}", string.Join(", ", application.GetInstalledServersVersions()));
                // A second handle to the same file, this time through the local server at the port
                // just looked up.
                var networkFile = application.GetCompanyFile(new LocalDbConnection(settings.CreatedFilePath, "localhost", serverPort));
                Console.WriteLine(
                    "Creation file id: {0}",
                    application.GetCreationFileId(networkFile, settings.DatabaseFileName, application.GetLocalServerLocatorPortNumber()));
            }

            // Runs after the server is disposed; true also deletes the created files. An exception
            // above skips this and leaves the folder behind.
            Directory.Delete(library, true);
        }
    }
}
