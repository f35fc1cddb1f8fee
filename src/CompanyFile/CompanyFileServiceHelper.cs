/*
 * Gives callers a narrow facade over the company file service. Each public method forwards its
 * arguments to one call on a service instance. That instance is created through the application
 * the first time it is needed and reused after that, so upgrades, creation, temp databases,
 * logged-on users and version checks all share it.
 */
using VALNEVIK.Huxley.API.Services.Helpers.CompanyFileService;
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Services.Core;
using VALNEVIK.Huxley.BusinessLayer.Framework.Core;
using VALNEVIK.Huxley.Services.API.Core;
using VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService;

namespace VALNEVIK.Huxley.Context.CompanyFile
{
    [RegisterProfiledType(typeof(ICompanyFileServiceHelper), ProductCode.Unknown, ComplianceRegion.Unknown)]
    public class CompanyFileServiceHelper : ServiceBase, ICompanyFileServiceHelper
    {
        private ISAPICompanyFileService _companyFileService;

        public ISAPICompanyFileService CompanyFileService
        {
            // The ?? assignment creates the service on the first get and caches it, so later calls
            // reuse one instance. The setter can pre-load or replace it, and setting it to null
            // makes the next get create a new one.
            get { return _companyFileService ?? (_companyFileService = (ISAPICompanyFileService) Application.CreateService(typeof(ISAPICompanyFileService))); }
            set { _companyFileService = value; }
        }

        public CompanyFileServiceHelper(IApplication application)
            : base(application)
        {
        }

        public void UpgradeCompanyFile(string companyFilepath, string userName, string paswword)
        {
            CompanyFileService.UpgradeDatabase(companyFilepath, userName, paswword, false);
        }

        public string GetCompanyFileDataFileGuid(string companyFilepath)
        {
           // The cast to ICompanyFileService throws InvalidCastException if the cached instance
           // does not also implement that interface.
           return ((ICompanyFileService) CompanyFileService).GetCompanyFileDataFileGuid(companyFilepath);
        }

        public IDictionary<string, string> GetUsersLoggedOn(string companyFilePath)
        {
            return CompanyFileService.GetUsersLoggedOn(companyFilePath);
        }

        public void CreateNewCompanyFile(INewCompanyFileSettings newCompanyFileSettings)
        {            
            CompanyFileService.CreateDatabase(newCompanyFileSettings);
        }

        public void CreateTempDatabaseLocal(Action<string> tempDatabaseFilePathCallback)
        {
            CompanyFileService.CreateTempDatabaseLocal(tempDatabaseFilePathCallback);
        }

        public bool IsUpgradeToSQLCE4Required(string companyFilePath)
        {
           return CompanyFileService.IsSQLCE4UpdateRequired(companyFilePath);
        }
    }
}
