/*
 * Lets a service receive an audit-history notifier; IApplication's notifier overload of
 * CreateService requires it.
 */
namespace VALNEVIK.Huxley.API.AuditHistory
{
    public interface IAuditableService
    {
        void InjectAuditHistoryNotifier(IAuditHistoryNotifier notifier);
    }
}
