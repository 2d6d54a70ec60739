/*
 * Holds the app's theme colours. AccentColor is an Android colour, while Palette holds
 * System.Drawing colours. Palette is filled only by ThemeSetup.Apply.
 */
using Android.Graphics;

namespace App.Location
{
    static class ThemeColors
    {
        /// <summary>
        /// This colour is stored opaque, since Color.Rgb sets alpha to 255.
        /// </summary>
        internal static readonly Color AccentColor = Color.Rgb(130, 195, 255);

        internal static class ThemeSetup
        {
            /// <summary>
            /// This must run before Palette is read, since unset fields stay default(Color), which
            /// is transparent black.
            /// </summary>
            internal static void Apply()
            {
                Palette.DarkBackground = System.Drawing.Color.FromArgb(42, 42, 42);
                Palette.DarkSurface = System.Drawing.Color.FromArgb(55, 55, 55);
                Palette.Gray = System.Drawing.Color.Gray;
                // An alpha of 41 over LightGray gives about 16 percent opacity (41/255).
                Palette.Overlay = System.Drawing.Color.FromArgb(41, System.Drawing.Color.LightGray);
                Palette.TextColor = System.Drawing.Color.White;
                Palette.TitleColor = System.Drawing.Color.White;
                Palette.HintColor = System.Drawing.Color.LightGray;
            }
        }

        internal static class Palette
        {
            internal static System.Drawing.Color DarkBackground;
            internal static System.Drawing.Color DarkSurface;
            internal static System.Drawing.Color Gray;
            internal static System.Drawing.Color Overlay;
            internal static System.Drawing.Color TextColor;
            internal static System.Drawing.Color TitleColor;
            internal static System.Drawing.Color HintColor;
        }
    }
}
