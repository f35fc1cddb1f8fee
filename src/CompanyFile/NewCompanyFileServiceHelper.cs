/*
 * Validates new company file settings, creates the company file through a company file service
 * while relaying its progress, and serves cached chart-of-accounts lists per product and
 * compliance region. The account lists live in static dictionaries shared by every instance and
 * keyed by ProfileCacheKey. BuildIndustryAccList fills them under Lock from the "Account" resource
 * XML, and GetAccountsList calls it before reading the list for the requested accounts list type.
 * Each read of ValidationManager builds a new manager with the policy for _productProfile, which
 * the Validate overloads set from the settings' country and product code just before.
 * CreateNewCompanyFile runs validation first, so errors stop it before any progress is reported.
 */
using System.CodeDom.Compiler;
using System.IO;
using System.Runtime;
using System.Xml.Linq;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.Services.API;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Services.Core;
using VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService;

using VALNEVIK.Huxley.Services.Core;
using VALNEVIK.Huxley.Utilities;
using VALNEVIK.Huxley.VersionIndependent.Utilities;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.BusinessLayer.Framework.Core;
using VALNEVIK.Huxley.BusinessLayer.Entities;
using VALNEVIK.Huxley.ValidationFramework;
using VALNEVIK.Huxley.API.Core.Validation;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Data;
using System.Globalization;


namespace VALNEVIK.Huxley.Context.CompanyFile
{
    /// <summary>
    /// Instances hold only _productProfile; all account-list state is static, so lists built
    /// through one instance are reused by any other instance asking for the same product code and
    /// compliance region.
    /// </summary>
    [RegisterProfiledTypeAttribute(typeof(INewCompanyFileServiceHelper), ProductCode.Unknown, ComplianceRegion.Unknown)]
    public class NewCompanyFileServiceHelper :ServiceBase, INewCompanyFileServiceHelper
    {
        /// <summary>
        /// Used only to pick the validation policy. The Validate overloads overwrite its region and
        /// product code on each call, and GetValidationRules uses whatever values it holds at that
        /// moment, which are the defaults until some Validate call has run.
        /// </summary>
        private readonly ProductProfile _productProfile;
        /// <summary>
        /// As a struct with no Equals override, dictionary lookups compare this key by its two
        /// field values, so two keys built from the same settings find the same entry.
        /// </summary>
        private struct ProfileCacheKey
        {
            internal ProductCode ProductCode;
            internal ComplianceRegion ComplianceRegion;

        }

        /// <summary>
        /// Per key, maps industry type id to its account list. BuildIndustryAccList checks whether
        /// the key is present here to decide whether to skip the build, so the entry is added first
        /// and removed on failure.
        /// </summary>
        private static readonly Dictionary<ProfileCacheKey, Dictionary<int, List<IAccount>>> IndustryTypeAcctList = new Dictionary<ProfileCacheKey, Dictionary<int, List<IAccount>>>();
        /// <summary>
        /// Per key, maps industry type id to whether its list is complete. AccountantImport and
        /// BuildYourOwn types start as true with empty lists, so no accounts are ever loaded for
        /// them.
        /// </summary>
        private static readonly Dictionary<ProfileCacheKey, Dictionary<int, bool>> IndustryTypeListReady = new Dictionary<ProfileCacheKey, Dictionary<int, bool>>();
        /// <summary>
        /// Per key, holds the ids of the AccountsList elements in resource order; the second
        /// loading pass walks this list.
        /// </summary>
        private static readonly Dictionary<ProfileCacheKey, List<int>> IndustryIDList = new Dictionary<ProfileCacheKey, List<int>>();
        /// <summary>
        /// Per key, holds the ids loaded in the first pass before the rest, set to just id 1. If
        /// the resource has no AccountsList with id 1, the First lookup throws and the build is
        /// undone.
        /// </summary>
        private static readonly Dictionary<ProfileCacheKey, List<int>> PreferIndustryType = new Dictionary<ProfileCacheKey, List<int>>();
        /// <summary>
        /// Guards all four dictionaries; both the build and the read in GetAccountsList take it.
        /// </summary>
        private static readonly object Lock = new object();
        /// <summary>
        /// Nothing is cached here, so every read in the Validate overloads and GetValidationRules
        /// repeats the policy lookup and the registration of every rule from AddBusinessRules.
        /// </summary>
        protected internal IValidationManager ValidationManager
        {
            get
            {
                var validationManager = new ValidationManager<INewCompanyFileSettings>(new Core.Configuration.PolicyManager().GetBRVPolicy(_productProfile));
                AddBusinessRules(validationManager);
                return validationManager;
            }
        }
        /// <summary>
        /// Starts with a default ProductProfile; the Validate overloads fill in region and product
        /// code later.
        /// </summary>
        public NewCompanyFileServiceHelper(IApplication application)
            : base(application)
        {
            _productProfile = new ProductProfile();
        }

