using System.Globalization;
using System.Resources;

namespace IxtaVel.Resources
{
    /// <summary>
    /// Strongly typed access to the texts of the support e-mail, in Obdl.resx beside this file.
    /// </summary>
    internal static class Obdl
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// Built on the first read and kept for every later one. The base name is this class's full
        /// name, so moving Obdl to another namespace changes which resources it finds.
        /// </summary>
        internal static ResourceManager ResourceManager => resourceMan ??= new ResourceManager(typeof(Obdl).FullName, typeof(Obdl).Assembly);

        /// <summary>
        /// While this is null, every lookup below uses the thread's current UI culture and falls
        /// back to the neutral resources.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each key comes from nameof, so renaming a property also renames the key it reads. A key
        /// missing from the resources makes the property return null.
        /// </summary>
        internal static string IncludeTheseFilesInEmail => ResourceManager.GetString(nameof(IncludeTheseFilesInEmail), Culture);
        internal static string AppInformation => ResourceManager.GetString(nameof(AppInformation), Culture);
        internal static string Error => ResourceManager.GetString(nameof(Error), Culture);
        internal static string Version => ResourceManager.GetString(nameof(Version), Culture);
        internal static string PhoneInformation => ResourceManager.GetString(nameof(PhoneInformation), Culture);
        internal static string OsVersion => ResourceManager.GetString(nameof(OsVersion), Culture);
        internal static string PhoneModel => ResourceManager.GetString(nameof(PhoneModel), Culture);
        internal static string DeviceName => ResourceManager.GetString(nameof(DeviceName), Culture);
        internal static string FirmwareVersion => ResourceManager.GetString(nameof(FirmwareVersion), Culture);
        internal static string StartTime => ResourceManager.GetString(nameof(StartTime), Culture);
        internal static string DeviceAddress => ResourceManager.GetString(nameof(DeviceAddress), Culture);
        internal static string FilePath => ResourceManager.GetString(nameof(FilePath), Culture);
        internal static string SelectEmailAppTitle => ResourceManager.GetString(nameof(SelectEmailAppTitle), Culture);
        internal static string VLinkerDebugLogSubject => ResourceManager.GetString(nameof(VLinkerDebugLogSubject), Culture);
    }
}

namespace Localization
{
    /// <summary>Texts with numbered names: each is its own name.</summary>
    internal static class LocalizedStrings
    {
        internal static string LocalizedText21 => nameof(LocalizedText21);
    }
}

namespace WelmeBex.Utilities
{
    /// <summary>Fixed values of the support e-mail.</summary>
    internal static class ConfigurationData
    {
        internal static readonly string FileUriScheme = "file://";

        /// <summary>
        /// Returns the member's own name; nothing is looked up, so the culture has no effect.
        /// </summary>
        internal static string SupportEmailAddress => nameof(SupportEmailAddress);

        internal static string ContentProviderIssue => nameof(ContentProviderIssue);

        /// <summary>
        /// Read through Obdl's manager and culture rather than one of its own, so this key must be
        /// in Obdl.resx or the result is null.
        /// </summary>
        internal static string NoEmailClientRetryText => IxtaVel.Resources.Obdl.ResourceManager.GetString(nameof(NoEmailClientRetryText), IxtaVel.Resources.Obdl.Culture);
    }
}

namespace WelmeBex.Resources.Extensions
{
    /// <summary>
    /// FirmwareVersion never reads the vehicle it extends. With ?., the result is null whenever the
    /// first call in the chain returns null.
    /// </summary>
    internal static class VehicleExtensions
    {
        /// <summary>The name and version of the adapter the app is connected through, or null.</summary>
        internal static string FirmwareVersion(this __n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle) => Dialogs.AppBootstrap.Database.__n6575dbc7b42ca7a733d65bc1()?.__n83f61c3e40851dbbc68f83be();
    }
}
