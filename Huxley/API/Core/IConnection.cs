namespace VALNEVIK.Huxley.API.Core
{
    public interface IConnection
    {
        bool IsForInProcOrNetworkMode { get; }

        string Server { get; }

        string PortNo { get; }

        /// <summary>
        /// What the data layer opens to reach the company file.
        /// </summary>
        string ConnectionString { get; }
    }
}
