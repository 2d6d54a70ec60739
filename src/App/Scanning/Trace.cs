using System.Drawing;

namespace App.Scanning
{
    public class Trace
    {
        
        private Color bk;
        private float bl;
        private float bm;
        private int bn;
        private CaptureSettings bo;
        private bool bp = false;
        private bool bq;
    }
}
