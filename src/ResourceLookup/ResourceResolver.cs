/*
 * Maps the warning indicator style chosen at construction, together with a setup or connection
 * step, to image resources: a path to an animated image under one shared image folder, the
 * drawable id of the matching static image, step icons, a title string and a connection mode. The
 * style is set only by the constructor, and every member reads it to pick its branch. The static
 * constructor builds the folder path and two nested lookup tables once for all instances, and the
 * instance methods only read them. TryGetArtifact and GetVariantPath hand back both the path and
 * the static id through out parameters, so callers get both from one call.
 */
using System.Collections.Generic;
using System.IO;

namespace ResourceLookup
{
    /// <summary>
    /// Container for helping get Bitmap id's and string paths for the selected warning indicator style.
    /// </summary>
    internal class ResourceResolver
    {
        /// <summary>
        /// Root folder for every animated image path, set once by the static constructor; the
        /// per-style subfolder from VariantFolder is inserted after it for most steps.
        /// </summary>
        private static readonly string imageFolder;
        /// <summary>
        /// Static drawable ids for setup steps, keyed first by style and then by step;
        /// TryGetArtifact indexes it directly, so a style or step with no entry makes the indexer
        /// throw KeyNotFoundException instead of returning a default.
        /// </summary>
        private static readonly Dictionary<WarningIndicatorStyle, Dictionary<InterfaceSetupStep, int>> artifactIds;
        /// <summary>
        /// Static drawable ids for vehicle connection steps, laid out like artifactIds and read
        /// only by GetVariantPath, which indexes it directly in the same way.
        /// </summary>
        private static readonly Dictionary<WarningIndicatorStyle, Dictionary<VehicleConnectionStep, int>> variantIds;
        /// <summary>
        /// Fixed after construction because the Kind setter is private and only the constructor
        /// assigns it, so one resolver always answers for one style.
        /// </summary>
        private WarningIndicatorStyle kind;
        /// <summary>
        /// The currently selected warning indicator style
        /// </summary>
        internal WarningIndicatorStyle Kind
        {
            get
            {
                return kind;
            }
            private set
            {
                kind = value;
            }
        }

        /// <summary>
        /// Gets the sub folder that holds the images of the currently selected style.
        /// </summary>
        private string VariantFolder
        {
            get
            {
                // Standard, Alternate and Contrast each get their own subfolder name; Minimal has
                // no branch of its own and shares the final fallback with any other value.
                if (Kind == WarningIndicatorStyle.Standard)
                {
                    return global::App.StringTable.ReadText872Len4();
                }
                if (Kind == WarningIndicatorStyle.Alternate)
                {
                    return global::App.StringTable.ReadText308Len4();
                }
                if (Kind == WarningIndicatorStyle.Contrast)
                {
                    return global::App.StringTable.ReadText1276Len4();
                }
                // Reached for Minimal and for any style not tested above.
                return global::App.StringTable.ReadText12140Len6();
            }
        }

        /// <summary>
        /// Gets the id of the icon for the currently selected style.
        /// </summary>
        internal int KindIconId
        {
            get
            {
                // Minimal and any unlisted style both fall through to the minimal adapter
                // drawable.
                switch (Kind)
                {
                    case WarningIndicatorStyle.Standard:
                        {
                            return Resource.Drawable.adapter_standard;
                        }
                    case WarningIndicatorStyle.Alternate:
                        {
                            return Resource.Drawable.adapter_alternate;
                        }
                    case WarningIndicatorStyle.Contrast:
                        {
                            return Resource.Drawable.adapter_contrast;
                        }
                    case WarningIndicatorStyle.Minimal:
                    default:
                        {
                            return Resource.Drawable.adapter_minimal;
                        }
                }
            }
        }

