/*
 * Tests the new-company-file helper's validation rules, its rule descriptions and the account
 * lists it offers. NewHelper and ValidSettings give every test a fully valid settings object. Each
 * test changes one or two properties and expects exactly the failures those changes cause.
 * CompanyFileTests reuses both helpers to create real files.
 */
using System;
using System.Linq;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.Core.Validation;
using VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService;
using VALNEVIK.Huxley.Context.CompanyFile;
using VALNEVIK.Huxley.Services.API;
using Xunit;

namespace VALNEVIK.Huxley.Context.Tests
{
    public class NewCompanyFileTests
    {
        /// <summary>
        /// The library folder matters only when the helper creates a file. Validation and account
        /// lists work without one.
        /// </summary>
        internal static INewCompanyFileServiceHelper NewHelper(string libraryFolder = null)
        {
            return (INewCompanyFileServiceHelper)ApplicationTests.NewApplication(libraryFolder)
                .CreateService(typeof(INewCompanyFileServiceHelper));
        }

        /// <summary>
        /// Starts from the helper's own settings object and fills every field a rule checks, so
        /// each test changes only what it means to break.
        /// </summary>
        internal static INewCompanyFileSettings ValidSettings(INewCompanyFileServiceHelper helper)
        {
            var settings = helper.GetNewCompanyFileSettings();
            settings.DatabaseName = "Acme";
            settings.DatabaseFileName = "Acme.myox";
            settings.CompanyName = "Acme Pty Ltd";
            settings.SerialNumber = "123456789012";
            settings.Email = "office@acme.example";
            settings.ABN = "12 345 678 901";
            settings.AccountsListType = 2;
            settings.AccountingPeriod = 12;
            settings.LastFinancialMonth = 6;
            settings.CurrentFinancialYear = 2026;
            return settings;
        }

        [Fact]
        public void CompleteSettingsAreValid()
        {
            var helper = NewHelper();

            Assert.Empty(helper.Validate(ValidSettings(helper)));
        }

        /// <summary>
        /// Each row sets one property from text and names the failure expected. Assert.Single below
        /// fails if that message is missing for the property or appears twice.
        /// </summary>
        [Theory]
        [InlineData("DatabaseFileName", "", "You must enter a File Name", ValidationCodes.None)]
        [InlineData("SerialNumber", "", "You must enter a Serial Number", ValidationCodes.None)]
        [InlineData("PhoneNumber", "0123456789012345678901", "Phone no max length rule", ValidationCodes.None)]
        [InlineData("Email", "office.acme.example", "Invalid email address", ValidationCodes.InvalidEmailAddress)]
        [InlineData("ABN", "12 345", "Invalid ABN", ValidationCodes.InvalidABN)]
        [InlineData("SerialNumber", "12345678901A", "Invalid serial number format", ValidationCodes.None)]
        [InlineData("DatabaseName", "Acme;", "DatabaseName format", ValidationCodes.None)]
        [InlineData("AccountsListType", "0", "AccountsListType Min value", ValidationCodes.None)]
        [InlineData("AccountsListType", "8", "AccountsListType Max value", ValidationCodes.None)]
        [InlineData("LastFinancialMonth", "0", "Last Financial Month min value", ValidationCodes.None)]
        [InlineData("LastFinancialMonth", "13", "Last Financial Month max value", ValidationCodes.None)]
        [InlineData("CompanyName", "   ", "CompanyName cannot contain only spaces", ValidationCodes.OnlySpacesForCompanyName)]
        [InlineData("CompanyName", "Acme/Co", "CompanyName contains invalid content", ValidationCodes.BannedCharacterInCompanyName)]
        [InlineData("CurrentFinancialYear", "1752", "Date must be between 01/01/1753 and 31/12/9999.", ValidationCodes.CurrentFinancialYearInvalidDate)]
        public void EachRuleFailsOnABadValue(string property, string value, string message, ValidationCodes code)
        {
            var helper = NewHelper();
            var settings = ValidSettings(helper);
            // Reflection on NewCompanyFileSettings needs the helper's settings object to be of
            // that concrete type. ChangeType turns the text into the property's type, for example
            // "8" into the int 8 for AccountsListType.
            var setter = typeof(NewCompanyFileSettings).GetProperty(property);
            setter.SetValue(settings, Convert.ChangeType(value, setter.PropertyType));

            var results = helper.Validate(settings).ToList();
            var failure = Assert.Single(results, result => result.PropertyName == property && result.Message == message);
            Assert.Equal(code, failure.Code);
            Assert.Equal(Severity.Error, failure.Severity);
        }

