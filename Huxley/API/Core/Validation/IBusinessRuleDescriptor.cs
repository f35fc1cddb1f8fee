/*
 * Describes one validation rule: the entity type and property it covers, its text and its
 * severity.
 */
using System;

namespace VALNEVIK.Huxley.API.Core.Validation
{
    public interface IBusinessRuleDescriptor
    {
        Type EntityType { get; }

        string PropertyName { get; }

        string Description { get; }

        Severity Severity { get; }
    }
}
