/*
 * Gathers the application's service endpoints, credentials, timeouts and feature toggles into one
 * object behind IHuxleyConfigurationSettings. The parameterless constructor reads each value from
 * ConfigurationManager.AppSettings, parsing numbers, booleans and time spans with fallbacks. It
 * also builds the nested TrinityConfigurationSettings, AlexandriaConfigurationSettings and
 * IdamConfigurationSettings objects from further keys. The long constructor instead takes every
 * value as an argument and reads no configuration, so its defaults differ from the parsing
 * fallbacks. Most properties can be set only inside these constructors; a few have internal or
 * public setters, so later code may change them.
 */
using System;
using System.Configuration;

namespace VALNEVIK.Huxley.Context
{
    public class HuxleyConfigurationSettings : API.Core.IHuxleyConfigurationSettings
    {
        /// <summary>
        /// Values are copied into properties once, at construction, so later edits to the
        /// configuration file do not reach an existing instance. Each key is looked up by its exact
        /// name, and no read depends on another except the Trinity timeout, which feeds its
        /// settings object.
        /// </summary>
        public HuxleyConfigurationSettings()
        {
            // AppSettings returns null for an absent key, and string properties keep that null; no
            // string read in this constructor is trimmed or checked for URL form.
            ActivationServiceUrl = ConfigurationManager.AppSettings["activationServiceUrl"];

            int timeout;
            // A missing or non-integer value leaves timeout at 0, so the session interval becomes
            // TimeSpan.Zero; "20" gives 20 minutes, and a negative number gives a negative
            // interval.
            int.TryParse(ConfigurationManager.AppSettings["UserSessionTimeout"], out timeout);
            LoginSessionExpiryInterval = TimeSpan.FromMinutes(timeout);

            BankFeedsUrl = ConfigurationManager.AppSettings["bankFeedsUrl"];
            // The source parameter is a separate key, and this class never combines it with
            // BankFeedsUrl.
            BankFeedsUrlSourceParameter = ConfigurationManager.AppSettings["bankFeedsUrlSourceParameter"];

            // Live Super
            LiveSuperApiUrl = ConfigurationManager.AppSettings["LiveSuperApiUrl"];

            bool runNewStack;
            // A missing or unparseable value leaves runNewStack false; bool.TryParse ignores case
            // and surrounding white space, so "True" and " true " both give true, while "1" or
            // "yes" give false.
            bool.TryParse(ConfigurationManager.AppSettings["RunNewStack"], out runNewStack);
            RunNewStack = runNewStack;

            int featureSetMask;
            // Falls back to 0 when the key is missing or the text is not a valid Int32, for
            // example "abc", or "3000000000", which exceeds Int32.MaxValue.
            int.TryParse(ConfigurationManager.AppSettings["FeatureSetMask"], out featureSetMask);
            FeatureSetMask = featureSetMask;

            VersionSuffix = ConfigurationManager.AppSettings["VersionSuffix"];

            // Popeye
            PopeyeApiUrl = null;
            // Popeye values are not read from configuration on this path; the URL and key stay
            // null and notifications stay off whatever the config file holds.
            PopeyeApiDeveloperKey = null;
            PopeyeInvoiceNotifications = false;

            // Trinity
            var trinityRequestTimeoutConfigValue = ConfigurationManager.AppSettings["TrinityRequestTimeout"];
            // TimeSpan.TryParse takes forms such as "00:02:00" for two minutes; a bare integer
            // counts as days, so "120" means 120 days, not seconds. A missing or unparseable value
            // falls through to the fallback below.
            if (!TimeSpan.TryParse(trinityRequestTimeoutConfigValue, out var trinityRequestTimeout))
            {
                // Default timeout of 100 seconds.
                trinityRequestTimeout = TimeSpan.FromSeconds(100);
            }
            // The Trinity settings always receive a non-null timeout on this path, while the URL
            // and key may still be null. The Alexandria settings built next get only their base
            // URL, leaving retry count and interval at 0 and token and timeout null.
            TrinityConfigurationSettings = new TrinityConfigurationSettings(
                ConfigurationManager.AppSettings["TrinityApiUrl"],
                ConfigurationManager.AppSettings["TrinityApiDeveloperKey"],
                trinityRequestTimeout);

            // Alexandria
            AlexandriaConfigurationSettings = new AlexandriaConfigurationSettings(
                ConfigurationManager.AppSettings["AlexandriaApiUrl"]);

            // Hercules
            OnlineEmailQueueName = ConfigurationManager.AppSettings["OnlineEmailQueueName"];
            OnlineEmailQueueCredentails = ConfigurationManager.AppSettings["OnlineEmailQueueCredentails"];
            EmailLimitationConfigurationSettings =
                ConfigurationManager.AppSettings["EmailLimitationConfigurationSettings"];

            // Intercom
            CoreServicesApiUrl = null;
            // The core services URL and certificate thumbprint are likewise fixed to null rather
            // than read from configuration.
            CoreServicesApiCertificateThumbprint = null;

            // Migration
            MigrationServicesUrl = ConfigurationManager.AppSettings["MigrationServicesUrl"];

            // IDAM
            MerchantConfigServiceApiUrl = ConfigurationManager.AppSettings["MerchantConfigServiceApiUrl"];
            // Unlike the TryParse reads, Convert.ToInt32 returns 0 for a missing key but throws
            // FormatException for text such as "two" and OverflowException past the Int32 range,
            // so a bad value stops construction of the whole object.
            MerchantConfigServiceRetryTimes = 
                Convert.ToInt32(ConfigurationManager.AppSettings["MerchantConfigServiceRetryTimes"]);
            // Read the same way as the retry count; the long constructor defaults these two to 2
            // and 2000, so an instance built from a config file without these keys gets 0 and 0
            // instead.
            MerchantConfigServiceRetryInterval = 
                Convert.ToInt32(ConfigurationManager.AppSettings["MerchantConfigServiceRetryInterval"]);
            // Argument order matters: the constructor takes the authorization host third and the
            // secondary ID and secret last, so HuxleyServerIdamId and HuxleyServerIdamSecret
            // become SecondaryClientId and SecondaryClientSecret.
            IdamConfigurationSettings = new IdamConfigurationSettings(
                ConfigurationManager.AppSettings["HuxleyClientId"],
                ConfigurationManager.AppSettings["HuxleyClientSecret"],
                ConfigurationManager.AppSettings["AuthorizationServerHost"],
                ConfigurationManager.AppSettings["HuxleyServerIdamId"],
                ConfigurationManager.AppSettings["HuxleyServerIdamSecret"]);
            MerchantConfigServiceResourceId = ConfigurationManager.AppSettings["MerchantConfigServiceResourceId"];

            // PayEvent
            PayEventUrl = ConfigurationManager.AppSettings["PayEventUrl"];

            // Attachment
            AttachmentResourceId = ConfigurationManager.AppSettings["AttachmentResourceId"];

            //Http Timeout
            var httpRequestTimeoutSeconds =
                ConfigurationManager.AppSettings["HttpRequestTimeoutSeconds"];
            // A missing or non-integer value gives 60; any integer, including 0 or a negative
            // number, is kept as written, so "30" gives 30 and "0" gives 0.
            HttpRequestTimeoutSeconds = !int.TryParse(httpRequestTimeoutSeconds, out var httpRequestTimeout)
                ? 60
                : httpRequestTimeout;

            //Stp - Readiness Check
            StpReadinessCheckUrl = ConfigurationManager.AppSettings["StpReadinessCheckUrl"];

            //Stp- Data validation
            StpDataValidationUrl = ConfigurationManager.AppSettings["StpDataValidationUrl"];

            //BankFeed AutoMatch Queue
            BankFeedsAutoMatchQueueConnectionString = ConfigurationManager.AppSettings["BankFeedsAutoMatchQueueConnectionString"];
            // The connection string and queue name are separate keys, so either can be present
            // without the other, and nothing here checks that they match.
            BankFeedsAutoMatchQueueName = ConfigurationManager.AppSettings["BankFeedsAutoMatchQueueName"];
            
            // Tax Table Api Url
            TaxTableContainerUrl = ConfigurationManager.AppSettings["TaxTableContainerUrl"];
            // The tax table container and service URLs are independent keys; either may be null.
            TaxTableServiceUrl = ConfigurationManager.AppSettings["TaxTableServiceUrl"];

            // STP PayEvent
            StpPayEventStatusUrl = ConfigurationManager.AppSettings["StpPayEventStatusUrl"];
            StpBaseUrl = ConfigurationManager.AppSettings["StpBaseUrl"];

            // A missing or empty value gives false. Otherwise the flag is true only when
            // bool.TryParse accepts the text and it reads true, so "true" or " TRUE " turn it on
            // and "1" or "on" do not.
            ValidateInvoiceLayoutProvided = string.IsNullOrEmpty(ConfigurationManager.AppSettings["ValidateInvoiceLayoutProvided"])
                ? false
                : bool.TryParse(ConfigurationManager.AppSettings["ValidateInvoiceLayoutProvided"], out var validateInvoiceLayoutProvided) && validateInvoiceLayoutProvided;
            // These client and resource identifiers are copied straight from their keys with no
            // parsing.
            HuxleyServerValnevikIdClientId = ConfigurationManager.AppSettings["HuxleyServerValnevikIdClientId"];
            HuxleyServerValnevikIdClientSecret = ConfigurationManager.AppSettings["HuxleyServerValnevikIdClientSecret"];
            PurplePayValnevikIdResourceId = ConfigurationManager.AppSettings["PurplePayValnevikIdResourceId"];

            ValnevikIdDomain = ConfigurationManager.AppSettings["ValnevikIdDomain"];

            //Audit Settings
            AuditNotificationServiceBusQueueConnectionString = ConfigurationManager.AppSettings["AuditNotificationServiceBusQueueConnectionString"];
            // As with the auto-match queue, the audit connection string and queue name are
            // independent keys.
            AuditNotificationServiceBusQueueName = ConfigurationManager.AppSettings["AuditNotificationServiceBusQueueName"];

            //Bankfeed mapping rules
            IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled = string.IsNullOrEmpty(ConfigurationManager.AppSettings["IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled"])
                ? false
                : bool.TryParse(ConfigurationManager.AppSettings["IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled"], out var matchByInvoiceNumberEnabled) && matchByInvoiceNumberEnabled;
            // Each bank-feed matching toggle uses the same empty-check-then-TryParse pattern as
            // ValidateInvoiceLayoutProvided, so every rule is off unless its own key holds a true
            // value.
            IsMatchTransactionByBillNumberAndSupplierNameRuleEnabled = string.IsNullOrEmpty(ConfigurationManager.AppSettings["IsMatchTransactionByBillNumberAndSupplierNameRuleEnabled"])
                ? false
                : bool.TryParse(ConfigurationManager.AppSettings["IsMatchTransactionByBillNumberAndSupplierNameRuleEnabled"], out var matchByBillNumberEnabled) && matchByBillNumberEnabled;
            IsMatchTransactionByRefundRuleEnabled = string.IsNullOrEmpty(ConfigurationManager.AppSettings["IsMatchTransactionByRefundRuleEnabled"])
                ? false
                : bool.TryParse(ConfigurationManager.AppSettings["IsMatchTransactionByRefundRuleEnabled"], out var matchByRefundEnabled) && matchByRefundEnabled;
            IsMatchTransactionByAvailableInformationRuleEnabled = string.IsNullOrEmpty(ConfigurationManager.AppSettings["IsMatchTransactionByAvailableInformationRuleEnabled"])
                ? false
                : bool.TryParse(ConfigurationManager.AppSettings["IsMatchTransactionByAvailableInformationRuleEnabled"], out var matchByAvailableInformationEnabled) && matchByAvailableInformationEnabled;
            IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled = string.IsNullOrEmpty(ConfigurationManager.AppSettings["IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled"])
                ? false
                : bool.TryParse(ConfigurationManager.AppSettings["IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled"], out var matchBySameAmountEnabled) && matchBySameAmountEnabled;
            // Each toggle is read independently, so turning on one matching rule turns on neither
            // the others nor this dismissal filter.
            IsRecordSuggestionDismissalFilterEnabled = string.IsNullOrEmpty(ConfigurationManager.AppSettings["IsRecordSuggestionDismissalFilterEnabled"])
                ? false
                : bool.TryParse(ConfigurationManager.AppSettings["IsRecordSuggestionDismissalFilterEnabled"], out var dismissalFilterEnabled) && dismissalFilterEnabled;

            // Report
            ValnevikReportUrl = ConfigurationManager.AppSettings["ValnevikReportUrl"];
            // SqlExpressAllowed follows the same pattern and defaults to false.
            SqlExpressAllowed = string.IsNullOrEmpty(ConfigurationManager.AppSettings["SqlExpressAllowed"])
                ? false
                : bool.TryParse(ConfigurationManager.AppSettings["SqlExpressAllowed"], out var sqlExpressAllowed) && sqlExpressAllowed;

            //Apply Paging on database level
            ApplyODataPagingOnDbLevel = bool.TryParse(ConfigurationManager.AppSettings["ApplyODataPagingOnDbLevel"], out var applyODataPagingOnDbLevel) && applyODataPagingOnDbLevel;
            
            //KeyWord extraction rules for Bank Feed Payment Information
            PaymentInformationIdentificationRules = ConfigurationManager.AppSettings["PaymentInformationIdentificationRules"];
            // Both rule sets are stored as raw strings and nothing here parses them; a missing key
            // leaves null.
            PaymentInformationIgnoreRules = ConfigurationManager.AppSettings["PaymentInformationIgnoreRules"];
            
            // A missing key leaves AppConnectionsUrl null here, whereas the long constructor
            // defaults it to an empty string, so an unset value can appear as either.
            AppConnectionsUrl = ConfigurationManager.AppSettings["AppConnectionsUrl"];
        }

