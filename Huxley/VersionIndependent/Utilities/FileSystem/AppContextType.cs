/*
 * Chooses between the current user's folders and the all-users folders.
 */
namespace VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem
{
    public enum AppContextType
    {
        CurrentUser,
        AllUsers
    }
}
