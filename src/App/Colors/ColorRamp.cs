using Android.Graphics;

namespace App.Colors;
// Contains C# representations of the colors we'll use for the heat map
internal static class ColorRamp {
    internal static readonly Android.Graphics.Color[] Palette =
            new Android.Graphics.Color[]{ Android.Graphics.Color.Red,
                                        Android.Graphics.Color.OrangeRed,
                                        Android.Graphics.Color.Orange,
                                        Android.Graphics.Color.Yellow,
                                        Android.Graphics.Color.YellowGreen,
                                        Android.Graphics.Color.Green,
                                        Android.Graphics.Color.Blue};


    /// <summary>
    /// Returns the evenly spaced positions, from 0 to 1, at which each color of the palette starts
    /// </summary>
    internal static float[] CreateStopPositions() {
        float[] gradientPixels = new float[Palette.Length];
        for (int i = 0; i < Palette.Length; i++) {
            // Dividing by a float keeps this from truncating to zero. With seven colors the stops
            // are 0, 1/6, 2/6 and so on up to 1.
            gradientPixels[i] = i / (Palette.Length - 1.0f);
        }
        return gradientPixels;
    }

    /// <summary>
    /// Returns the index in the palette of a value which has a minimum of min and a maximum of max
    /// </summary>
    internal static int IndexFor(float value, float min, float max, bool reverse) {
        // Scaling by Length rather than Length - 1 gives each color an equal share of the range.
        // For example, with min 0 and max 70, a value of 35 gives 3.5, which becomes 3 (Yellow),
        // and a value of 70 gives 7, which the clamp turns into 6.
        int index = (int)((Palette.Length * (value - min)) / (max - min));

        // Run the palette backwards when requested
        if (reverse)
            index = (Palette.Length - 1) - index;

        // Clamping comes after the reversal, so values outside min..max still land on the end
        // color.
        if (index < 0)
            index = 0;
        else if (index >= Palette.Length)
            index = Palette.Length - 1;

        return index;
    }

    /// <summary>
    /// Returns the palette color for a value between min and max, optionally with the palette reversed
    /// </summary>
    internal static Android.Graphics.Color ColorAt(float value, float min, float max, bool reverse) {
        int index = IndexFor(value, min, max, reverse);
        return Palette[index];
    }

    /// <summary>
    /// Returns the palette color at the given index, clamped to the palette's range
    /// </summary>
    internal static Android.Graphics.Color ColorAt(int colorIndex) {
        // Out-of-range indexes give the nearest end color instead of throwing.
        if (colorIndex < 0)
            colorIndex = 0;
        else if (colorIndex >= Palette.Length)
            colorIndex = Palette.Length - 1;

        return Palette[colorIndex];
    }
}
