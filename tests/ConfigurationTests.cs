/*
 * Checks three things about HuxleyConfigurationSettings: the values it exposes from the test
 * configuration, its fallback for an unparsable TrinityRequestTimeout, and the defaults of the
 * constructor that takes an activation URL and an interval.
 */
using System;
using System.IO;
using Xunit;

namespace VALNEVIK.Huxley.Context.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void ReadsTheApplicationSettings()
        {
            var settings = new HuxleyConfigurationSettings();

            Assert.Equal(TimeSpan.FromMinutes(20), settings.LoginSessionExpiryInterval);
            Assert.Equal(5, settings.FeatureSetMask);
            Assert.Equal(TimeSpan.FromSeconds(150), settings.TrinityConfigurationSettings.RequestTimeout);
            Assert.Equal("client", settings.IdamConfigurationSettings.ClientId);
            Assert.Equal("https://auth.example/", settings.IdamConfigurationSettings.AuthorizationServerHost);
            Assert.Equal("server-client", settings.IdamConfigurationSettings.SecondaryClientId);
            Assert.Equal("server-secret", settings.IdamConfigurationSettings.SecondaryClientSecret);
            Assert.Equal(60, settings.HttpRequestTimeoutSeconds);
            Assert.True(settings.SqlExpressAllowed);
            Assert.False(settings.ValidateInvoiceLayoutProvided);
        }

        [Fact]
        public void AnUnparsableTrinityTimeoutIsOneHundredSeconds()
        {
            // To feed the settings a different configuration file, the test creates a second
            // AppDomain. That domain's ConfigurationFile is a temporary file holding just the
            // unparsable timeout.
            var configFile = Path.GetTempFileName();
            File.WriteAllText(
                configFile,
                "<configuration><appSettings><add key=\"TrinityRequestTimeout\" value=\"soon\" /></appSettings></configuration>");
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile };
            var domain = AppDomain.CreateDomain("configuration", null, setup);
            try
            {
                // The callback runs in the new domain and passes the TimeSpan back through
                // SetData, because the settings are created there and not here.
                domain.DoCallBack(ReadTrinityTimeout);
                Assert.Equal(TimeSpan.FromSeconds(100), domain.GetData("timeout"));
            }
            finally
            {
                // Runs even when the assertion fails, so neither the domain nor the temporary file
                // outlives the test.
                AppDomain.Unload(domain);
                File.Delete(configFile);
            }
        }

        [Fact]
        public void TheExplicitConstructorHasItsOwnDefaults()
        {
            // Unlike the parameterless constructor, this one leaves the API URLs null and uses its
            // own retry defaults.
            var settings = new HuxleyConfigurationSettings("https://activation.example/", TimeSpan.FromMinutes(5));

            Assert.Null(settings.TrinityConfigurationSettings.TrinityApiUrl);
            Assert.Null(settings.AlexandriaConfigurationSettings.ApiBaseUrl);
            Assert.Equal(2, settings.MerchantConfigServiceRetryTimes);
            Assert.Equal(2000, settings.MerchantConfigServiceRetryInterval);
            Assert.Equal("https://reports.example/", settings.ValnevikReportUrl);
        }

        /// <summary>
        /// Static, so DoCallBack can run it in the other domain without an instance of the test
        /// class having to cross over.
        /// </summary>
        private static void ReadTrinityTimeout()
        {
            AppDomain.CurrentDomain.SetData("timeout", new HuxleyConfigurationSettings().TrinityConfigurationSettings.RequestTimeout);
        }
    }
}