        /// <summary>
        /// Builds settings entirely from arguments and reads no configuration, so none of the
        /// parameterless constructor's parsing fallbacks apply. HttpRequestTimeoutSeconds defaults
        /// to 0 rather than 60, and the merchant config retry values default to 2 and 2000 rather
        /// than 0. Only activationServiceUrl and loginSessionExpiryInterval must be supplied.
        /// </summary>
        public HuxleyConfigurationSettings(string activationServiceUrl,
                                           TimeSpan loginSessionExpiryInterval,
                                           string bankFeedsUrl = null,
                                           string bankFeedsUrlSourceParameter = null,
                                           bool runNewStack = false,
                                           string liveSuperApiUrl = null,
                                           string popeyeApiUrl = null,
                                           string popeyeApiDeveloperKey = null,
                                           bool popeyeInvoiceNotifications = false,
                                           API.Core.ITrinityConfigurationSettings trinityConfigurationSettings = null,
                                           API.Core.IAlexandriaConfigurationSettings alexandriaConfigurationSettings = null,
                                           string onlineEmailQueueName = null,
                                           string onlineEmailQueueCredentials = null,
                                           string emailLimitationConfigurationSettings = null,
                                           string coreServicesApiUrl = null,
                                           string coreServicesApiCertificateThumbprint = null,
                                           string migrationServicesUrl = null,
                                           string merchantConfigServiceApiUrl = null,
                                           int merchantConfigServiceRetryTimes = 2,
                                           int merchantConfigServiceRetryInterval = 2000,
                                           API.Core.IIdamConfigurationSettings idamConfigurationSettings = null,
                                           string merchantConfigServiceResourceId = null,
                                           string attachmentResourceId = null,
                                           int featureSetMask = 0,
                                           string payEventUrl = null,
                                           int httpRequestTimeoutSeconds = 0,
                                           string stpReadinessCheckUrl = null,
                                           string versionSuffix = null,
                                           string purplePayApi = null,
                                           string purplePayResourceId = null,
                                           string bankFeedsAutoMatchQueueConnectionString = null,
                                           string bankFeedsAutoMatchQueueName = null,
                                           Utilities.ARLive.WebServices.IWebServiceClientSettings webServiceClientSettings = null,
                                           string taxTableContainerUrl = null,
                                           string stpPayEventStatusUrl = null,
                                           string invoiceFinanceApi = null,
                                           string invoiceFinanceResourceId = null,
                                           string taxTableServiceUrl = null,
                                           string flareOnboardingServiceUrl = null,
                                           string flareOnboardingServiceResourceId = null,
                                           string stpDataValidationUrl = null,
                                           bool enforcePremiumFeatureSubscriptions = false,
                                           string platformApiHostName = null,
                                           string smePlatformPublicApiClientId = null,
                                           string smePlatformPublicApiClientSecret = null,
                                           string smeGatewayResource = null,
                                           bool validateInvoiceLayoutProvided = false,
                                           string huxleyServerValnevikIdClientId = null,
                                           string huxleyServerValnevikIdClientSecret = null,
                                           string purplePayValnevikIdResourceId = null,
                                           string valnevikIdDomain = null,
                                           string auditNotificationServiceBusQueueConnectionString = null,
                                           string auditNotificationServiceBusQueueName = null,
                                           bool isMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled = false,
                                           bool isMatchTransactionByBillNumberAndSupplierNameRuleEnabled = false,
                                           bool isMatchTransactionByRefundRuleEnabled = false,
                                           bool isMatchTransactionByAvailableInformationRuleEnabled = false,
                                           bool isMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled = false,
                                           bool isRecordSuggestionDismissalFilterEnabled = false,
                                           string valnevikReportUrl = "https://reports.example/",
                                           bool sqlExpressAllowed = false,
                                           bool applyODataPagingOnDbLevel = false,
                                           string paymentInformationIdentificationRules = null,
                                           string paymentInformationIgnoreRules = null,
                                           string stpBaseUrl = null,
                                           string appConnectionsUrl = "")
        {
            LoginSessionExpiryInterval = loginSessionExpiryInterval;
            ActivationServiceUrl = activationServiceUrl;
            BankFeedsUrl = bankFeedsUrl;
            BankFeedsUrlSourceParameter = bankFeedsUrlSourceParameter;
            RunNewStack = runNewStack;
            LiveSuperApiUrl = liveSuperApiUrl;
            PopeyeApiUrl = popeyeApiUrl;
            PopeyeApiDeveloperKey = popeyeApiDeveloperKey;
            PopeyeInvoiceNotifications = popeyeInvoiceNotifications;
            // A null Trinity or Alexandria argument is replaced by an empty instance whose fields
            // are all null or 0, so these two properties are never null after this constructor.
            TrinityConfigurationSettings = trinityConfigurationSettings ??
                                           new TrinityConfigurationSettings();
            AlexandriaConfigurationSettings = alexandriaConfigurationSettings ??
                                              new AlexandriaConfigurationSettings();
            OnlineEmailQueueName = onlineEmailQueueName;
            OnlineEmailQueueCredentails = onlineEmailQueueCredentials;
            EmailLimitationConfigurationSettings = emailLimitationConfigurationSettings;
            CoreServicesApiUrl = coreServicesApiUrl;
            CoreServicesApiCertificateThumbprint = coreServicesApiCertificateThumbprint;
            MigrationServicesUrl = migrationServicesUrl;
            MerchantConfigServiceApiUrl = merchantConfigServiceApiUrl;
            MerchantConfigServiceRetryTimes = merchantConfigServiceRetryTimes;
            MerchantConfigServiceRetryInterval = merchantConfigServiceRetryInterval;
            // No fallback here: a null argument leaves IdamConfigurationSettings null.
            IdamConfigurationSettings = idamConfigurationSettings;
            MerchantConfigServiceResourceId = merchantConfigServiceResourceId;
            AttachmentResourceId = attachmentResourceId;
            FeatureSetMask = featureSetMask;
            PayEventUrl = payEventUrl;
            // Stored as given, so the default of 0 passes straight through; the 60-second fallback
            // exists only on the app-settings path.
            HttpRequestTimeoutSeconds = httpRequestTimeoutSeconds;
            StpReadinessCheckUrl = stpReadinessCheckUrl;
            StpDataValidationUrl = stpDataValidationUrl;
            VersionSuffix = versionSuffix;
            // The PurplePay API and resource values and the following web-service,
            // invoice-finance, Flare, premium-subscription, platform and gateway values are
            // assigned only in this constructor; the parameterless constructor leaves them null or
            // false.
            PurplePayApi = purplePayApi;
            PurplePayResourceId = purplePayResourceId;
            BankFeedsAutoMatchQueueConnectionString = bankFeedsAutoMatchQueueConnectionString;
            BankFeedsAutoMatchQueueName = bankFeedsAutoMatchQueueName;
            WebServiceClientSettings = webServiceClientSettings;
            TaxTableContainerUrl = taxTableContainerUrl;
            TaxTableServiceUrl = taxTableServiceUrl;
            StpPayEventStatusUrl = stpPayEventStatusUrl;
            StpBaseUrl = stpBaseUrl;
            InvoiceFinanceApi = invoiceFinanceApi;
            InvoiceFinanceResourceId = invoiceFinanceResourceId;
            FlareOnboardingServiceUrl = flareOnboardingServiceUrl;
            FlareOnboardingServiceResourceId = flareOnboardingServiceResourceId;
            EnforcePremiumFeatureSubscriptions = enforcePremiumFeatureSubscriptions;
            PlatformApiHostName = platformApiHostName;
            SmePlatformPublicApiClientId = smePlatformPublicApiClientId;
            SmePlatformPublicApiClientSecret = smePlatformPublicApiClientSecret;
            SmeGatewayResource = smeGatewayResource;
            ValidateInvoiceLayoutProvided = validateInvoiceLayoutProvided;
            HuxleyServerValnevikIdClientId = huxleyServerValnevikIdClientId;
            HuxleyServerValnevikIdClientSecret = huxleyServerValnevikIdClientSecret;
            PurplePayValnevikIdResourceId = purplePayValnevikIdResourceId;
            ValnevikIdDomain = valnevikIdDomain;
            AuditNotificationServiceBusQueueConnectionString = auditNotificationServiceBusQueueConnectionString;
            AuditNotificationServiceBusQueueName = auditNotificationServiceBusQueueName;
            IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled = isMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled;
            IsMatchTransactionByBillNumberAndSupplierNameRuleEnabled = isMatchTransactionByBillNumberAndSupplierNameRuleEnabled;
            IsMatchTransactionByRefundRuleEnabled = isMatchTransactionByRefundRuleEnabled;
            IsMatchTransactionByAvailableInformationRuleEnabled = isMatchTransactionByAvailableInformationRuleEnabled;
            IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled = isMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled;
            IsRecordSuggestionDismissalFilterEnabled = isRecordSuggestionDismissalFilterEnabled;
            // The report URL parameter has a non-null default, unlike every other optional string
            // parameter except appConnectionsUrl.
            ValnevikReportUrl = valnevikReportUrl;
            SqlExpressAllowed = sqlExpressAllowed;
            ApplyODataPagingOnDbLevel = applyODataPagingOnDbLevel;
            PaymentInformationIdentificationRules = paymentInformationIdentificationRules;
            PaymentInformationIgnoreRules = paymentInformationIgnoreRules;
            // The empty-string default means this constructor yields "" where the parameterless
            // one yields null for an unset value.
            AppConnectionsUrl = appConnectionsUrl;
        }

