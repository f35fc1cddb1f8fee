/*
 * An empty type for the partner users listed in new company file settings.
 */
namespace VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService
{
    public interface INewCompanyFileRequestSettingPartnerUser
    {
    }
}
