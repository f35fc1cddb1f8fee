/*
 * Tests the Application built over ServiceFactoryManager and the default configuration settings.
 * It covers the version and licence values, the folder getters that create a folder only when
 * passed true, and the checks on whether a feature mask or a company file can be used.
 * NewApplication is shared by the other test classes, so every test builds the application the
 * same way.
 */
using System;
using System.IO;
using VALNEVIK.Huxley.BusinessLayer.Entities;
using VALNEVIK.Huxley.Stubs;
using Xunit;

namespace VALNEVIK.Huxley.Context.Tests
{
    public class ApplicationTests
    {
        internal static Application NewApplication(string libraryFolder = null)
        {
            // The 5 is only the mask the factory writes into files it creates. Tests that then
            // open those files with this application expect them to pass the mask check.
            return new Application(new ServiceFactoryManager(libraryFolder, 5), new HuxleyConfigurationSettings());
        }

        [Fact]
        public void StartsWithTheAssemblysVersionsAndTheLicence()
        {
            var application = NewApplication();

            Assert.Equal(new Version(4, 2, 0, 0), application.Version);
            Assert.Equal("4.2", Application.HuxleyVersion);
            Assert.Equal("4.2", application.CloudContext.HuxleyVersion);
            Assert.Equal(new Version(4, 2, 0, 118), application.FileVersion);
            Assert.Equal("Huxley client context", application.VersionDescription);
            Assert.Contains("<ApplicationLicence", application.CloudContext.ApplicationLicenceXml);
            Assert.Equal(application.Licence.ToXml(), application.CloudContext.ApplicationLicenceXml);
            Assert.Equal(60, application.ActivationServiceTimeout);
        }

        [Fact]
        public void CreatesEachFolderOnlyWhenAsked()
        {
            var application = NewApplication();
            var documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            var applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // Each entry pairs a getter with the path it must return. The all-users documents
            // getter and the all-users application data getter expect the same common folder; this
            // works because the loop deletes and recreates the folder for each entry.
            var folders = new (Func<bool, string> Get, string Expected)[]
            {
                (application.GetVersionedCurrentUserDocumentsPath, Path.Combine(documents, "VALNEVIK", "Huxley", "4.2.0.0")),
                (application.GetCurrentUserDocumentsPath, Path.Combine(documents, "VALNEVIK", "Huxley")),
                (application.GetVersionedAllUsersDocumentsPath, Path.Combine(common, "VALNEVIK", "Huxley", "4.2.0.0")),
                (application.GetAllUsersDocumentsPath, Path.Combine(common, "VALNEVIK", "Huxley")),
                (application.GetCurrentUserApplicationDataPath, Path.Combine(applicationData, "VALNEVIK", "Huxley")),
                (application.GetAllUsersApplicationDataPath, Path.Combine(common, "VALNEVIK", "Huxley")),
                (application.GetAllUsersDocumentsBasePath, Path.Combine(common, "VALNEVIK")),
            };

            foreach (var folder in folders)
            {
                // Deleting first lets the false call prove that it creates nothing. This
                // non-recursive delete throws on a folder that holds anything.
                if (Directory.Exists(folder.Expected))
                {
                    Directory.Delete(folder.Expected);
                }

                Assert.Equal(folder.Expected, folder.Get(false));
                Assert.False(Directory.Exists(folder.Expected));
                Assert.Equal(folder.Expected, folder.Get(true));
                Assert.True(Directory.Exists(folder.Expected));
                Directory.Delete(folder.Expected);
            }
        }

        [Fact]
        public void MasksAreUsableOnlyWhenEqual()
        {
            var application = NewApplication();

            Assert.True(application.CompanyFileCanBeUsed(7, 7).IsUsable);
            // 3 is refused against 7 even though all of its bits are in 7, so a mask is usable
            // only when it equals the other, not when one contains the other.
            Assert.False(application.CompanyFileCanBeUsed(3, 7).IsUsable);
        }

        [Fact]
        public void OnlyACompanyFileOfThisApplicationCanBeUsed()
        {
            var application = NewApplication();
            var profile = new FileProfile { FeatureSetMask = 5 };
            var own = new BusinessLayer.Core.CompanyFile(application, null, null, null, profile, null);
            // Both files share a profile with mask 5, so the only difference between them is which
            // application built them. A null file is refused without throwing.
            var other = new BusinessLayer.Core.CompanyFile(NewApplication(), null, null, null, profile, null);

            var usable = application.CompanyFileCanBeUsed(own, 5);
            Assert.True(usable.IsUsable);
            Assert.Equal(5, usable.CompanyFileFeatureSetMask);
            Assert.False(application.CompanyFileCanBeUsed(other, 5).IsUsable);
            Assert.False(application.CompanyFileCanBeUsed(null, 5).IsUsable);
        }
    }
}
