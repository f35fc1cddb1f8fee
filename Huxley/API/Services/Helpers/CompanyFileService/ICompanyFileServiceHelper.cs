/*
 * A helper for company file maintenance alongside ISAPICompanyFileService. It upgrades with user
 * credentials, reads a file's data GUID as a string, lists logged-on users, creates new or
 * temporary local files and checks whether an SQL CE 4 upgrade is required. Paths are passed as
 * strings.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService;

namespace VALNEVIK.Huxley.API.Services.Helpers.CompanyFileService
{
    public interface ICompanyFileServiceHelper
    {
        void UpgradeCompanyFile(string companyFilepath, string userName, string paswword);

        string GetCompanyFileDataFileGuid(string companyFilepath);

        IDictionary<string, string> GetUsersLoggedOn(string companyFilePath);

        void CreateNewCompanyFile(INewCompanyFileSettings newCompanyFileSettings);

        void CreateTempDatabaseLocal(Action<string> tempDatabaseFilePathCallback);

        bool IsUpgradeToSQLCE4Required(string companyFilePath);
    }
}
