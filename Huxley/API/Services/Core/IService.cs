/*
 * The company-file CreateService overloads return this interface; it adds no members.
 */
namespace VALNEVIK.Huxley.API.Services.Core
{
    public interface IService : IServiceBase
    {
    }
}
