/*
 * The severity of a rule or result: Error is 0 and Warning is 1.
 */
namespace VALNEVIK.Huxley.API.Core.Validation
{
    public enum Severity
    {
        Error,
        Warning
    }
}