        // LOGIN:
        public string ActivationServiceUrl
        {
            // A private setter like this one means the value is fixed once a constructor finishes;
            // no other member of this class assigns it.
            get; private set;
        }

        // BANK FEEDS:
        public string BankFeedsUrl
        {
            get; private set;
        }

        public string BankFeedsUrlSourceParameter
        {
            get; private set;
        }

        public int BankFeedsRequestTimeout
        {
            get; private set;
        }

        // LIVE SUPER
        public string LiveSuperApiUrl 
        {
            get; private set;
        }

        // SESSIONS
        public TimeSpan LoginSessionExpiryInterval
        {
            // TimeSpan.Zero on the app-settings path when UserSessionTimeout is missing or
            // invalid.
            get; private set;
        }

        // RUN NEW STACK
        public bool RunNewStack
        {
            // Internal setter: other code in the same assembly can change RunNewStack after
            // construction, so a value read once may later differ.
            get; internal set;
        }

        //FEATURE SET MASK
        public int FeatureSetMask
        {
            // Internal setter, as for RunNewStack; 0 when the key was missing or invalid.
            get; internal set;
        }

        //VERSION SUFFIX
        public string VersionSuffix
        {
            get; internal set;
        }

        // POPEYE
        public string PopeyeApiUrl
        {
            // Null on the app-settings path, which assigns null explicitly; only the long
            // constructor can supply a value.
            get; private set;
        }

