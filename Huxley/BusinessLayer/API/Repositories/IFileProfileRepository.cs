/*
 * Reads a company file's profile through a unit of work that the caller opens and disposes.
 */
using VALNEVIK.Huxley.DataAccessLayer.Utilities;
using VALNEVIK.Huxley.Services.API.Entities;

namespace VALNEVIK.Huxley.BusinessLayer.API.Repositories
{
    public interface IFileProfileRepository
    {
        ISAPIFileProfile GetCompanyFileProfile(IUnitOfWork unitOfWork);
    }
}
