/*
 * Names the three folder kinds that AppFolder.GetAppFolderPath resolves.
 */
namespace VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem
{
    public enum AppFolderType
    {
        Documents,
        S3Program,
        AllUsersDocumentsBasePath
    }
}