        public string PopeyeApiDeveloperKey
        {
            get; private set;
        }

        public bool PopeyeInvoiceNotifications
        {
            get; private set;
        }

        // TRINITY
        public API.Core.ITrinityConfigurationSettings TrinityConfigurationSettings
        {
            // Public setter: any holder of this object can replace the Trinity settings, and
            // unlike the constructors the setter accepts null.
            get; set;
        }

        // ALEXANDRIA
        public API.Core.IAlexandriaConfigurationSettings AlexandriaConfigurationSettings
        {
            // Public setter, as for the Trinity settings; assigning null here bypasses the
            // constructor's empty-instance fallback.
            get; set;
        }

        // HERCULES
        public string OnlineEmailQueueName
        {
            get;
            private set;
        }

        public string OnlineEmailQueueCredentails
        {
            get;
            private set;
        }

        public string EmailLimitationConfigurationSettings
        {
            get;
            private set;
        }

        // INTERCOM
        public string CoreServicesApiUrl
        {
            get;
            private set;
        }

        public string CoreServicesApiCertificateThumbprint
        {
            get;
            private set;
        }

        // MIGRATION
        public string MigrationServicesUrl
        {
            get;
            private set;
        }

        // IDAM
        public string MerchantConfigServiceApiUrl
        {
            get;
            private set;
        }

