using System;
using System.ServiceModel;

namespace Huxley.VersionIndependent.Client.API
{
    [ServiceContract]
    public interface IServerLocator
    {
        /// <summary>
        /// The port of the installed server of <paramref name="version"/> (major.minor), or null.
        /// </summary>
        [OperationContract]
        int? GetServerPortNumber(string version);

        [OperationContract]
        int? GetLibraryServerPortNumber();

        [OperationContract]
        Version[] GetInstalledServersVersion();
    }
}
