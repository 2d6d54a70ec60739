/*
 * Groups a color, two floats, an int, capture settings and two booleans, with no methods.
 */
using System.Drawing;

namespace App.Scanning
{
    public class Trace
    {
        
        private Color color;
        private float bl;
        private float bm;
        private int bn;
        private CaptureSettings captureSettings;
        private bool bp = false;
        private bool bq;
    }
}
