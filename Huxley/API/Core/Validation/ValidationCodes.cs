/*
 * Codes for specific validation failures; None is the default value, 0.
 */
namespace VALNEVIK.Huxley.API.Core.Validation
{
    public enum ValidationCodes
    {
        None,
        InvalidDBName,
        OnlySpacesForCompanyName,
        BannedCharacterInCompanyName,
        CurrentFinancialYearInvalidDate,
        InvalidEmailAddress,
        InvalidABN
    }
}