        /// <summary>
        /// Builds every account list for one key in a single locked run. It first registers each
        /// AccountsList id with an empty list and a ready flag, then reads account rows from the
        /// XML into Account objects. A call for a key that is already present returns at once
        /// without reloading.
        /// </summary>
        private void BuildIndustryAccList(ProfileCacheKey key)
        {
            lock (Lock)
            {
                if (IndustryTypeAcctList.ContainsKey(key))
                    return;
                try
                {
                    // Entries are created before loading so that ContainsKey reports the key as
                    // taken; the catch block below undoes them.
                    IndustryTypeAcctList[key] = new Dictionary<int, List<IAccount>>();
                    IndustryTypeListReady[key] = new Dictionary<int, bool>();
                    IndustryIDList[key] = new List<int>();
                    var profile = new ProductProfile(key.ComplianceRegion, key.ProductCode, false);
                    // This is the full resource with its child account elements intact. The id
                    // list from GetAccountTypeList is loaded separately and stripped of children.
                    var xDoc = XDocument.Load(new StringReader(new NewDataManager(profile).GetObject("Account") as string));
                    var l = GetAccountTypeList(profile);
                    PreferIndustryType[key] = new List<int> { 1 };
                    foreach (var element in l)
                    {
                        // Ids are parsed as plain integers with the current culture. A repeated id
                        // makes the Add calls below throw, which undoes the whole build.
                        var i = int.Parse(element.Attribute("id").Value, NumberStyles.Integer, CultureInfo.CurrentCulture);
                        IndustryIDList[key].Add(i);
                        IndustryTypeAcctList[key].Add(i, new List<IAccount>());
                        var n = element.Attribute("name").Value;
                        IndustryTypeListReady[key].Add(i, (n.Equals("AccountantImport") || n.Equals("BuildYourOwn")));
                    }
                    // One reusable table whose columns fix the type each account field is read as;
                    // ReadXml fills it from one AccountsList at a time.
                    var accountDataSet = new DataTable("Account");
                    accountDataSet.Columns.Add("AcctType", typeof(short));
                    accountDataSet.Columns.Add("SubAcctType", typeof(short));
                    accountDataSet.Columns.Add("AccountNumber", typeof(int));
                    accountDataSet.Columns.Add("Identifier", typeof(string));
                    accountDataSet.Columns.Add("AccountName", typeof(string));
                    accountDataSet.Columns.Add("ChartLevel", typeof(short));
                    accountDataSet.Columns.Add("IsHeader", typeof(string));
                    // Pass 0 loads the preferred types and pass 1 loads all ids. For example, with
                    // ids 1, 2 and 3 and none of them special, pass 0 loads 1; pass 1 then skips 1
                    // because it is now ready and loads 2 and 3.
                    for (int iPass = 0; iPass < 2; iPass++)
                    {
                        for (int i = 0, cnt = (0 == iPass) ? PreferIndustryType[key].Count : IndustryIDList[key].Count; i < cnt; i++)
                        {
                            var industryType = (0 == iPass) ? PreferIndustryType[key].ElementAt(i) : IndustryIDList[key].ElementAt(i);
                            if (IndustryTypeListReady[key][industryType])
                                continue;
                            // Takes the first matching AccountsList in the full document; First
                            // throws when no element has this id.
                            var xAccts =
                                xDoc.Element("ChartOfAccounts").Elements("AccountsList").First(
                                    cls => industryType == int.Parse(cls.Attribute("id").Value, NumberStyles.Integer, CultureInfo.CurrentCulture)).ToString();

                            var accountsList = IndustryTypeAcctList[key][industryType];
                            using (var reader = new StringReader(xAccts))
                            {
                                accountDataSet.ReadXml(reader);
                            }

                            // The deferred query is materialised by AddRange before Clear empties
                            // the table, so it still sees this type's rows.
                            var accounts = from row in accountDataSet.Rows.Cast<DataRow>() select GetAccountFromDataRow(row);
                            accountsList.AddRange(accounts);
                            // Clear keeps the columns but drops the rows, so the next industry
                            // type does not inherit this one's accounts.
                            accountDataSet.Clear();
                            IndustryTypeListReady[key][industryType] = true;
                        }
                    }
                }
                catch
                {
                    // A build that fails midway is undone, so the key is not left half-built and
                    // the next caller builds it again.
                    IndustryTypeAcctList.Remove(key);
                    IndustryTypeListReady.Remove(key);
                    IndustryIDList.Remove(key);
                    PreferIndustryType.Remove(key);
                    throw;
                }
            }
        }

