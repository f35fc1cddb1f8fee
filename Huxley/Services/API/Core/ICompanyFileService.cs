/*
 * Declares a lookup of a company file's data file GUID, as text, from the file's path.
 */
namespace VALNEVIK.Huxley.Services.API.Core
{
    public interface ICompanyFileService
    {
        string GetCompanyFileDataFileGuid(string companyFilePath);
    }
}
