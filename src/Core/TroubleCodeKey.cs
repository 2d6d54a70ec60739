using System.Text;

namespace Core
{
    /// <summary>
    /// Identifies a trouble code by its name or by the pattern of its format.
    /// </summary>
    public partial class TroubleCodeKey
    {
        private readonly string textName;
        private readonly string textDescription;
        private readonly string textEquivalentDescription;
        private readonly CodeFormat format;
        private bool descriptionAvailableLocally;

        /// <summary>
        /// Instantiates an object.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="description">The description; when empty, it is derived from <paramref name="name"/>.</param>
        /// <param name="equivalentDescription">An equivalent description.</param>
        /// <param name="format">The format of the code.</param>
        public TroubleCodeKey(string name, string description, string equivalentDescription, CodeFormat format)
        {
            this.textName = name;
            this.textDescription = description;
            // Only an empty description is derived from the name. The name is taken as ASCII, so
            // non-ASCII characters become '?'.
            if (string.IsNullOrEmpty(description) && !string.IsNullOrEmpty(name))
            {
                this.textDescription = LocalizedDescription(System.Text.Encoding.ASCII.GetBytes(name));
            }
            this.textEquivalentDescription = equivalentDescription;
            this.format = format;
        }

        /// <summary>
        /// Two keys are equal when they share a name or a format pattern.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>
        /// <see langword="true"/> if the objects are equal.
        /// </returns>
        public override bool Equals(object obj)
        {
            TroubleCodeKey other = obj as TroubleCodeKey;
            if (other == null)
            {
                return false;
            }
            // Equality holds when either the names match or the patterns match. This is not
            // transitive: A can equal B by name and B equal C by pattern while A differs from C.
            if ((object)this == (object)other)
            {
                return true;
            }
            if (!string.IsNullOrEmpty(Name) && Name == other.Name)
            {
                return true;
            }
            if (Format != null && other.Format != null && !string.IsNullOrEmpty(Format.Pattern) && Format.Pattern == other.Format.Pattern)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a hash code that depends only on whether a name or a format pattern exists.
        /// </summary>
        /// <returns>
        /// The hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // Keys can be equal by name or by pattern, so every key that has a name or a pattern
            // shares one hash code to stay consistent with Equals.
            if (!string.IsNullOrEmpty(Name) || (Format != null && !string.IsNullOrEmpty(Format.Pattern)))
            {
                return 0;
            }
            // With no name and no pattern, equality falls back to reference identity, so the hash
            // does too.
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Describes the format of a trouble code.
    /// </summary>
    public partial class CodeFormat
    {
        private readonly string pattern;
        private readonly bool isCustom;

        /// <summary>
        /// Instantiates an object.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <param name="isCustom">Whether the format is custom.</param>
        public CodeFormat(string pattern, bool isCustom)
        {
            this.pattern = pattern;
            this.isCustom = isCustom;
        }
    }
}
