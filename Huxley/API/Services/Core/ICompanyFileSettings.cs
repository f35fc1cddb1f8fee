/*
 * Where a company file lives: its instance, server, file and database names.
 */
namespace VALNEVIK.Huxley.API.Services.Core
{
    public interface ICompanyFileSettings
    {
        string InstanceName { get; }

        string ServerName { get; }

        string FileName { get; }

        string DatabaseName { get; }
    }
}
