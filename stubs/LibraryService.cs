// Stand-in for the server's library service, which answers questions about the company files in
// its library folder. Like the real one, it refuses a request that does not say the client's
// version in its ClientVersion header.
using System;
using System.Linq;
using System.ServiceModel;
using VALNEVIK.Huxley.Library.API;

namespace VALNEVIK.Huxley.Stubs
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LibraryService : ILibraryService
    {
        private readonly string _libraryFolder;

        public LibraryService(string libraryFolder)
        {
            _libraryFolder = libraryFolder;
        }

        public Guid GetCreationFileId(string path)
        {
            if (!OperationContext.Current.IncomingMessageHeaders.Any(header => header.Name == "ClientVersion"))
            {
                throw new FaultException("The request has no ClientVersion header.");
            }

            return new Guid(CompanyFileService.ReadFileProfile(CompanyFileService.InLibrary(_libraryFolder, path), "CreationFileId"));
        }
    }
}
