/*
 * Email sending limits by trust level: send limits for the medium, low and very low levels,
 * company file age thresholds for the high, medium and low levels, and a switch that disables the
 * phishing limitation.
 */
namespace VALNEVIK.Huxley.API.Core
{
    public interface IEmailLimitationConfigurationSettings
    {
        int SendEmailLimitForMediumTrustLevel { get; }

        int SendEmailLimitForLowTrustLevel { get; }

        int SendEmailLimitForVeryLowTrustLevel { get; }

        int CompanyFileAgeForHighTrustLevel { get; }

        int CompanyFileAgeForMediumTrustLevel { get; }

        int CompanyFileAgeForLowTrustLevel { get; }

        bool IsEmailPhishingLimitationDisabled { get; }
    }
}