        /// <summary>
        /// Maps one table row to an Account. The casts require each column to hold its declared
        /// type, so a null short cell throws InvalidCastException. IsHeader must be a string
        /// Convert.ToBoolean accepts, such as "true" or "False".
        /// </summary>
        public Account GetAccountFromDataRow(DataRow row)
        {
            return new Account
                {
                    AcctType = (short)row["AcctType"],
                    SubAcctType = (short)row["SubAcctType"],
                    Identifier = (string)row["Identifier"],
                    AccountName = (string)row["AccountName"],
                    ChartLevel = (short)row["ChartLevel"],
                    IsHeader = Convert.ToBoolean(row["IsHeader"])
                };
        }
        /// <summary>
        /// Loads the named resource and returns its elements with the given tag, or null when the
        /// resource is not a string or is empty. Remove strips every child from those elements.
        /// Because Descendants is evaluated lazily, the returned sequence re-queries the same
        /// document later and yields the now childless elements with only their attributes.
        /// </summary>
        private IEnumerable<XElement> GetElementAsList(IProductProfile profile, string resourceName, string tagName)
        {
            IEnumerable<XElement> xls = null;
            if (new NewDataManager(profile).GetObject(resourceName) is string resources && !string.IsNullOrEmpty(resources))
            {
                xls = XDocument.Load(new StringReader(resources)).Descendants(tagName);
                xls.Descendants().Remove();
            }
            return xls;
        }

        /// <summary>
        /// Caps values above 100 at 100 but passes lower values, including negatives, unchanged.
        /// The handler is copied to a local first, so an unsubscribe between the check and the call
        /// cannot leave it null. Nothing is raised when there are no subscribers.
        /// </summary>
        private void FirePercentEvent(int value)
        {
            var handler = PercentComplete;
            if (handler != null)
            {
                value = 100 > value ? value : 100;
                handler.Invoke(this, new PercentCompleteEventArgs(value));
            }
        }

        /// <summary>
        /// Returns a new settings object on each call; nothing from this instance is applied to it.
        /// </summary>
        public INewCompanyFileSettings GetNewCompanyFileSettings()
        {
            return new NewCompanyFileSettings();
        }

        /// <summary>
        /// Keeps only results with Severity.Error and throws them together as one
        /// HuxleyValidationException; results of other severities pass silently. The filter runs
        /// over the list Validate already built, so the rules themselves run once.
        /// </summary>
        private void DoValidate(INewCompanyFileSettings newCompanyFileSettings)
        {
           var listOfValidationResults = from v in Validate(newCompanyFileSettings) where v.Severity == Severity.Error select v;
           if(listOfValidationResults.Any())
           {
               throw new HuxleyValidationException(listOfValidationResults);
           }
        }
        /// <summary>
        /// Rejects null and non-settings objects, then points _productProfile at the settings'
        /// country and product code so the policy matches them. It runs every rule and returns a
        /// materialised list.
        /// </summary>
        public IEnumerable<IValidationResult> Validate(object entity)
        {
            if (entity == null)
            {
                throw new HuxleyApplicationException(ExceptionCodes.ValidationEntityIsNull);
            }

            if (!(entity is INewCompanyFileSettings newCompanyFileSettings))
            {
                throw new HuxleyApplicationException(ExceptionCodes.InvalidArgument, "Type is not INewCompanyFileSettings");
            }

            _productProfile.ComplianceRegion = newCompanyFileSettings.Country;
            _productProfile.ProductCode = (ProductCode)newCompanyFileSettings.ProductCode;
            return ValidationManager.ValidateObject(newCompanyFileSettings).ToList();
        }