        [Fact]
        public void YearSeventeenFiftyThreeNeedsTheLastMonthOfTheYear()
        {
            var helper = NewHelper();
            var settings = ValidSettings(helper);
            // At the lowest accepted year, a financial year ending in month 6 fails on both
            // fields, and month 12 makes the settings valid. So the year rule depends on the last
            // financial month.
            settings.CurrentFinancialYear = 1753;

            Assert.Equal(
                new[] { "LastFinancialMonth", "CurrentFinancialYear" },
                helper.Validate(settings).Select(result => result.PropertyName));
            settings.LastFinancialMonth = 12;
            Assert.Empty(helper.Validate(settings));
        }

        [Fact]
        public void ValidateRejectsNullAndOtherTypes()
        {
            var helper = NewHelper();

            // Null and a value of the wrong type each throw with their own exception code instead
            // of returning results.
            Assert.Equal(ExceptionCodes.ValidationEntityIsNull, Assert.Throws<HuxleyApplicationException>(() => helper.Validate(null)).Code);
            Assert.Equal(ExceptionCodes.InvalidArgument, Assert.Throws<HuxleyApplicationException>(() => helper.Validate("Acme", "CompanyName")).Code);
        }

        [Fact]
        public void ValidatingPropertiesRunsOnlyTheirRules()
        {
            var helper = NewHelper();
            var settings = ValidSettings(helper);
            settings.CompanyName = string.Empty;
            settings.SerialNumber = string.Empty;

            // An empty CompanyName breaks two of its rules, so it appears twice. The test also
            // pins SerialNumber's failure before CompanyName's two.
            Assert.Equal(new[] { "CompanyName", "CompanyName" }, helper.Validate(settings, "CompanyName").Select(result => result.PropertyName));
            Assert.Equal(
                new[] { "SerialNumber", "CompanyName", "CompanyName" },
                helper.Validate(settings, new[] { "SerialNumber", "CompanyName" }).Select(result => result.PropertyName));
        }

        [Fact]
        public void RulesAreDescribedOnlyForNewCompanyFileSettings()
        {
            var helper = NewHelper();

            var descriptors = helper.GetValidationRules(typeof(NewCompanyFileSettings)).ToList();
            // Thirty rules are registered for the settings type, and the first one described is
            // DatabaseName's maximum length, so adding or reordering a rule changes these pins.
            // Any other type yields an empty list rather than an exception.
            Assert.Equal(30, descriptors.Count);
            Assert.All(descriptors, descriptor => Assert.Equal(typeof(NewCompanyFileSettings), descriptor.EntityType));
            Assert.Equal("DatabaseName Max length", descriptors[0].Description);
            Assert.Empty(helper.GetValidationRules(typeof(string)));
        }

        [Fact]
        public void AccountsListIsTheChosenIndustrysChart()
        {
            var helper = NewHelper();
            var settings = ValidSettings(helper);

            var accounts = helper.GetAccountsList(settings).ToList();

            // With AccountsListType 2 the chart is three level-1 headers, each followed by one
            // level-2 detail account.
            Assert.Equal(
                new[] { "Assets", "Cheque Account", "Income", "Consulting Fees", "Expenses", "Professional Indemnity" },
                accounts.Select(account => account.AccountName));
            Assert.Equal(new[] { true, false, true, false, true, false }, accounts.Select(account => account.IsHeader));
            Assert.Equal(new short[] { 1, 2, 1, 2, 1, 2 }, accounts.Select(account => account.ChartLevel));
            Assert.Equal("4-1000", accounts[3].Identifier);
            // The same instance comes back from two helpers, so the list is cached and shared; a
            // change made through one helper's list would be seen by every other.
            Assert.Same(helper.GetAccountsList(settings), NewHelper().GetAccountsList(settings));
        }

        [Fact]
        public void SpecialListsComeFromTheDataAndHoldNoAccounts()
        {
            var helper = NewHelper();
            var profile = new ProductProfile();
            var settings = ValidSettings(helper);
            // Maps each account type element's id attribute to its name, so the special types
            // below are checked by name rather than by number.
            var names = helper.GetAccountTypeList(profile).ToDictionary(list => (int)list.Attribute("id"), list => (string)list.Attribute("name"));

            settings.AccountsListType = helper.GetBuildYourOwnAccountType(profile);
            Assert.Equal("BuildYourOwn", names[settings.AccountsListType]);
            // The build-your-own type has no accounts yet still validates, so the AccountsListType
            // range rules accept its id.
            Assert.Empty(helper.GetAccountsList(settings));
            Assert.Empty(helper.Validate(settings));
            settings.AccountsListType = helper.GetAccountantImportAccountType(profile);
            Assert.Equal("AccountantImport", names[settings.AccountsListType]);
            Assert.Empty(helper.GetAccountsList(settings));
        }
    }
}
