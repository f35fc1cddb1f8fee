/*
 * Mutable settings for a new company file. They cover where the file goes (instance, server, port,
 * paths and location), company details, financial year setup, product and region, and partner
 * users. The settings are passed to CreateNewCompanyFile and CreateDatabase, and
 * INewCompanyFileSettingsHelper converts them to and from strings. SchemaVersion is the only
 * read-only member.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Configuration;

namespace VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService
{
    public interface INewCompanyFileSettings
    {
        string InstanceName { get; set; }

        string ServerFriendlyName { get; set; }

        string ServerName { get; set; }

        /// <summary>
        /// PortNo is an int here, while IConnection.PortNo is a string.
        /// </summary>
        int PortNo { get; set; }

        string LibraryRelativePath { get; set; }

        string SyncFileAbsolutePath { get; set; }

        string DatabaseName { get; set; }

        string DatabaseFileName { get; set; }

        int AccountsListType { get; set; }

        string SerialNumber { get; set; }

        string CompanyName { get; set; }

        string Address { get; set; }

        string PhoneNumber { get; set; }

        string FaxNumber { get; set; }

        string Email { get; set; }

        DateTime ConversionMonth { get; set; }

        short AccountingPeriod { get; set; }

        string ABN { get; set; }

        string CompanyNumber { get; set; }

        string SalesTaxNumber { get; set; }

        short CurrentFinancialYear { get; set; }

        short LastFinancialMonth { get; set; }

        /// <summary>
        /// ProductCode is a plain int, not the ProductCode enum, while Country uses the
        /// ComplianceRegion enum.
        /// </summary>
        int ProductCode { get; set; }

        CompanyFileLocation FileLocation { get; set; }

        string LocalFileNameForOnlineFiles { get; set; }

        /// <summary>
        /// CreatedFilePath has a setter alongside the inputs, so it can hold a value after
        /// creation.
        /// </summary>
        string CreatedFilePath { get; set; }

        string CloudFileDisplayName { get; set; }

        Guid OnlineCompanyFileId { get; set; }

        Version SchemaVersion { get; }

        ComplianceRegion Country { get; set; }

        List<INewCompanyFileRequestSettingPartnerUser> PartnerUsers { get; set; }
    }
}