        /// <summary>
        /// Makes the same checks and profile update as the whole-object overload, but runs only the
        /// rules for propertyName and returns the manager's sequence without copying it.
        /// </summary>
        public IEnumerable<IValidationResult> Validate(object entity, string propertyName)
        {
            if (entity == null)
            {
                throw new HuxleyApplicationException(ExceptionCodes.ValidationEntityIsNull);
            }

            if (!(entity is INewCompanyFileSettings newCompanyFileSettings))
            {
                throw new HuxleyApplicationException(ExceptionCodes.InvalidArgument, "Type is not INewCompanyFileSettings");
            }

            _productProfile.ComplianceRegion = newCompanyFileSettings.Country;
            _productProfile.ProductCode = (ProductCode)newCompanyFileSettings.ProductCode;
            return ValidationManager.ValidateProperty(newCompanyFileSettings, propertyName);
        }

        /// <summary>
        /// Describes every registered rule for t when t is or implements INewCompanyFileSettings;
        /// null or any other type gives an empty list. The policy comes from whatever
        /// _productProfile holds now, not from t.
        /// </summary>
        public IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type t)
        {
            if (t != null)
            {
                if (typeof(INewCompanyFileSettings).IsAssignableFrom(t))
                {
                    return (ValidationManager.Rules.Select(rule => new BusinessRuleDescriptor(t, rule))).ToList();
                }
            }

            return new List<IBusinessRuleDescriptor>();
        }

