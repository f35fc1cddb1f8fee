/*
 * A WCF contract for the library service, whose one operation returns a GUID for a path.
 */
using System;
using System.ServiceModel;

namespace VALNEVIK.Huxley.Library.API
{
    [ServiceContract]
    public interface ILibraryService
    {
        [OperationContract]
        Guid GetCreationFileId(string path);
    }
}
