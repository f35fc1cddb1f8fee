/*
 * A company file that also exposes the application and file profile it was given.
 */
using VALNEVIK.Huxley.Services.API.Entities;

namespace VALNEVIK.Huxley.API.Core
{
    public interface ISAPICompanyFile : ICompanyFile
    {
        IApplication Application { get; }

        ISAPIFileProfile FileProfile { get; }
    }
}
