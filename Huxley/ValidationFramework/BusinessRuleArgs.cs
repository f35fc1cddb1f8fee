/*
 * Carries a rule, the policy its handler reads limits from, and a result already built from the
 * rule, which the validation manager reports if the handler returns false.
 */
using VALNEVIK.Huxley.Core.Configuration;

namespace VALNEVIK.Huxley.ValidationFramework
{
    public class BusinessRuleArgs
    {
        public BusinessRuleArgs(BusinessRule rule, BRVPolicy policy)
        {
            Rule = rule;
            Policy = policy;
            Result = new ValidationResult(rule);
        }

        public BusinessRule Rule { get; private set; }

        public ValidationResult Result { get; private set; }

        public BRVPolicy Policy { get; private set; }
    }
}
