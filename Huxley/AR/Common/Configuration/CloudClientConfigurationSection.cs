/*
 * Reads the cloudClient section of the configuration file through ConfigurationManager, which
 * caches parsed sections. CollaborationServicesUrl is required, so a cloudClient section without
 * it fails to load.
 */
using System.Configuration;

namespace AR.Common.Configuration
{
    /// <summary>
    /// The cloudClient section of the application's configuration file.
    /// </summary>
    public class CloudClientConfigurationSection : ConfigurationSection
    {
        public static CloudClientConfigurationSection Configuration
        {
            // This returns null when the configuration has no cloudClient section, and the cast
            // throws if the section has another type.
            get { return (CloudClientConfigurationSection)ConfigurationManager.GetSection("cloudClient"); }
        }

        [ConfigurationProperty("collaborationServicesUrl", IsRequired = true)]
        public string CollaborationServicesUrl
        {
            get { return (string)this["collaborationServicesUrl"]; }
        }
    }
}
