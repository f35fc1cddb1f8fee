/*
 * Application configuration: endpoints, resource ids, client credentials, timeouts, retry settings
 * and feature switches for the services the application calls. Most members are get-only. The
 * Trinity, Alexandria and Popeye sections also have setters, so a caller can replace them on a
 * loaded instance. The Idam, web service client and bank feed auto-category sections are typed but
 * cannot be replaced.
 */
using System;

namespace VALNEVIK.Huxley.API.Core
{
    public interface IHuxleyConfigurationSettings
    {
        string ActivationServiceUrl { get; }

        string BankFeedsUrl { get; }

        string BankFeedsUrlSourceParameter { get; }

        /// <summary>
        /// This timeout is a plain int, unlike LoginSessionExpiryInterval, which is a TimeSpan.
        /// </summary>
        int BankFeedsRequestTimeout { get; }

        string LiveSuperApiUrl { get; }

        TimeSpan LoginSessionExpiryInterval { get; }

        bool RunNewStack { get; }

        /// <summary>
        /// This mask has the same int form as the feature-set masks that
        /// IApplication.CompanyFileCanBeUsed takes.
        /// </summary>
        int FeatureSetMask { get; }

        string VersionSuffix { get; }

        string PopeyeApiUrl { get; }

        string PopeyeApiDeveloperKey { get; }

        bool PopeyeInvoiceNotifications { get; }

        /// <summary>
        /// This section has a setter, as do the Alexandria and Popeye sections below.
        /// </summary>
        ITrinityConfigurationSettings TrinityConfigurationSettings { get; set; }

        IAlexandriaConfigurationSettings AlexandriaConfigurationSettings { get; set; }

        string OnlineEmailQueueName { get; }

        string OnlineEmailQueueCredentails { get; }

        /// <summary>
        /// This setting is held as a string, unlike the typed sections such as
        /// IdamConfigurationSettings; no parsing is defined on this interface.
        /// </summary>
        string EmailLimitationConfigurationSettings { get; }

        string CoreServicesApiUrl { get; }

        string CoreServicesApiCertificateThumbprint { get; }

        string MigrationServicesUrl { get; }

        string MerchantConfigServiceApiUrl { get; }

        /// <summary>
        /// The retry count and retry interval are separate ints.
        /// </summary>
        int MerchantConfigServiceRetryTimes { get; }

        int MerchantConfigServiceRetryInterval { get; }

        string MerchantConfigServiceResourceId { get; }

        string AttachmentResourceId { get; }

        /// <summary>
        /// This section is get-only, unlike the Trinity, Alexandria and Popeye sections.
        /// </summary>
        IIdamConfigurationSettings IdamConfigurationSettings { get; }

        string PayEventUrl { get; }

        int HttpRequestTimeoutSeconds { get; }

        string StpReadinessCheckUrl { get; }

        string StpDataValidationUrl { get; }

        string PurplePayApi { get; }

        string PurplePayResourceId { get; }

        IPopeyeConfigurationSettings PopeyeConfigurationSettings { get; set; }

        string TaxTableContainerUrl { get; }

        string TaxTableServiceUrl { get; }

        string BankFeedsAutoMatchQueueConnectionString { get; }

        string BankFeedsAutoMatchQueueName { get; }

        /// <summary>
        /// This member is fully qualified by namespace rather than imported.
        /// </summary>
        Utilities.ARLive.WebServices.IWebServiceClientSettings WebServiceClientSettings { get; }

        string StpPayEventStatusUrl { get; }

        string StpBaseUrl { get; }

        string InvoiceFinanceApi { get; }

        string InvoiceFinanceResourceId { get; }

        string FlareOnboardingServiceUrl { get; }

        string FlareOnboardingServiceResourceId { get; }

        bool EnforcePremiumFeatureSubscriptions { get; }

        string PlatformApiHostName { get; }

        string SmePlatformPublicApiClientId { get; }

        string SmePlatformPublicApiClientSecret { get; }

        string SmeGatewayResource { get; }

        bool PdfBleedLoggingIsEnabled { get; }

        string PdfBleedLoggingDatabaseConnectionString { get; }

        string PdfBleedLoggingStorageAccountSasToken { get; }

        string PdfBleedLoggingStorageAccountUrl { get; }

        bool ValidateInvoiceLayoutProvided { get; }

        string HuxleyServerValnevikIdClientId { get; }

        string HuxleyServerValnevikIdClientSecret { get; }

        string PurplePayValnevikIdResourceId { get; }

        string ValnevikIdDomain { get; }

        string AuditNotificationServiceBusQueueConnectionString { get; }

        string AuditNotificationServiceBusQueueName { get; }

        /// <summary>
        /// These are independent bool switches, five named after transaction matching rules and one
        /// after a suggestion dismissal filter.
        /// </summary>
        bool IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled { get; }

        bool IsMatchTransactionByBillNumberAndSupplierNameRuleEnabled { get; }

        bool IsMatchTransactionByRefundRuleEnabled { get; }

        bool IsMatchTransactionByAvailableInformationRuleEnabled { get; }

        bool IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled { get; }

        bool IsRecordSuggestionDismissalFilterEnabled { get; }

        string ValnevikReportUrl { get; }

        bool SqlExpressAllowed { get; }

        bool ApplyODataPagingOnDbLevel { get; }

        /// <summary>
        /// The identification and ignore rules are passed as raw strings.
        /// </summary>
        string PaymentInformationIdentificationRules { get; }

        string PaymentInformationIgnoreRules { get; }

        string AppConnectionsUrl { get; }

        /// <summary>
        /// There are two auto-category sections, SQS and service bus, and both are get-only.
        /// </summary>
        IBankFeedsAutoCategorySqsConfigurationSettings BankFeedsAutoCategorySqsSettings { get; }

        IBankFeedsAutoCategoryServiceBusConfigurationSettings BankFeedsAutoCategoryServiceBusSettings { get; }
    }
}
