/*
 * A service for company file maintenance: it creates and upgrades databases, lists logged-on
 * users, makes a temporary local database and checks whether an SQL CE 4 update is needed.
 * PercentComplete reports progress as an int. CreateTempDatabaseLocal hands back a path through a
 * callback rather than returning it.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService;

namespace VALNEVIK.Huxley.API.Services.Core
{
    public interface ISAPICompanyFileService : IServiceBase
    {
        event PercentCompleteEventHandler PercentComplete;

        void CreateDatabase(INewCompanyFileSettings newCompanyFileSettings);

        void UpgradeDatabase(string companyFilePath, string userName, string password, bool flag);

        IDictionary<string, string> GetUsersLoggedOn(string companyFilePath);

        void CreateTempDatabaseLocal(Action<string> tempDatabaseFilePathCallback);

        bool IsSQLCE4UpdateRequired(string companyFilePath);
    }
}
