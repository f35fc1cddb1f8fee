/*
 * Describes a rule for a given entity type by copying its property name, description and severity.
 * The handler, rule type and code are not carried over.
 */
using System;
using VALNEVIK.Huxley.API.Core.Validation;

namespace VALNEVIK.Huxley.ValidationFramework
{
    public class BusinessRuleDescriptor : IBusinessRuleDescriptor
    {
        /// <summary>
        /// rule must not be null; its values are copied here, so later changes to the rule are not
        /// seen.
        /// </summary>
        public BusinessRuleDescriptor(Type entityType, BusinessRule rule)
        {
            EntityType = entityType;
            PropertyName = rule.PropertyName;
            Description = rule.Description;
            Severity = rule.Severity;
        }

        public Type EntityType { get; private set; }

        public string PropertyName { get; private set; }

        public string Description { get; private set; }

        public Severity Severity { get; private set; }
    }
}