        /// <summary>
        /// 0 when read from a missing key, and 2 by default on the long constructor.
        /// </summary>
        public int MerchantConfigServiceRetryTimes
        {
            get;
            private set;
        }

        /// <summary>
        /// The raw integer from configuration, or 2000 by default on the long constructor; no unit
        /// conversion happens here.
        /// </summary>
        public int MerchantConfigServiceRetryInterval
        {
            get;
            private set;
        }

        public string MerchantConfigServiceResourceId
        {
            get;
            private set;
        }

        // ATTACHMENT
        public string AttachmentResourceId
        {
            get;
            private set;
        }

        public API.Core.IIdamConfigurationSettings IdamConfigurationSettings
        {
            get;
            private set;
        }

        // PayEvent
        public string PayEventUrl
        {
            get;
            private set;
        }

        // HttpClient Timeout
        public int HttpRequestTimeoutSeconds
        { 
            get;
            private set;
        }

        // StpReadiness Check
        public string StpReadinessCheckUrl
        {
            get; private set;
        }

        // StpDataValidation
        public string StpDataValidationUrl
        {
            get; private set;
        }

        // PurplePay
        public string PurplePayApi
        {
            get; private set;
        }

        public string PurplePayResourceId
        {
            get; private set;
        }

        //Popeye
        public API.Core.IPopeyeConfigurationSettings PopeyeConfigurationSettings
        {
            get; set;
        }

