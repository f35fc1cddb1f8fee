/*
 * Keeps a list of rules and one policy, and validates an object against all the rules or only
 * those naming one property. Every handler receives the same policy through newly built args.
 * Nothing here removes a rule.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.API.Core.Validation;
using VALNEVIK.Huxley.Core.Configuration;

namespace VALNEVIK.Huxley.ValidationFramework
{
    /// <summary>
    /// Runs the rules in the order they were added and returns the result of each broken one.
    /// </summary>
    public class ValidationManager<T> : IValidationManager
    {
        /// <summary>
        /// Duplicates are kept, so a rule added twice runs twice and can fail twice.
        /// </summary>
        private readonly List<BusinessRule> _rules = new List<BusinessRule>();
        private readonly BRVPolicy _policy;

        public ValidationManager(BRVPolicy policy)
        {
            _policy = policy;
        }

        public IEnumerable<BusinessRule> Rules
        {
            // Returns the list itself, not a copy, so readers see rules added later.
            get { return _rules; }
        }

        public void AddBusinessRule(BusinessRule rule)
        {
            _rules.Add(rule);
        }

        public IEnumerable<IValidationResult> ValidateObject(object target)
        {
            return Validate(target, _rules);
        }

        public IEnumerable<IValidationResult> ValidateProperty(object target, string propertyName)
        {
            // Matching is exact and case-sensitive; an unknown name selects no rules and gives an
            // empty list.
            return Validate(target, _rules.Where(rule => rule.PropertyName == propertyName));
        }

        private List<IValidationResult> Validate(object target, IEnumerable<BusinessRule> rules)
        {
            var results = new List<IValidationResult>();
            foreach (var rule in rules)
            {
                // Fresh args per rule give each failure its own result object, built from that
                // rule.
                var args = new BusinessRuleArgs(rule, _policy);
                if (!rule.Handler(target, args))
                {
                    results.Add(args.Result);
                }
            }

            // Empty when every rule passed or no rule applied.
            return results;
        }
    }
}
