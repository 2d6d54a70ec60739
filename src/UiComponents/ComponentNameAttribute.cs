using System;

namespace UiComponents
{
    /// <summary>
    /// The name a component (activity, fragment, view, adapter) is known by to the platform.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ComponentNameAttribute : Attribute
    {
        public ComponentNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
