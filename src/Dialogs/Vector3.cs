/*
 * Vector3 is a mutable three-axis value of doubles. Calibrator inherits it to hold its offsets,
 * and SensorHub builds one per sensor reading and changes its axes in place.
 */
namespace Dialogs
{
    class Vector3
    {
        internal Vector3()
        {

        }

        internal Vector3(double p_xAxis, double p_yAxis, double p_zAxis)
        {
            X = p_xAxis;
            Y = p_yAxis;
            Z = p_zAxis;
        }

        double x;
        internal double X
        {
            get { return x; }
            set { x = value; }
        }

        double y;
        internal double Y
        {
            get { return y; }
            set { y = value; }
        }

        double z;
        internal double Z
        {
            get { return z; }
            set { z = value; }
        }

        /// <summary>
        /// Flips every axis in place; no copy is made.
        /// </summary>
        internal void Negate()
        {
            X = -X;
            Y = -Y;
            Z = -Z;
        }
    }
}
