using System;
using Microsoft.Win32;

namespace VALNEVIK.Huxley.Utilities.WinRegistry
{
    public class WinRegistryHelper
    {
        public const string HuxleyKey = @"SOFTWARE\VALNEVIK\Huxley";
        public const string ServerLocatorPortValue = "ServerLocatorPort";

        /// <summary>
        /// The port the installed server locator listens on, or null when none is recorded.
        /// </summary>
        public int? GetServerLocatorPortNumber()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(HuxleyKey))
            {
                var value = key == null ? null : key.GetValue(ServerLocatorPortValue);
                return value == null ? (int?)null : Convert.ToInt32(value);
            }
        }
    }
}
