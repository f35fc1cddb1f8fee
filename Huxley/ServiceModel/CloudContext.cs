/*
 * Settable cloud context values. Clone makes a shallow MemberwiseClone, so the copy shares the
 * original's strings, which are immutable.
 */
using System;
using VALNEVIK.Huxley.Utilities.ServiceContext;

namespace VALNEVIK.Huxley.ServiceModel
{
    public class CloudContext : ICloudContext, ICloneable
    {
        public string ApplicationLicenceXml { get; set; }

        public string HuxleyVersion { get; set; }

        public string IdentityProviderUrl { get; set; }

        public string ServicesUrl { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