        /// <summary>
        /// Calls the single-property overload once per name, so a new validation manager is built
        /// each time, and joins the results in name order. With no names the entity is never
        /// checked, so even a null entity gives an empty list.
        /// </summary>
        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames)
        {
            var result = new List<IValidationResult>();

            foreach (var propertyName in propertyNames)
            {
                result.AddRange(Validate(entity, propertyName));
            }

            return result;
        }

        /// <summary>
        /// Reports no name as reserved, whatever its value; CheckReservedWords depends on this
        /// answer.
        /// </summary>
        public bool IsDatabaseNameReservedWord(string databaseName)
        {
            return false;
        }

        /// <summary>
        /// Validation errors throw before 5 percent is reported or any service is created. The
        /// progress handler is attached before CreateDatabase, so the service's progress reaches
        /// this object's subscribers, capped at 100 by FirePercentEvent.
        /// </summary>
        public void CreateNewCompanyFile(INewCompanyFileSettings newCompanyFileSettings)
        {
            DoValidate(newCompanyFileSettings);
            FirePercentEvent(5);

            var companyFileService = CreateService<ISAPICompanyFileService>();
            companyFileService.PercentComplete += HandleCompanyFileServicePercentComplete;
            companyFileService.CreateDatabase(newCompanyFileSettings);

        }

        private void HandleCompanyFileServicePercentComplete(object sender, PercentCompleteEventArgs e)
        {
            FirePercentEvent(e.Percent);
        }

        /// <summary>
        /// Asks the application for a service by interface type and casts the result; a result of
        /// another type throws InvalidCastException.
        /// </summary>
        private T CreateService<T>()
        {
            return (T)Application.CreateService(typeof(T));
        }

        /// <summary>
        /// The key comes from the settings' country and product code. The returned list is the
        /// cached instance itself, shared with every later caller for the same key and type.
        /// </summary>
        public IEnumerable<IAccount> GetAccountsList(INewCompanyFileSettings newCompanyFileSettings)
        {
            var key = new ProfileCacheKey
                {
                    ComplianceRegion = newCompanyFileSettings.Country,
                    ProductCode = (ProductCode)newCompanyFileSettings.ProductCode
                };

            // The build runs before the wait below. It takes Lock itself and returns immediately
            // when the key is already cached.
            BuildIndustryAccList(key);
            lock (Lock)
            {
                // This waits, releasing the lock, until the requested industry type is flagged
                // ready. An AccountsListType that is not among the loaded ids throws
                // KeyNotFoundException instead.
                while ((!IndustryTypeListReady.ContainsKey(key)) || (!IndustryTypeListReady[key][newCompanyFileSettings.AccountsListType]))
                {
                    System.Threading.Monitor.Wait(Lock, 100);
                }
                return IndustryTypeAcctList[key][newCompanyFileSettings.AccountsListType];
            }
        }

        /// <summary>
        /// Returns every AccountsList element of the resource, stripped of children, in document
        /// order; BuildIndustryAccList reads only their id and name attributes.
        /// </summary>
        public IList<XElement> GetAccountTypeList(IProductProfile profile)
        {
            return GetElementAsList(profile, "Account", "AccountsList").ToList();
        }

        /// <summary>
        /// Returns the id of the single AccountsList named BuildYourOwn. Single throws when there
        /// is none or more than one, and the id must parse as an integer.
        /// </summary>
        public int GetBuildYourOwnAccountType(IProductProfile profile)
        {
            return Convert.ToInt32(GetElementAsList(profile, "Account", "AccountsList").Single(n => n.Attribute("name").Value == "BuildYourOwn").Attribute("id").Value);
        }

        /// <summary>
        /// Uses the same lookup and the same Single rule for the AccountantImport list.
        /// </summary>
        public int GetAccountantImportAccountType(IProductProfile profile)
        {
            var element=GetElementAsList(profile, "Account", "AccountsList").Single(n => n.Attribute("name").Value == "AccountantImport");
            var accountType = 7;
            if (element.Attribute("id").Value!=null)
            {
                accountType = Convert.ToInt32(element.Attribute("id").Value);
            }
            return accountType;
        }
       
        public event PercentCompleteEventHandler PercentComplete;

        /// <summary>
        /// Raises PercentComplete with a new args object that carries only e.Percent; unlike
        /// FirePercentEvent, it does not cap the value.
        /// </summary>
        protected virtual void OnPercentComplete(PercentCompleteEventArgs e)
        {
            if (PercentComplete != null)
                PercentComplete(this, new PercentCompleteEventArgs(e.Percent));

        }

        /// <summary>
        /// Registers every rule the validation manager applies, each tied to one settings property
        /// by name. None of these rules passes a limit or pattern of its own.
        /// </summary>
        private void AddBusinessRules(IValidationManager newCompanyFileSettingsValidationManager)
        {
            var databaseNameMaxLength = new BusinessRule(CommonBusinessRules.StringMaxLength, Severity.Error, "DatabaseName", "DatabaseName Max length");
            newCompanyFileSettingsValidationManager.AddBusinessRule(databaseNameMaxLength);

            var databaseNameFormat = new BusinessRule(CommonBusinessRules.RegularExpressionMatch, Severity.Error, "DatabaseName", "DatabaseName format");
            newCompanyFileSettingsValidationManager.AddBusinessRule(databaseNameFormat);

            // The custom rules here and below (reserved words, spaces, content, dates) are methods
            // of this class, passed where the common rules are passed.
            var databaseReservedWordRule = new BusinessRule(CheckReservedWords, Severity.Error, "DatabaseName", "Database Name cannot be a reserved word");
            newCompanyFileSettingsValidationManager.AddBusinessRule(databaseReservedWordRule);

            var databaseFileNameMaxLength = new BusinessRule(CommonBusinessRules.StringRequired, Severity.Error, "DatabaseFileName", "You must enter a File Name");
            newCompanyFileSettingsValidationManager.AddBusinessRule(databaseFileNameMaxLength);

            var accountsListTypeMinValue = new BusinessRule(CommonBusinessRules.IntegerMinValue, Severity.Error, "AccountsListType", "AccountsListType Min value");
            newCompanyFileSettingsValidationManager.AddBusinessRule(accountsListTypeMinValue);

            var accountsListTypeMaxValue = new BusinessRule(CommonBusinessRules.IntegerMaxValue, Severity.Error, "AccountsListType", "AccountsListType Max value");
            newCompanyFileSettingsValidationManager.AddBusinessRule(accountsListTypeMaxValue);

            var logoPathFormat = new BusinessRule(CommonBusinessRules.RegularExpressionMatch, Severity.Error, "SerialNumber", "Invalid serial number format");
            newCompanyFileSettingsValidationManager.AddBusinessRule(logoPathFormat);

            var logoPathMaxLength = new BusinessRule(CommonBusinessRules.StringRequired, Severity.Error, "SerialNumber", "You must enter a Serial Number");
            newCompanyFileSettingsValidationManager.AddBusinessRule(logoPathMaxLength);

            var companyNameMaxLength = new BusinessRule(CommonBusinessRules.StringMaxLength, Severity.Error, "CompanyName", "CompanyName Max length");
            newCompanyFileSettingsValidationManager.AddBusinessRule(companyNameMaxLength);

            var companyNameRequired = new BusinessRule(CommonBusinessRules.StringRequired, Severity.Error, "CompanyName", "You must enter a Company Name");
            newCompanyFileSettingsValidationManager.AddBusinessRule(companyNameRequired);

            // Beyond max length, CompanyName carries rules for required, not only spaces and
            // permitted content, so a blank name can fail more than one of them.
            var companyNameSpaces = new BusinessRule(CompanyNameSpaces, Severity.Error, "CompanyName", "CompanyName cannot contain only spaces");
            newCompanyFileSettingsValidationManager.AddBusinessRule(companyNameSpaces);

            var companyNameContent = new BusinessRule(CompanyNameContent, Severity.Error, "CompanyName", "CompanyName contains invalid content");
            newCompanyFileSettingsValidationManager.AddBusinessRule(companyNameContent);

            // CompanyNameContent serves both properties and tells them apart by
            // e.Rule.PropertyName.
            var cloudFileDisplayNameContent = new BusinessRule(CompanyNameContent, Severity.Error, "CloudFileDisplayName", "CloudFileDisplayName contains invalid content");
            newCompanyFileSettingsValidationManager.AddBusinessRule(cloudFileDisplayNameContent);

            var addressMaxLength = new BusinessRule(CommonBusinessRules.StringMaxLength, Severity.Error, "Address", "Address max length rule");
            newCompanyFileSettingsValidationManager.AddBusinessRule(addressMaxLength);

            var phoneNumberMaxLength = new BusinessRule(CommonBusinessRules.StringMaxLength, Severity.Error, "PhoneNumber", "Phone no max length rule");
            newCompanyFileSettingsValidationManager.AddBusinessRule(phoneNumberMaxLength);

            var faxNumberMaxLength = new BusinessRule(CommonBusinessRules.StringMaxLength, Severity.Error, "FaxNumber", "Fax max length rule");
            newCompanyFileSettingsValidationManager.AddBusinessRule(faxNumberMaxLength);

            var emailMaxLength = new BusinessRule(CommonBusinessRules.StringMaxLength, Severity.Error, "Email", "Email max length rule");
            newCompanyFileSettingsValidationManager.AddBusinessRule(emailMaxLength);

            // The Email and ABN format rules pass RuleType.Warning and a validation code as extra
            // arguments, unlike the other rules.
            var emailValidFormat = new BusinessRule(CommonBusinessRules.RegularExpressionMatch, Severity.Error, "Email", "Invalid email address", RuleType.Warning, ValidationCodes.InvalidEmailAddress);
            newCompanyFileSettingsValidationManager.AddBusinessRule(emailValidFormat);

            var aBNValidFormat = new BusinessRule(CommonBusinessRules.RegularExpressionMatch, Severity.Error, "ABN", "Invalid ABN", RuleType.Warning, ValidationCodes.InvalidABN);
            newCompanyFileSettingsValidationManager.AddBusinessRule(aBNValidFormat);

            var aBNMaxLength = new BusinessRule(CommonBusinessRules.StringMaxLength, Severity.Error, "ABN", "ABN max length Rule");
            newCompanyFileSettingsValidationManager.AddBusinessRule(aBNMaxLength);

            var companyNumberMaxLength = new BusinessRule(CommonBusinessRules.StringMaxLength, Severity.Error, "CompanyNumber", "Company Number max length Rule");
            newCompanyFileSettingsValidationManager.AddBusinessRule(companyNumberMaxLength);

            var salesTaxNumberMaxLength = new BusinessRule(CommonBusinessRules.StringMaxLength, Severity.Error, "SalesTaxNumber", "Sales Tax Number max length Rule");
            newCompanyFileSettingsValidationManager.AddBusinessRule(salesTaxNumberMaxLength);

            var accPeriodMinValue = new BusinessRule(CommonBusinessRules.ShortMinValue, Severity.Error, "AccountingPeriod", "Accounting Period min value");
            newCompanyFileSettingsValidationManager.AddBusinessRule(accPeriodMinValue);

            var accPeriodMaxValue = new BusinessRule(CommonBusinessRules.ShortMaxValue, Severity.Error, "AccountingPeriod", "Accounting Period max value");
            newCompanyFileSettingsValidationManager.AddBusinessRule(accPeriodMaxValue);

            var lastFinMonthMinValue = new BusinessRule(CommonBusinessRules.ShortMinValue, Severity.Error, "LastFinancialMonth", "Last Financial Month min value");
            newCompanyFileSettingsValidationManager.AddBusinessRule(lastFinMonthMinValue);

            var lastFinMonthMaxValue = new BusinessRule(CommonBusinessRules.ShortMaxValue, Severity.Error, "LastFinancialMonth", "Last Financial Month max value");
            newCompanyFileSettingsValidationManager.AddBusinessRule(lastFinMonthMaxValue);

            // The same date check is registered on LastFinancialMonth and on CurrentFinancialYear
            // because it reads both fields, so a bad combination gives a result on each property.
            var lastFinMonthValidDate = new BusinessRule(CurrentFinancialYearValidDate, Severity.Error, "LastFinancialMonth", "Date must be between 01/01/1753 and 31/12/9999.");
            newCompanyFileSettingsValidationManager.AddBusinessRule(lastFinMonthValidDate);

            var curFinYearValidDate = new BusinessRule(CurrentFinancialYearValidDate, Severity.Error, "CurrentFinancialYear", "Date must be between 01/01/1753 and 31/12/9999.");
            newCompanyFileSettingsValidationManager.AddBusinessRule(curFinYearValidDate);

            var curFinYearMinValue = new BusinessRule(CommonBusinessRules.ShortMinValue, Severity.Error, "CurrentFinancialYear", "Current Financial Year min value");
            newCompanyFileSettingsValidationManager.AddBusinessRule(curFinYearMinValue);

            var curFinYearMaxValue = new BusinessRule(CommonBusinessRules.ShortMaxValue, Severity.Error, "CurrentFinancialYear", "Current Financial Year max value");
            newCompanyFileSettingsValidationManager.AddBusinessRule(curFinYearMaxValue);
        }


        /// <summary>
        /// Null, empty or whitespace names pass. Other names fail with InvalidDBName only when
        /// IsDatabaseNameReservedWord says so. The cast throws if the rule runs on another type.
        /// </summary>
        private bool CheckReservedWords(object businessObject, BusinessRuleArgs e)
        {
            INewCompanyFileSettings settings = (INewCompanyFileSettings)businessObject;

            if (!string.IsNullOrWhiteSpace(settings.DatabaseName))
            {
                if (IsDatabaseNameReservedWord(settings.DatabaseName))
                {
                    e.Result.Code = ValidationCodes.InvalidDBName;
                    return false;
                }
            }


            return true;
        }
        /// <summary>
        /// Fails for null, empty and whitespace-only names, for example "   ", and sets
        /// OnlySpacesForCompanyName.
        /// </summary>
        private static bool CompanyNameSpaces(object businessObject, BusinessRuleArgs e)
        {
            var settings = (INewCompanyFileSettings)businessObject;
            if (string.IsNullOrWhiteSpace(settings.CompanyName))
            {
                e.Result.Code = ValidationCodes.OnlySpacesForCompanyName;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks whichever property the running rule names: CloudFileDisplayName for that rule,
        /// otherwise CompanyName. A null display name is exempt only when FileLocation is
        /// CompanyFileService; in any other location it goes to CompanyNameContentValidator like
        /// any other value.
        /// </summary>
        private static bool CompanyNameContent(object businessObject, BusinessRuleArgs e)
        {
            var settings = (INewCompanyFileSettings)businessObject;
            if (e.Rule.PropertyName == "CloudFileDisplayName" && settings.FileLocation == CompanyFileLocation.CompanyFileService && settings.CloudFileDisplayName == null)
            {
                return true;
            }

            var rule = CompanyNameContentValidator.IsValid(e.Rule.PropertyName == "CloudFileDisplayName" ? settings.CloudFileDisplayName : settings.CompanyName);
            if (!rule)
            {
                e.Result.Code = ValidationCodes.BannedCharacterInCompanyName;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts years 1753 to 9999, except that 1753 needs a LastFinancialMonth of 12. For
        /// example, 1753 with month 6 fails, 1753 with month 12 passes, 1800 with any month passes
        /// and 10000 fails. Each failure sets CurrentFinancialYearInvalidDate.
        /// </summary>
        private static bool CurrentFinancialYearValidDate(object businessObject, BusinessRuleArgs e)
        {
            const int invalidYear = 1753;
            const int invalidMonth = 12;

            var settings = (INewCompanyFileSettings)businessObject;
            if (settings.CurrentFinancialYear < 1753 || ((settings.CurrentFinancialYear == invalidYear && settings.LastFinancialMonth < invalidMonth) || settings.CurrentFinancialYear > 9999))
            {
                e.Result.Code = ValidationCodes.CurrentFinancialYearInvalidDate;
                return false;
            }

            return true;
        }
    }

}
