/*
 * A marker interface with no members, handed to auditable services.
 */
namespace VALNEVIK.Huxley.API.AuditHistory
{
    public interface IAuditHistoryNotifier
    {
    }
}
