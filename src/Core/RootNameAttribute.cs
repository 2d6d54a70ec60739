using System.Xml.Serialization;

namespace Core
{
    /// <summary>
    /// Names an XML root element after a <see cref="LabelTable.LabelKey"/>.
    /// </summary>
    public class RootNameAttribute : XmlRootAttribute
    {
        /// <summary>
        /// Instantiates an object.
        /// </summary>
        /// <param name="element">The element.</param>
        public RootNameAttribute(LabelTable.LabelKey element)
            : base(LabelTable.labelsByKey[element])
        {
        }
    }
}
