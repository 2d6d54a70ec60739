using System;

namespace Dialogs
{
    /// <summary>How errors and dates are written for the user.</summary>
    internal static class DisplayText
    {
        /// <summary>The message of the exception, or of its innermost cause when it has none.</summary>
        internal static string ToDisplayMessage(this Exception exception)
        {
            while (string.IsNullOrEmpty(exception.Message) && exception.InnerException != null)
                exception = exception.InnerException;
            return exception.Message;
        }

        internal static string ToDisplayString(this DateTime date) => date.ToString("d");
    }
}

namespace Dialogs
{
    /// <summary>The permissions the app asks the user for.</summary>
    internal enum PermissionKind
    {
        Location,
        Bluetooth,
        BZa = Location
    }
}

namespace App.Location
{
    /// <summary>The panels of the app's screens, by the keys they are stored under.</summary>
    internal static class Panel
    {
        /// <summary>The key of the panel a product is shown in.</summary>
        internal static readonly string ComposedKey = nameof(ComposedKey);
    }

    /// <summary>How the map is drawn.</summary>
    internal enum MapDisplayMode
    {
        Normal,
        Satellite
    }
}
