/*
 * Holds where a company file lives as a value object. Two instances are equal when all four string
 * settings match, and the hash is built from the same four values so equal instances hash alike.
 */
using System;
using VALNEVIK.Huxley.API.Services.Core;
using VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService;
using VALNEVIK.Huxley.BusinessLayer.Core;
using VALNEVIK.Huxley.Utilities.General;

namespace VALNEVIK.Huxley.Context.CompanyFile
{
    [Serializable]
    public class CompanyFileSettings : ValueObjectBase<CompanyFileSettings>, ICompanyFileSettings
    {
        public CompanyFileSettings()
        {
        }

        /// <summary>
        /// Copies only the instance, server and database names, so FileName stays null. A null
        /// argument throws NullReferenceException.
        /// </summary>
        public CompanyFileSettings(INewCompanyFileSettings newCompanyFileSettings)
        {
            InstanceName = newCompanyFileSettings.InstanceName;
            ServerName = newCompanyFileSettings.ServerName;
            DatabaseName = newCompanyFileSettings.DatabaseName;
        }

        public string InstanceName { get; set; }

        public string ServerName { get; set; }

        public string FileName { get; set; }

        public string DatabaseName { get; set; }

        protected override int HashCode()
        {
            var hashGenerator = new HashGenerator();
            hashGenerator
                .Include(InstanceName)
                .Include(ServerName)
                .Include(FileName)
                .Include(DatabaseName);
            return hashGenerator.GetHashCode();
        }

        protected override bool ValueEquals(CompanyFileSettings other)
        {
            // String == compares ordinally and case-sensitively, so two settings whose server
            // names differ only in letter case are not equal.
            return InstanceName == other.InstanceName
                && ServerName == other.ServerName
                && FileName == other.FileName
                && DatabaseName == other.DatabaseName;
        }
    }
}
