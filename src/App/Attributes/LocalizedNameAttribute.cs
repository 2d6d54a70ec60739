/*
 * Two attributes that each keep the property name passed to their constructor in a private field;
 * neither one exposes that name again.
 */
using System;

namespace App.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
    internal class LocalizedNameAttribute : Attribute
    {
        private string _propertyName;
        
        public LocalizedNameAttribute(string propertyName)
        {
            _propertyName = propertyName;
        }
    }

    /// <summary>
    /// Without its own AttributeUsage, this attribute takes the default targets instead of the
    /// restricted set above.
    /// </summary>
    internal class HelpKeyAttribute : Attribute
    {
        private string _propertyName;

        public HelpKeyAttribute(string propertyName)
        {
            _propertyName = propertyName;
        }
    }
}
