using System.Xml.Serialization;

namespace Core
{
    /// <summary>
    /// Names an XML element after a <see cref="LabelTable.LabelKey"/>.
    /// </summary>
    public class ElementNameAttribute : XmlElementAttribute
    {
        /// <summary>
        /// Instantiates an object.
        /// </summary>
        /// <param name="element">The element.</param>
        public ElementNameAttribute(LabelTable.LabelKey element)
            : base(LabelTable.labelsByKey[element])
        {
        }
    }
}
