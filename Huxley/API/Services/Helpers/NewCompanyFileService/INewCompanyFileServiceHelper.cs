/*
 * The helper behind new company file creation. It supplies default settings, validates entities
 * against business rules, checks database names, lists accounts and account types for a product
 * profile, and creates the file while raising PercentComplete. It mixes API interfaces with the
 * business-layer Account class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Core.Validation;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.BusinessLayer.Entities;

namespace VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService
{
    public interface INewCompanyFileServiceHelper
    {
        event PercentCompleteEventHandler PercentComplete;

        Account GetAccountFromDataRow(DataRow row);

        INewCompanyFileSettings GetNewCompanyFileSettings();

        IEnumerable<IValidationResult> Validate(object entity);

        /// <summary>
        /// The Validate overloads cover a whole entity, one property, or a chosen set of
        /// properties.
        /// </summary>
        IEnumerable<IValidationResult> Validate(object entity, string propertyName);

        IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames);

        IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type t);

        bool IsDatabaseNameReservedWord(string databaseName);

        void CreateNewCompanyFile(INewCompanyFileSettings newCompanyFileSettings);

        IEnumerable<IAccount> GetAccountsList(INewCompanyFileSettings newCompanyFileSettings);

        /// <summary>
        /// Account types come back as raw XElement nodes.
        /// </summary>
        IList<XElement> GetAccountTypeList(IProductProfile profile);

        /// <summary>
        /// Both lookups return ints, the same form as INewCompanyFileSettings.AccountsListType.
        /// </summary>
        int GetBuildYourOwnAccountType(IProductProfile profile);

        int GetAccountantImportAccountType(IProductProfile profile);
    }
}
