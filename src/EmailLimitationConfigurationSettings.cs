namespace VALNEVIK.Huxley.Context
{
    using VALNEVIK.Huxley.API.Core;

    /// <summary>
    /// Provide all configuration settings for email limitation feature
    /// </summary>
    public class EmailLimitationConfigurationSettings : IEmailLimitationConfigurationSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmailLimitationConfigurationSettings"/> class.
        /// </summary>
        /// <param name="sendEmailLimitForMediumTrustLevel">The send email limit for medium trust level.</param>
        /// <param name="sendEmailLimitForLowTrustLevel">The send email limit for low trust level.</param>
        /// <param name="sendEmailLimitForVeryLowTrustLevel">The send email limit for very low trust level.</param>
        /// <param name="companyFileAgeForHighTrustLevel">The company file age for high trust level.</param>
        /// <param name="companyFileAgeForMediumTrustLevel">The company file age for low trust level.</param>
        /// <param name="companyFileAgeForLowTrustLevel">The company file age for low trust level.</param>
        /// <param name="isEmailPhishingLimitationDisabled">If set to true, the feature will be disabled.</param>
        public EmailLimitationConfigurationSettings(
            int sendEmailLimitForMediumTrustLevel,
            int sendEmailLimitForLowTrustLevel,
            int sendEmailLimitForVeryLowTrustLevel,
            int companyFileAgeForHighTrustLevel,
            int companyFileAgeForMediumTrustLevel,
            int companyFileAgeForLowTrustLevel,
            bool isEmailPhishingLimitationDisabled)
        {
            // The values are stored exactly as given, with no range checks. Negative or zero
            // limits and ages are accepted unchanged.
            this.SendEmailLimitForMediumTrustLevel = sendEmailLimitForMediumTrustLevel;
            this.SendEmailLimitForLowTrustLevel = sendEmailLimitForLowTrustLevel;
            // Each limit and age is kept in its own property, so no ordering between trust levels
            // is enforced. A medium limit, for example, may be set lower than a low limit.
            this.SendEmailLimitForVeryLowTrustLevel = sendEmailLimitForVeryLowTrustLevel;   
            this.CompanyFileAgeForHighTrustLevel = companyFileAgeForHighTrustLevel;
            this.CompanyFileAgeForMediumTrustLevel = companyFileAgeForMediumTrustLevel;
            this.CompanyFileAgeForLowTrustLevel = companyFileAgeForLowTrustLevel;
            // This flag only records the setting. Consumers decide whether the limits above are
            // skipped when it is true.
            this.IsEmailPhishingLimitationDisabled = isEmailPhishingLimitationDisabled;
        }

        /// <summary>
        /// Gets the send email limit for medium trust level.
        /// </summary>
        /// <value>
        /// The send email limit for medium trust level.
        /// </value>
        public int SendEmailLimitForMediumTrustLevel { get; }

        /// <summary>
        /// Gets the send email limit for low trust level.
        /// </summary>
        /// <value>
        /// The send email limit for low trust level.
        /// </value>
        public int SendEmailLimitForLowTrustLevel { get; }

        /// <summary>
        /// Gets the send email limit for very low trust level.
        /// </summary>
        /// <value>
        /// The send email limit for very low trust level.
        /// </value>
        public int SendEmailLimitForVeryLowTrustLevel { get; }
        
        /// <summary>
        /// Gets the company file age for high trust level.
        /// </summary>
        /// <value>
        /// The company file age for high trust level.
        /// </value>
        public int CompanyFileAgeForHighTrustLevel { get; }
        
        /// <summary>
        /// Gets the company file age for medium trust level.
        /// </summary>
        /// <value>
        /// The company file age for medium trust level.
        /// </value>
        public int CompanyFileAgeForMediumTrustLevel { get; }

        /// <summary>
        /// Gets the company file age for low trust level.
        /// </summary>
        /// <value>
        /// The company file age for low trust level.
        /// </value>
        public int CompanyFileAgeForLowTrustLevel { get; }

        /// <summary>
        /// Gets a value indicating whether email phishing limitation is disabled or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if email phishing limitation is disabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsEmailPhishingLimitationDisabled { get; }
    }
}