        /// <summary>
        /// Gets the path, relative to the main image folder, of the animated image for the indicated step, and the resource id
        /// of its static image, according to the currently selected style.
        /// </summary>
        /// <param name="step">The step to retrieve a bitmap for</param>
        /// <param name="path">The path to the animated version of the image if it exists</param>
        /// <param name="resourceId">The resource id of the static version of the image</param>
        /// <returns>True if there is an animated version of the image available</returns>
        internal bool TryGetArtifact(InterfaceSetupStep step, out string path, out int resourceId)
        {
            // Stays false unless a step with an animated image is matched, so unmatched steps
            // report that only the static id is usable.
            bool animated = false;
            string folder = VariantFolder;
            path = string.Empty;
            // The static id is looked up before the switch, so it is set for every step, including
            // the ones that return false. For the Standard style the table holds -1 for Ready,
            // Failed and Unsupported, and that value is passed out unchanged.
            resourceId = artifactIds[Kind][step];
            switch (step)
            {
                // Each matched case sets both the path and the animated flag; after the switch the
                // path and the flag still agree.
                case InterfaceSetupStep.NotStarted:
                    {
                        // Unlike the other steps, NotStarted skips the style subfolder, so every
                        // style gets the same animated image for this step.
                        path = Path.Combine(imageFolder, global::App.StringTable.ReadText11908Len36());
                        animated = true;
                    }
                    break;
                case InterfaceSetupStep.Detecting:
                    {
                        path = Path.Combine(imageFolder, folder, global::App.StringTable.ReadText6260Len34());
                        animated = true;
                    }
                    break;
                case InterfaceSetupStep.Configuring:
                    {
                        path = Path.Combine(imageFolder, folder, global::App.StringTable.ReadText10268Len42());
                        animated = true;
                    }
                    break;
                case InterfaceSetupStep.Ready:
                    {
                        path = Path.Combine(imageFolder, folder, global::App.StringTable.ReadText9348Len38());
                        animated = true;
                    }
                    break;
                // Failed, Unsupported and any other step land here: path stays empty and the
                // method returns false, but resourceId already holds the table value. For example,
                // Alternate with Failed gives an empty path, false and alternate_pair_still.
                default:
                    break;
            }
            // For example, Alternate with Detecting returns true with resourceId
            // alternate_plug_in_still and a path of imageFolder, the Alternate subfolder and the
            // Detecting file name.
            return animated;
        }

        /// <summary>
        /// Gets the path, relative to the main image folder, of the image for the indicated step according to the currently
        /// selected style. Also returns the id of the bitmap in the resource folder.
        /// </summary>
        internal void GetVariantPath(VehicleConnectionStep step, out string path, out int resourceId)
        {
            // Read once so that every case below combines the same subfolder.
            string folder = VariantFolder;
            path = string.Empty;
            // As in TryGetArtifact, the id is fixed before the switch and is set for every step
            // that has a table entry, whether or not a path is built.
            resourceId = variantIds[Kind][step];
            // Every one of the six listed steps builds a path under the style subfolder; there is
            // no return flag, so an empty path is the only sign that no case matched.
            switch (step)
            {
                case VehicleConnectionStep.Idle:
                    {
                        path = Path.Combine(imageFolder, folder, global::App.StringTable.ReadText8272Len46());
                    }
                    break;
                case VehicleConnectionStep.Searching:
                    {
                        path = Path.Combine(imageFolder, folder, global::App.StringTable.ReadText4868Len58());
                    }
                    break;
                case VehicleConnectionStep.Negotiating:
                    {
                        path = Path.Combine(imageFolder, folder, global::App.StringTable.ReadText7090Len44());
                    }
                    break;
                case VehicleConnectionStep.Connected:
                    {
                        path = Path.Combine(imageFolder, folder, global::App.StringTable.ReadText5978Len42());
                    }
                    break;
                case VehicleConnectionStep.Failed:
                    {
                        path = Path.Combine(imageFolder, folder, global::App.StringTable.ReadText3812Len54());
                    }
                    break;
                case VehicleConnectionStep.Unavailable:
                    {
                        path = Path.Combine(imageFolder, folder, global::App.StringTable.ReadText1854Len40());
                    }
                    break;
                // Any step value outside the six listed cases leaves path empty.
                default:
                    break;
            }
        }

        /// <summary>
        /// Gets the id of the bitmap to use as the warning indicator that is related to the specified step, according to the currently selected
        /// warning indicator style
        /// </summary>
        internal int GetArtifactIconId(InterfaceSetupStep step)
        {
            // This starting value is replaced on every path through the switch, because the
            // default label shares the NotStarted case.
            int iconId = Resource.Drawable.setup_start;
            switch (step)
            {
                // Each case picks one of two drawables: a standard variant when Kind is Standard
                // and a shared one for every other style.
                case InterfaceSetupStep.NotStarted:
                default:
                    {
                        iconId = Kind == WarningIndicatorStyle.Standard ? Resource.Drawable.setup_standard_start : Resource.Drawable.setup_start;
                    }
                    break;
                case InterfaceSetupStep.Detecting:
                    {
                        iconId = Kind == WarningIndicatorStyle.Standard ? Resource.Drawable.setup_standard_plug_in : Resource.Drawable.setup_plug_in;
                    }
                    break;
                case InterfaceSetupStep.Configuring:
                    {
                        iconId = Kind == WarningIndicatorStyle.Standard ? Resource.Drawable.setup_standard_check_power : Resource.Drawable.setup_check_power;
                    }
                    break;
                case InterfaceSetupStep.Ready:
                    {
                        // For the Standard style, Ready, Failed and Unsupported all resolve to the
                        // same check-power icon as Configuring.
                        iconId = Kind == WarningIndicatorStyle.Standard ? Resource.Drawable.setup_standard_check_power : Resource.Drawable.setup_pair;
                    }
                    break;
                // Failed and Unsupported share one branch and cannot be told apart by the icon
                // they return.
                case InterfaceSetupStep.Failed:
                case InterfaceSetupStep.Unsupported:
                    {
                        iconId = Kind == WarningIndicatorStyle.Standard ? Resource.Drawable.setup_standard_check_power : Resource.Drawable.setup_pairing;
                    }
                    break;
            }
            return iconId;
        }

