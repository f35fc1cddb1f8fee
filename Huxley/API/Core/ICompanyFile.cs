/*
 * A company file as services need it: its service context and its factory manager, which may be
 * null.
 */
using VALNEVIK.Huxley.API.Services.Core;
using VALNEVIK.Huxley.Utilities.ServiceContext;

namespace VALNEVIK.Huxley.API.Core
{
    public interface ICompanyFile
    {
        IServiceContext ServiceContext { get; }

        IServiceFactoryManager ServiceFactoryManager { get; }
    }
}
