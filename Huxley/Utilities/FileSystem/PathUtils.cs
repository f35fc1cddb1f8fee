/*
 * Returns a directory path unchanged, first creating it and any missing parent folders when asked;
 * an existing folder is left as it is.
 */
using System.IO;

namespace VALNEVIK.Huxley.Utilities.FileSystem
{
    public static class PathUtils
    {
        public static string EnsurePath(string path, bool create)
        {
            if (create)
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }
    }
}
