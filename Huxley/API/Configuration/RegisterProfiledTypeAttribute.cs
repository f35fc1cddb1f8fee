/*
 * A class-level attribute that pairs a class with a service type, a product code and a compliance
 * region. The constructor sets all three once, and the setters are private, so they are read-only
 * afterwards. AllowMultiple keeps its default of false, so a class carries at most one.
 */
using System;

namespace VALNEVIK.Huxley.API.Configuration
{
    /// <summary>
    /// Marks the class that a service factory builds for <see cref="ServiceType"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterProfiledTypeAttribute : Attribute
    {
        public RegisterProfiledTypeAttribute(Type serviceType, ProductCode productCode, ComplianceRegion complianceRegion)
        {
            ServiceType = serviceType;
            ProductCode = productCode;
            ComplianceRegion = complianceRegion;
        }

        public Type ServiceType { get; private set; }

        public ProductCode ProductCode { get; private set; }

        public ComplianceRegion ComplianceRegion { get; private set; }
    }
}
