/*
 * Unit tests pin down the settings types' equality, change notification, display-name fallback and
 * XML round trip. Each test builds settings objects directly, changes single properties, and
 * checks the outcome with xUnit assertions. The last test passes a string from
 * NewCompanyFileSettingsHelper's serializer straight into its deserializer.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService;
using VALNEVIK.Huxley.Context.CompanyFile;
using Xunit;

namespace VALNEVIK.Huxley.Context.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void NewSettingsAreEqualOverTheFieldsTheyName()
        {
            // first and second differ only in PortNo and DatabaseFileName, so equal objects with
            // matching hash codes show that those two fields are left out of the comparison.
            var first = new NewCompanyFileSettings { CompanyName = "Acme", CurrentFinancialYear = 2026, PortNo = 1, DatabaseFileName = "a.myox" };
            var second = new NewCompanyFileSettings { CompanyName = "Acme", CurrentFinancialYear = 2026, PortNo = 2, DatabaseFileName = "b.myox" };

            Assert.Equal(first, second);
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
            // Changing only the letter case breaks equality, so the CompanyName comparison is
            // case-sensitive.
            second.CompanyName = "acme";
            Assert.NotEqual(first, second);
            // CompanyName is restored first so that the next inequality can only come from
            // AccountsListType.
            second.CompanyName = "Acme";
            second.AccountsListType = 2;
            Assert.NotEqual(first, second);
        }

        [Fact]
        public void NewSettingsNotifyOnlyOnAChange()
        {
            var settings = new NewCompanyFileSettings();
            var changed = new List<string>();
            settings.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            settings.CompanyName = "Acme";
            // Repeating the same value raises no second event, and setting ServerName raises none
            // either, which is why only two names are expected.
            settings.CompanyName = "Acme";
            settings.ServerName = "localhost";
            settings.PortNo = 8080;

            Assert.Equal(new[] { "CompanyName", "PortNo" }, changed);
        }

        [Fact]
        public void CloudFileDisplayNameFallsBackToTheFileNameAwayFromLocalHost()
        {
            var settings = new NewCompanyFileSettings { DatabaseFileName = "Acme Ltd.myox" };

            // The display name is null until FileLocation is CompanyFileService; then the file
            // name without its extension is used until an explicit value replaces it.
            Assert.Null(settings.CloudFileDisplayName);
            settings.FileLocation = CompanyFileLocation.CompanyFileService;
            Assert.Equal("Acme Ltd", settings.CloudFileDisplayName);
            settings.CloudFileDisplayName = "Acme";
            Assert.Equal("Acme", settings.CloudFileDisplayName);
        }

        [Fact]
        public void CompanyFileSettingsAreEqualOverTheirFourFields()
        {
            var fromNew = new CompanyFileSettings(new NewCompanyFileSettings { InstanceName = "i", DatabaseName = "d" });
            // Only this instance names a server, yet it is expected to equal fromNew.
            var plain = new CompanyFileSettings { InstanceName = "i", ServerName = "localhost", DatabaseName = "d" };

            Assert.Equal(plain, fromNew);
            Assert.Equal(plain.GetHashCode(), fromNew.GetHashCode());
            // FileName counts toward equality, so setting it on one side alone makes the two
            // unequal.
            plain.FileName = "d.myox";
            Assert.NotEqual(plain, fromNew);
        }

        [Fact]
        public void SettingsSurviveAnXmlRoundTrip()
        {
            var helper = new NewCompanyFileSettingsHelper();
            var settings = new NewCompanyFileSettings
            {
                CompanyName = "Acme",
                SerialNumber = "123456789012",
                LastFinancialMonth = 6,
                FileLocation = CompanyFileLocation.CompanyFileService,
                CreatedFilePath = "library/Acme.myox",
            };

            var copy = helper.DeserializeFromString(helper.SerializeToString(settings));

            // FileLocation and CreatedFilePath are also checked directly rather than only through
            // Equals.
            Assert.Equal(settings, copy);
            Assert.Equal(CompanyFileLocation.CompanyFileService, copy.FileLocation);
            Assert.Equal("library/Acme.myox", copy.CreatedFilePath);
        }
    }
}
