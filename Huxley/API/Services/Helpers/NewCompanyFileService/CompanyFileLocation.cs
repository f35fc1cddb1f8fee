/*
 * Where a new company file is created; INewCompanyFileSettings.FileLocation holds this value.
 */
namespace VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService
{
    public enum CompanyFileLocation
    {
        LocalHost,
        CompanyFileService
    }
}
