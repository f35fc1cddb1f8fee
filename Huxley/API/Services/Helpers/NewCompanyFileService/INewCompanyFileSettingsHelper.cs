/*
 * Converts new company file settings to and from a string, so they can be stored or sent.
 */
namespace VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService
{
    public interface INewCompanyFileSettingsHelper
    {
        string SerializeToString(INewCompanyFileSettings settings);

        INewCompanyFileSettings DeserializeFromString(string settings);
    }
}