        /// <summary>
        /// Get-only auto-properties such as these can be assigned only inside constructors; both
        /// constructors set them.
        /// </summary>
        public string TaxTableContainerUrl { get; }
        public string TaxTableServiceUrl { get; }

        public string BankFeedsAutoMatchQueueConnectionString
        {
            get; private set;
        }

        public string BankFeedsAutoMatchQueueName
        {
            get; private set;
        }

        public Utilities.ARLive.WebServices.IWebServiceClientSettings WebServiceClientSettings
        {
            get; private set;
        }

        // STP PayEvent
        public string StpPayEventStatusUrl
        {
            get; private set;
        }

        public string StpBaseUrl
        {
            get; private set;
        }

        public string InvoiceFinanceApi { get; private set; }
        public string InvoiceFinanceResourceId { get; private set; }

        public string FlareOnboardingServiceUrl
        {
            get; private set;
        }

        public string FlareOnboardingServiceResourceId
        {
            get; private set;
        }

        // Feature Subscription
        public bool EnforcePremiumFeatureSubscriptions
        {
            get; private set;
        }

        // PlatformApi
        public string PlatformApiHostName
        {
            get; private set;
        }

        // GatewayService
        public string SmePlatformPublicApiClientId
        {
            get; private set;
        }
        public string SmePlatformPublicApiClientSecret
        {
            get; private set;
        }
        public string SmeGatewayResource { get; private set; }

