using System.Collections.Generic;
using System.Reflection;

namespace Core {
    public static partial class UnitCatalog {

        /// <summary>
        /// The group of readings that have no unit.
        /// </summary>
        internal static readonly ValueGroup NoneUnit;

        private static readonly Dictionary<MeasureUnit, ValueGroup> groups = new Dictionary<MeasureUnit, ValueGroup>();

        /// <summary>
        /// Registers every group of this catalog under its measure unit. Registering again
        /// replaces each entry with the same group.
        /// </summary>
        public static void RegisterDefaults() {
            lock ( groups ) {
                foreach ( FieldInfo field in typeof( UnitCatalog ).GetFields( BindingFlags.Static | BindingFlags.NonPublic ) ) {
                    if ( field.GetValue( null ) is ValueGroup group )
                        groups[group.Unit] = group;
                }
            }
        }

        /// <summary>
        /// Returns the group of the given measure unit; the catalog registers its defaults on first
        /// use. A unit that has no group throws KeyNotFoundException.
        /// </summary>
        public static ValueGroup ForUnit( MeasureUnit unit ) {
            lock ( groups ) {
                if ( groups.Count == 0 )
                    RegisterDefaults();
                return groups[unit];
            }
        }
    }
}
