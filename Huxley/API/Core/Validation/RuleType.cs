/*
 * Whether a rule is an error or a warning; Error is 0.
 */
namespace VALNEVIK.Huxley.API.Core.Validation
{
    public enum RuleType
    {
        Error,
        Warning
    }
}