        // Bleed Logging Service
        public bool PdfBleedLoggingIsEnabled { get; }
        public string PdfBleedLoggingDatabaseConnectionString { get; }
        public string PdfBleedLoggingStorageAccountSasToken { get;  }
        public string PdfBleedLoggingStorageAccountUrl { get; }

        //Invoice layout validation toggle and server client settings
        public bool ValidateInvoiceLayoutProvided { get; }
        /// <summary>
        /// Get-only, like the toggle above; copied from the key of the same name on the
        /// app-settings path, and null when that key is absent.
        /// </summary>
        public string HuxleyServerValnevikIdClientId { get; }
        public string HuxleyServerValnevikIdClientSecret { get; }
        public string PurplePayValnevikIdResourceId { get; }

        public string ValnevikIdDomain { get; }

        public string AuditNotificationServiceBusQueueConnectionString { get; }
        public string AuditNotificationServiceBusQueueName { get; }

        //Mapping by Invoice/Bill Number enhancement Feature toggle
        public bool IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled { get; }

        public bool IsMatchTransactionByBillNumberAndSupplierNameRuleEnabled { get;  }

        public bool IsMatchTransactionByRefundRuleEnabled { get; }

        // Match transaction using available information
        public bool IsMatchTransactionByAvailableInformationRuleEnabled { get; }

        // Match transaction for invoice/bill by same amount
        public bool IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled { get; }

        // Feature Toggle for filtering out suggestions when they are dismissed
        public bool IsRecordSuggestionDismissalFilterEnabled { get; }

        //Report
        public string ValnevikReportUrl { get; }
        public bool SqlExpressAllowed { get; }
        /// <summary>
        /// Read with TryParse alone, which gives false for a missing key just as the empty-string
        /// checks do for the other toggles.
        /// </summary>
        public bool ApplyODataPagingOnDbLevel { get; }

        //Rules for identifying keywords in payment information
        public string PaymentInformationIdentificationRules { get; }

        //Exclude supported keywords from bank payment information
        public string PaymentInformationIgnoreRules { get; }

        //Https setting for AppConnection
        public string AppConnectionsUrl { get; }

        public API.Core.IBankFeedsAutoCategorySqsConfigurationSettings BankFeedsAutoCategorySqsSettings { get; }

        public API.Core.IBankFeedsAutoCategoryServiceBusConfigurationSettings BankFeedsAutoCategoryServiceBusSettings { get; }
    }
}