        /// <summary>
        /// Gets the text for the currently selected warning indicator style.
        /// </summary>
        internal string KindTitle
        {
            get
            {
                // Standard, Alternate and Contrast each have their own title text.
                switch (Kind)
                {
                    case WarningIndicatorStyle.Standard:
                        {
                            return global::App.StringTable.ReadText856Len20();
                        }
                    case WarningIndicatorStyle.Alternate:
                        {
                            return global::App.StringTable.ReadText292Len20();
                        }
                    case WarningIndicatorStyle.Contrast:
                        {
                            return global::App.StringTable.ReadText1260Len20();
                        }
                    // Minimal and the default branch return the same string, so an unlisted style
                    // shows the Minimal title.
                    case WarningIndicatorStyle.Minimal:
                        {
                            return global::App.StringTable.ReadText1260Len22();
                        }
                    default:
                        {
                            return global::App.StringTable.ReadText1260Len22();
                        }
                }
            }
        }

        /// <summary>
        /// Gets the connection mode that belongs to the currently selected warning indicator style.
        /// </summary>
        internal ConnectionTypes.ConnectionMode KindPriority
        {
            get
            {
                // Only Standard maps to the Alternate connection mode; Alternate, Contrast,
                // Minimal and any other style all get Default.
                if (Kind == WarningIndicatorStyle.Standard)
                {
                    return ConnectionTypes.ConnectionMode.Alternate;
                }
                return ConnectionTypes.ConnectionMode.Default;
            }
        }

