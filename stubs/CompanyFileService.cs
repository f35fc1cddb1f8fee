// Stand-in for the server's company-file service. The real one keeps company files in SQL Server
// Compact or LocalDB databases; this one keeps them as SQLite files in a library folder, with the
// FileProfile and UserSession tables the client reads.
using System;
using System.Collections.Generic;
using System.IO;
using VALNEVIK.Huxley.API.Services.Core;
using VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService;
using VALNEVIK.Huxley.DataAccessLayer.Utilities;
using VALNEVIK.Huxley.Services.API.Core;
using VALNEVIK.Huxley.Utilities;

namespace VALNEVIK.Huxley.Stubs
{
    public class CompanyFileService : ISAPICompanyFileService, ICompanyFileService, IService
    {
        private readonly string _libraryFolder;
        private readonly int _featureSetMask;

        public CompanyFileService(string libraryFolder, int featureSetMask)
        {
            _libraryFolder = libraryFolder;
            _featureSetMask = featureSetMask;
        }

        public event PercentCompleteEventHandler PercentComplete;

        /// <summary>
        /// The full path of <paramref name="relativePath"/>, written with either separator, in the library.
        /// </summary>
        internal static string InLibrary(string libraryFolder, string relativePath)
        {
            var relative = (relativePath ?? string.Empty).Replace('\\', '/').Trim('/');
            return Path.Combine(libraryFolder, relative);
        }

        public void CreateDatabase(INewCompanyFileSettings newCompanyFileSettings)
        {
            var folder = InLibrary(_libraryFolder, newCompanyFileSettings.LibraryRelativePath);
            Directory.CreateDirectory(folder);
            OnPercentComplete(20);
            var path = Path.Combine(folder, newCompanyFileSettings.DatabaseFileName);
            CreateFile(path);
            OnPercentComplete(100);
            newCompanyFileSettings.CreatedFilePath = path;
        }

        public void UpgradeDatabase(string companyFilePath, string userName, string password, bool flag)
        {
            Execute(companyFilePath, "UPDATE FileProfile SET SchemaVersion = @p0", DatabaseSchemaVersion.Current.ToString());
        }

        public IDictionary<string, string> GetUsersLoggedOn(string companyFilePath)
        {
            var users = new Dictionary<string, string>();
            using (var unitOfWork = Open(companyFilePath, true))
            using (var command = unitOfWork.Connection.CreateCommand())
            {
                command.CommandText = "SELECT UserName, MachineName FROM UserSession";
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        users[reader.GetString(0)] = reader.GetString(1);
                    }
                }
            }

            return users;
        }

        public void CreateTempDatabaseLocal(Action<string> tempDatabaseFilePathCallback)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".myox");
            CreateFile(path);
            tempDatabaseFilePathCallback(path);
        }

        public bool IsSQLCE4UpdateRequired(string companyFilePath)
        {
            return new Version(ReadFileProfile(companyFilePath, "SchemaVersion")) < DatabaseSchemaVersion.Current;
        }

        public string GetCompanyFileDataFileGuid(string companyFilePath)
        {
            return ReadFileProfile(companyFilePath, "DataFileGuid");
        }

        /// <summary>
        /// One column of the file's FileProfile row.
        /// </summary>
        internal static string ReadFileProfile(string companyFilePath, string column)
        {
            using (var unitOfWork = Open(companyFilePath, true))
            using (var command = unitOfWork.Connection.CreateCommand())
            {
                command.CommandText = "SELECT " + column + " FROM FileProfile";
                return Convert.ToString(command.ExecuteScalar());
            }
        }

        private static IUnitOfWork Open(string companyFilePath, bool readOnly)
        {
            return new UnitOfWorkProvider().GetUnitOfWork(new SqlCeConnection(companyFilePath), readOnly);
        }

        private static void Execute(string companyFilePath, string sql, params object[] values)
        {
            using (var unitOfWork = Open(companyFilePath, false))
            using (var command = unitOfWork.Connection.CreateCommand())
            {
                command.CommandText = sql;
                for (var i = 0; i < values.Length; i++)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }

                command.ExecuteNonQuery();
            }
        }

        private void CreateFile(string path)
        {
            Execute(path, "CREATE TABLE FileProfile (FeatureSetMask INTEGER, DataFileGuid TEXT, CreationFileId TEXT, SchemaVersion TEXT)");
            Execute(path, "CREATE TABLE UserSession (UserName TEXT, MachineName TEXT)");
            Execute(
                path,
                "INSERT INTO FileProfile VALUES (@p0, @p1, @p2, @p3)",
                _featureSetMask,
                Guid.NewGuid().ToString(),
                Guid.NewGuid().ToString(),
                DatabaseSchemaVersion.Current.ToString());
        }

        private void OnPercentComplete(int percent)
        {
            PercentComplete?.Invoke(this, new PercentCompleteEventArgs(percent));
        }
    }
}
