using System;
using System.IO;

namespace VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem
{
    public static class AppFolder
    {
        private const string CompanyFolder = "VALNEVIK";
        private const string ProductFolder = "Huxley";

        /// <summary>
        /// Documents: the user's documents folder, or for all users the common application data
        /// folder; S3Program: the user's or the common application data folder; each with
        /// VALNEVIK/Huxley added. AllUsersDocumentsBasePath: the common application data folder with
        /// VALNEVIK added.
        /// </summary>
        public static string GetAppFolderPath(AppFolderType folderType, AppContextType contextType)
        {
            var common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            if (folderType == AppFolderType.AllUsersDocumentsBasePath)
            {
                return Path.Combine(common, CompanyFolder);
            }

            var userFolder = folderType == AppFolderType.Documents
                ? Environment.SpecialFolder.MyDocuments
                : Environment.SpecialFolder.ApplicationData;
            var baseFolder = contextType == AppContextType.AllUsers ? common : Environment.GetFolderPath(userFolder);
            return Path.Combine(baseFolder, CompanyFolder, ProductFolder);
        }
    }
}