        /// <summary>
        /// Constructor - Initialize using the indicated Warning Indicator Style.
        /// </summary>
        /// <param name="kind">The warning indicator style to use when deciding the images to return</param>
        internal ResourceResolver(WarningIndicatorStyle kind)
        {
            // The only assignment of Kind, so every later lookup is tied to the style passed here.
            Kind = kind;
        }
        /// <summary>
        /// Runs once before the first use of the type, so every instance shares the folder and both
        /// tables and none rebuilds them.
        /// </summary>
        static ResourceResolver()
        {
            // Three string-table segments joined with the platform path separator form the root
            // used by both path methods.
            imageFolder = System.IO.Path.Combine(global::App.StringTable.ReadText14472Len26(), global::App.StringTable.ReadText4168Len14(), global::App.StringTable.ReadText18578Len22());
            // Every style has all six setup steps, so TryGetArtifact never misses on a step for
            // any of these four styles. NotStarted maps to the same setup_start_still for each
            // style, matching the shared animated path in TryGetArtifact.
            artifactIds = new Dictionary<WarningIndicatorStyle, Dictionary<InterfaceSetupStep, int>>
            {
                {
                    WarningIndicatorStyle.Standard, new Dictionary<InterfaceSetupStep, int>
                    {
                        { InterfaceSetupStep.NotStarted, Resource.Drawable.setup_start_still },
                        { InterfaceSetupStep.Detecting, Resource.Drawable.standard_plug_in_still },
                        { InterfaceSetupStep.Configuring, Resource.Drawable.standard_check_power_still },
                        { InterfaceSetupStep.Ready, -1 },
                        { InterfaceSetupStep.Failed, -1 },
                        { InterfaceSetupStep.Unsupported, -1 }
                    }
                },
                {
                    WarningIndicatorStyle.Alternate, new Dictionary<InterfaceSetupStep, int>
                    {
                        { InterfaceSetupStep.NotStarted, Resource.Drawable.setup_start_still },
                        { InterfaceSetupStep.Detecting, Resource.Drawable.alternate_plug_in_still },
                        { InterfaceSetupStep.Configuring, Resource.Drawable.alternate_check_power_still },
                        { InterfaceSetupStep.Ready, Resource.Drawable.alternate_pair_still },
                        { InterfaceSetupStep.Failed, Resource.Drawable.alternate_pair_still },
                        { InterfaceSetupStep.Unsupported, Resource.Drawable.alternate_pair_still }
                    }
                },
                {
                    WarningIndicatorStyle.Contrast, new Dictionary<InterfaceSetupStep, int>
                    {
                        { InterfaceSetupStep.NotStarted, Resource.Drawable.setup_start_still },
                        { InterfaceSetupStep.Detecting, Resource.Drawable.contrast_plug_in_still },
                        { InterfaceSetupStep.Configuring, Resource.Drawable.contrast_check_power_still },
                        { InterfaceSetupStep.Ready, Resource.Drawable.contrast_pair_still },
                        { InterfaceSetupStep.Failed, Resource.Drawable.contrast_pair_still },
                        { InterfaceSetupStep.Unsupported, Resource.Drawable.contrast_pair_still }
                    }
                },
                {
                    WarningIndicatorStyle.Minimal, new Dictionary<InterfaceSetupStep, int>
                    {
                        { InterfaceSetupStep.NotStarted, Resource.Drawable.setup_start_still },
                        { InterfaceSetupStep.Detecting, Resource.Drawable.minimal_plug_in_still },
                        { InterfaceSetupStep.Configuring, Resource.Drawable.minimal_check_power_still },
                        { InterfaceSetupStep.Ready, Resource.Drawable.minimal_pair_still },
                        { InterfaceSetupStep.Failed, Resource.Drawable.minimal_pair_still },
                        { InterfaceSetupStep.Unsupported, Resource.Drawable.minimal_pair_still }
                    }
                }
            };
            // Every style has all six connection steps. Idle and Searching share one still, as do
            // Connected and Failed, so GetVariantPath returns the same static id for each pair
            // even though their animated paths differ.
            variantIds = new Dictionary<WarningIndicatorStyle, Dictionary<VehicleConnectionStep, int>>
            {
                {
                    WarningIndicatorStyle.Standard, new Dictionary<VehicleConnectionStep, int>
                    {
                        { VehicleConnectionStep.Idle, Resource.Drawable.standard_test_still },
                        { VehicleConnectionStep.Searching, Resource.Drawable.standard_test_still },
                        { VehicleConnectionStep.Negotiating, Resource.Drawable.standard_ignition_still },
                        { VehicleConnectionStep.Connected, Resource.Drawable.standard_result_still },
                        { VehicleConnectionStep.Failed, Resource.Drawable.standard_result_still },
                        { VehicleConnectionStep.Unavailable, Resource.Drawable.standard_complete_still }
                    }
                },
                {
                    WarningIndicatorStyle.Alternate, new Dictionary<VehicleConnectionStep, int>
                    {
                        { VehicleConnectionStep.Idle, Resource.Drawable.alternate_test_still },
                        { VehicleConnectionStep.Searching, Resource.Drawable.alternate_test_still },
                        { VehicleConnectionStep.Negotiating, Resource.Drawable.alternate_ignition_still },
                        { VehicleConnectionStep.Connected, Resource.Drawable.alternate_result_still },
                        { VehicleConnectionStep.Failed, Resource.Drawable.alternate_result_still },
                        { VehicleConnectionStep.Unavailable, Resource.Drawable.alternate_complete_still }
                    }
                },
                {
                    WarningIndicatorStyle.Contrast, new Dictionary<VehicleConnectionStep, int>
                    {
                        { VehicleConnectionStep.Idle, Resource.Drawable.contrast_test_still },
                        { VehicleConnectionStep.Searching, Resource.Drawable.contrast_test_still },
                        { VehicleConnectionStep.Negotiating, Resource.Drawable.contrast_ignition_still },
                        { VehicleConnectionStep.Connected, Resource.Drawable.contrast_result_still },
                        { VehicleConnectionStep.Failed, Resource.Drawable.contrast_result_still },
                        { VehicleConnectionStep.Unavailable, Resource.Drawable.contrast_complete_still }
                    }
                },
                {
                    WarningIndicatorStyle.Minimal, new Dictionary<VehicleConnectionStep, int>
                    {
                        { VehicleConnectionStep.Idle, Resource.Drawable.minimal_test_still },
                        { VehicleConnectionStep.Searching, Resource.Drawable.minimal_test_still },
                        { VehicleConnectionStep.Negotiating, Resource.Drawable.minimal_ignition_still },
                        { VehicleConnectionStep.Connected, Resource.Drawable.minimal_result_still },
                        { VehicleConnectionStep.Failed, Resource.Drawable.minimal_result_still },
                        { VehicleConnectionStep.Unavailable, Resource.Drawable.contrast_complete_still }
                    }
                }
            };
        }
    }
}
