/*
 * Resolves per-user or all-users documents and application-data folders, each extended with a
 * product path segment derived from the constructor's version. Public getters choose a base folder
 * from PathUtils and pass it to GetFullPath, which appends the segment and optionally creates the
 * directory. Non-interactive processes get the all-users base folders from the current-user
 * getters.
 */
namespace VALNEVIK.Huxley.Context
{
    using System;
    using System.IO;
    using VALNEVIK.Huxley.BusinessLayer.Framework.Utilities;
    using VALNEVIK.Huxley.Utilities.FileSystem;

    internal class FileHelper
    {
        /// <summary>
        /// Fixed for the instance's lifetime, so every combined path uses the same product segment.
        /// </summary>
        private readonly Version _version;

        public FileHelper(Version version)
        {
            _version = version;
        }

        public string GetCurrentUserDocumentsPath(bool create)
        {
            // When Environment.UserInteractive is false, as in a service, this uses the all-users
            // folder instead of a per-user one.
            string pathBase = Environment.UserInteractive
                ? PathUtils.GetUserDocumentsBaseFolder(false)
                : PathUtils.GetAllUsersDocumentsBaseFolder(false);
            return GetFullPath(pathBase, create);
        }

        public string GetVersionedCurrentUserDocumentsPath(bool create)
        {
            string pathBase = Environment.UserInteractive
                ? PathUtils.GetUserDocumentsBaseFolder(false)
                : PathUtils.GetAllUsersDocumentsBaseFolder(false);
            return GetFullPath(pathBase, create);
        }

        public string GetAllUsersDocumentsPath(bool create)
        {
            string pathBase = PathUtils.GetAllUsersDocumentsBaseFolder(false);
            return GetFullPath(pathBase, create);
        }

        public string GetVersionedAllUsersDocumentsPath(bool create)
        {
            string pathBase = PathUtils.GetAllUsersDocumentsBaseFolder(false);
            return GetFullPath(pathBase, create);
        }

        public string GetAllUsersDocumentsBasePath(bool create)
        {
            // Returns the bare base folder, with no product segment appended and no directory
            // created.
            string pathBase = PathUtils.GetAllUsersDocumentsBaseFolder(false);
            return pathBase;
        }

        public string GetCurrentUserApplicationDataPath(bool create)
        {
            string appDataPath = Environment.UserInteractive
                ? PathUtils.GetUserAppDataBaseFolder(false)
                : PathUtils.GetAllUsersAppDataBaseFolder(false);
            return GetFullPath(appDataPath, create);
        }

        public string GetAllUsersApplicationDataPath(bool create)
        {
            string appDataPath = PathUtils.GetAllUsersAppDataBaseFolder(false);
            return GetFullPath(appDataPath, create);
        }

        private string GetFolderFullPath(string pathBase)
        {
            string pathSegment = PathFormatter.GetProductPathSegment(_version);
            // Path.Combine returns the segment alone if it is rooted, discarding the base.
            return Path.Combine(pathBase, pathSegment);
        }

        private string GetFullPath(string appDataPath, bool create)
        {
            string fullPath = GetFolderFullPath(appDataPath);

            // With create false the path is returned whether or not it exists; CreateDirectory
            // also makes missing parent folders.
            if (create && !Directory.Exists(fullPath))
            {
                Directory.CreateDirectory(fullPath);
            }

            return fullPath;
        }
    }
}
