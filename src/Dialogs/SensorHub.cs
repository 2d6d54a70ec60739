/*
 * SensorHub is the single listener that turns Android sensor callbacks into timestamped data items
 * for the session. Readers register the sensor types they need, and UpdateSensors merges those
 * needs. EnableSensors then registers or unregisters the listener for each type, and
 * ReleaseSensors drops everything once no reader needs anything. OnSensorChanged dispatches each
 * event by type to a reader that extracts and converts a vector, then to a Publish method that
 * adds one item per axis. Rotation readings pass through the calibrator, whose offset
 * RunCalibration sets from readings averaged over three seconds.
 */
namespace Dialogs
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Threading;
    using Android.App;
    using Android.Content;
    using Android.Hardware;
    using Android.Runtime;
    using Android.Views;
    using ConnectionTypes;
    using Sensors;

    internal partial class SensorHub : global::Java.Lang.Object, global::Android.Hardware.ISensorEventListener
    {
        /// <summary>
        /// Running average kept between calls by ApplyLowPass. It starts at zero, so the first
        /// readings pass through almost entirely as fast motion.
        /// </summary>
        private readonly Vector3 filter;
        /// <summary>
        /// Holds the rotation offset that PublishRotation adds. Its axes are zero until a
        /// calibration completes and again during a window, so readings are published unchanged
        /// then.
        /// </summary>
        private readonly Calibrator calibrator;

        // Instance of this class to make this a singelton for this app.
        static SensorHub instance;

        /// <summary>
        /// Obtained lazily in EnableSensors and set back to null by ReleaseSensors, so the next
        /// enable fetches a fresh service object.
        /// </summary>
        private SensorManager sensorManager;

        // Guards the set of active sensors.
        readonly object syncLock;

        // Display to determine device screen rotation.
        Display display;

        /// <summary>
        /// Built on first access through the private constructor and reused after that.
        /// </summary>
        internal static SensorHub Instance
        {
            get { return instance ?? (instance = new SensorHub()); }
        }

        /// <summary>
        /// Both constructors set up the same state, so the collections, the filter, the calibrator
        /// and the lock are non-null however the object is created.
        /// </summary>
        private SensorHub()
        {
            activeSensors = new HashSet<SensorType2>();
            sensorReaders = new List<SensorRequirements>();
            filter = new Vector3();
            calibrator = new Calibrator();
            syncLock = new object();
        }

        /// <summary>
        /// Registers a temporary reader for the rotation vector and the accelerometer, then opens
        /// the calibrator window. It blocks the calling thread for 3000 ms while rotation events
        /// reach Accumulate through PublishRotation. It then stores the averaged offset and removes
        /// the reader. Reset runs after registration, so readings that arrive before it are not
        /// counted. If no rotation event arrives during the window, the offset stays at zero.
        /// </summary>
        internal void RunCalibration()
        {
            RequiredSensorsSource requirements = new RequiredSensorsSource(new SensorType2[] { SensorType2.ROTATIONVECTOR, SensorType2.ACCELEROMETER });

            RegisterSensorReader(requirements);
            calibrator.Reset();
            Thread.Sleep(3000);
            calibrator.ComputeAverage();

            // Unregistering turns these sensors off only if no other reader still needs them,
            // because UpdateSensors recomputes the union of all needs.
            UnRegisterSensorReader(requirements);
        }

        /// <summary>
        /// Low pass filter , does smooting the data. 
        /// </summary>
        private Vector3 ApplyLowPass(double acx, double acy, double acz)
        {
            // This is an exponential moving average that gives the new reading a weight of 0.05.
            // For a constant input of 10, the filter climbs toward 10 and the returned value falls
            // toward 0, so only changes survive.
            filter.X = 0.95 * filter.X + (1 - 0.95) * acx;
            filter.Y = 0.95 * filter.Y + (1 - 0.95) * acy;
            filter.Z = 0.95 * filter.Z + (1 - 0.95) * acz;

            // Subtracting the slow part leaves the fast part; the sign is kept because
            // the input was already negated, e.g. input 10 with filter 0.5 gives 9.5.
            double r_ax = (acx - filter.X);
            double r_ay = (acy - filter.Y);
            double r_az = (acz - filter.Z);

            return( new Vector3(r_ax, r_ay, r_az) );
        }

        /// <summary>
        /// Publishes the high-pass result as linear acceleration items. One timestamp is taken
        /// first so all three axis items share it, and the unit system is read from settings for
        /// each item.
        /// </summary>
        private static void PublishFilteredAcceleration(Vector3 vector)
        {
            global::System.DateTime time = TimeSource.GetTimestamp();

            SensorItemSet rawData = SensorItemCatalog.GetItems(ItemDetails.GetDefault());

            // build data sets
            SensorValueItem xData = new SensorValueItem(
                (ItemDetails)rawData.GetLinearAccelerationX(),
                time,
                vector.X,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            SensorValueItem yData = new SensorValueItem(
                (ItemDetails)rawData.GetLinearAccelerationY(),
                time,
                vector.Y,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            SensorValueItem zData = new SensorValueItem(
                (ItemDetails)rawData.GetLinearAccelerationZ(),
                time,
                vector.Z,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            // All three axes are added in one call, so they enter the session together.
            AppBootstrap.Session.AddItems(new GroupItem[] {
                xData,
                yData,
                zData
            });
        }

        /// <summary>
        /// Follows the same pattern as the filtered variant, but uses the acceleration items and
        /// the raw reading, which is already negated.
        /// </summary>
        private void PublishAcceleration(Vector3 vector)
        {
            global::System.DateTime time = TimeSource.GetTimestamp();

            SensorItemSet rawData = SensorItemCatalog.GetItems(ItemDetails.GetDefault());

            // build data sets
            SensorValueItem xData = new SensorValueItem(
                (ItemDetails)rawData.GetAccelerationX(),
                time,
                vector.X,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            SensorValueItem yData = new SensorValueItem(
                (ItemDetails)rawData.GetAccelerationY(),
                time,
                vector.Y,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            SensorValueItem zData = new SensorValueItem(
                (ItemDetails)rawData.GetAccelerationZ(),
                time,
                vector.Z,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            AppBootstrap.Session.AddItems(new GroupItem[] {
                xData,
                yData,
                zData
            });
        }

        /// <summary>
        /// The values arrive in degrees per second, because OnSensorChanged converts the rates
        /// before calling.
        /// </summary>
        private static void PublishGyroscope(Vector3 vector)
        {
            global::System.DateTime time = TimeSource.GetTimestamp();

            SensorItemSet rawData = SensorItemCatalog.GetItems(ItemDetails.GetDefault());

            // build data sets
            SensorValueItem xData = new SensorValueItem(
                (ItemDetails)rawData.GetGyroscopeX(),
                time,
                vector.X,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            SensorValueItem yData = new SensorValueItem(
                (ItemDetails)rawData.GetGyroscopeY(),
                time,
                vector.Y,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            SensorValueItem zData = new SensorValueItem(
                (ItemDetails)rawData.GetGyroscopeZ(),
                time,
                vector.Z,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            AppBootstrap.Session.AddItems(new GroupItem[] {
                xData,
                yData,
                zData
            });
        }

        /// <summary>
        /// Every rotation reading goes to the calibrator first, which counts it only while a window
        /// is open. The offset is then added to X and Y; for example, a reading X of 5 with an
        /// offset of -3 publishes 2. Z is neither corrected nor published.
        /// </summary>
        private void PublishRotation(Vector3 vector)
        {
            global::System.DateTime time = TimeSource.GetTimestamp();

            calibrator.Accumulate(vector);
            // The calibrator is itself the offset vector, read through its Vector3 base.
            Vector3 offset = calibrator as Vector3;

            SensorItemSet rawData = SensorItemCatalog.GetItems(ItemDetails.GetDefault());

            // build data sets
            SensorValueItem xData = new SensorValueItem(
                (ItemDetails)rawData.GetRotationX(),
                time,
                vector.X + offset.X,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            SensorValueItem yData = new SensorValueItem(
                (ItemDetails)rawData.GetRotationY(),
                time,
                vector.Y + offset.Y,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            AppBootstrap.Session.AddItems(new GroupItem[] {
                xData,
                yData
            });
        }

        /// <summary>
        /// Magnetic readings are published exactly as Android reported them, with no conversion.
        /// </summary>
        private static void PublishMagnetic(Vector3 vector)
        {
            global::System.DateTime time = TimeSource.GetTimestamp();

            SensorItemSet rawData = SensorItemCatalog.GetItems(ItemDetails.GetDefault());

            // build data sets
            SensorValueItem xData = new SensorValueItem(
                (ItemDetails)rawData.GetMagneticFieldX(),
                time,
                vector.X,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            SensorValueItem yData = new SensorValueItem(
                (ItemDetails)rawData.GetMagneticFieldY(),
                time,
                vector.Y,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            SensorValueItem zData = new SensorValueItem(
                (ItemDetails)rawData.GetMagneticFieldZ(),
                time,
                vector.Z,
                AppBootstrap.Platform2.GetSettings().GetUnitSystem()
                );

            AppBootstrap.Session.AddItems(new GroupItem[] {
                xData,
                yData,
                zData
            });
        }

        /// <summary>
        /// Adds the specified sensor reader and updates the sensors in use
        /// to the ones the registered readers require.
        /// </summary>
        /// <param name="sensorReader"> 
        /// sensor reader to add
        /// </param>
        internal void RegisterSensorReader(SensorRequirements sensorReader)
        {
            // The flag records whether the reader was new, so a duplicate registration does
            // nothing. The sensor update and handler attachment then run once, outside the list
            // lock.
            bool flag = false;
            lock (sensorReaders)
            {
                if (sensorReaders.Contains(sensorReader) == false)
                {
                    sensorReaders.Add(sensorReader);
                    flag = true;
                }
            }

            // Sensors are updated before the change handler is attached.
            if (flag) { UpdateSensors(); sensorReader.AddChangedHandler(OnReaderChanged); }
        }

        /// <summary>
        /// Removes the specified sensor reader and updates the sensors in use
        /// to the ones the remaining readers require.
        /// </summary>
        /// <param name="sensorReader"> 
        /// sensor reader to remove
        /// </param>
        public void UnRegisterSensorReader(SensorRequirements sensorReader)
        {
            bool flag = false;
            lock (sensorReaders)
            {
                // A reader that is not registered is ignored. Otherwise the reader is removed and
                // its handler detached inside the lock, and the sensors are recomputed afterwards
                // outside it.
                if (sensorReaders.Contains(sensorReader))
                {
                    sensorReaders.Remove(sensorReader);
                    sensorReader.RemoveChangedHandler(OnReaderChanged);
                    flag = true;
                }
            }

            if (flag) { UpdateSensors(); }
        }

        /// <summary>
        /// Runs when a registered reader reports a change in its requirements. Failures are
        /// reported rather than thrown back into whatever raised the event.
        /// </summary>
        void OnReaderChanged(object obj, EventArgs e)
        {
            try
            {
                UpdateSensors();

            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.Report(ex);
            }
        }

        /// <summary>
        /// Recomputes sensor use on demand from the current readers.
        /// </summary>
        internal void Refresh()
        {
            UpdateSensors();
        }

        /// <summary>
        /// Builds the union of every reader's required types and passes it to EnableSensors, or
        /// releases all sensors if the union is empty. Example: readers needing ACCELEROMETER and
        /// ROTATIONVECTOR, and ROTATIONVECTOR and GYROSCOPE, yield three types, so an active
        /// magnetic field sensor is turned off.
        /// </summary>
        void UpdateSensors()
        {
            // determine what sensors the registered sensor readers require
            HashSet<SensorType2> needed = new HashSet<SensorType2>();

            SensorRequirements[] readers;
            lock (sensorReaders)
            {
                // clone the list incase we need to unsubscribe
                readers = sensorReaders.ToArray();
            }

            // Readers are queried on the copy, so the list lock is not held while calling into
            // them.
            foreach (var r in readers)
            {
                // get the sensors this listner requires
                SensorType2[] requiredSensors = r.GetRequiredSensors();

                // A reader that returns null contributes nothing instead of causing a failure.
                if (requiredSensors != null)
                {
                    // register the types of sensors we need
                    foreach (var req in requiredSensors)
                    {
                        needed.Add(req);
                    }
                }
            }

            // stop listening when we have no one subscribed
            // to our sensor events
            if (needed.Count == 0) { ReleaseSensors(); return; }

            EnableSensors(needed.ToArray());
        }

        /// <summary>
        /// Binding constructor used by Xamarin.Android when it wraps an existing Java instance. It
        /// initializes the same fields as the private constructor, so a wrapped instance behaves
        /// the same way.
        /// </summary>
        public SensorHub(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            activeSensors = new HashSet<SensorType2>();
            sensorReaders = new List<SensorRequirements>();
            filter = new Vector3();
            calibrator = new Calibrator();
            syncLock = new object();
        }

        // This method manages all changes to the current changed sensors.
        internal void EnableSensors(SensorType2[] requested)
        {
            // A null list throws. An empty list turns off every active sensor in the loop below
            // but keeps the manager, unlike ReleaseSensors.
            if (requested == null) { throw new ArgumentNullException(global::App.StringTable.SensorsParameterName()); }

            // The service is fetched only when the field is empty. If the lookup gives nothing
            // usable, the method returns without changing any sensor or throwing.
            if (sensorManager == null)
            {
                sensorManager = Application.Context.GetSystemService(global::App.StringTable.SensorServiceName()) as SensorManager;
            }

            if (sensorManager != null)
            {
                // Array of possible sensors.
                SensorType2[] sensors = new SensorType2[] { SensorType2.ACCELEROMETER,
                                        SensorType2.GYROSCOPE,
                                        SensorType2.ROTATIONVECTOR,
                                        SensorType2.MAGNETICFIELD
                };

                // - Turn sensors on and off, depending on whether they are in the list.
                lock (syncLock)
                {
                    // Only these four types are handled, so any other requested value is ignored.
                    // Each type is checked against activeSensors so a sensor that is already on is
                    // not registered twice. Registration uses the normal delay on the default
                    // sensor for the type.
                    foreach (var s in sensors)
                    {
                        bool rs = requested.Contains(s);

                        if (rs && activeSensors.Contains(s) != true)
                        {
                            // This is the sensor we want. Add the sensor to our sensor manager.
                            global::Android.Hardware.SensorType type = ToSensorType(s);
                            sensorManager.RegisterListener(this, sensorManager.GetDefaultSensor(type), SensorDelay.Normal);
                            activeSensors.Add(s);
                        }
                        else if (rs != true && activeSensors.Contains(s) == true)
                        {
                            // The sensor is active but no longer wanted. So remove the sensor.
                            global::Android.Hardware.SensorType type = ToSensorType(s);
                            sensorManager.UnregisterListener(this, sensorManager.GetDefaultSensor(type));
                            // remove it from our events set we want
                            activeSensors.Remove(s);
                        }
                    }
                }

                // The window manager is fetched on every enable to refresh display, whose rotation
                // ReadOrientation needs. The wrapper is disposed at once, but the display
                // reference is kept.
                using (var wm = global::Android.Runtime.Extensions.JavaCast<IWindowManager>(Application.Context.GetSystemService(global::App.StringTable.WindowServiceName())))
                {
                    display = wm.DefaultDisplay;
                }
            }
        }

        /// <summary>
        /// Maps the four handled types to Android's types; any other value throws.
        /// </summary>
        static global::Android.Hardware.SensorType ToSensorType(SensorType2 againstCore)
        {
            switch (againstCore)
            {
                case SensorType2.ACCELEROMETER: return global::Android.Hardware.SensorType.Accelerometer;
                case SensorType2.GYROSCOPE: return global::Android.Hardware.SensorType.Gyroscope;
                case SensorType2.ROTATIONVECTOR: return global::Android.Hardware.SensorType.RotationVector;
                case SensorType2.MAGNETICFIELD: return global::Android.Hardware.SensorType.MagneticField;
                default: throw new Exception(global::App.StringTable.UnknownSensorTypeMessage());
            }
        }

        internal void ReleaseSensors()
        {
            // Dispose of the Sensor Manager and clear all our sensors.
            lock (syncLock)
            {
                // activeSensors is filled only while a manager exists, so the manager is present
                // whenever this unregister call runs.
                if (activeSensors.Count > 0)
                {
                    // unregister this listener from all sensors
                    sensorManager.UnregisterListener(this);
                    activeSensors.Clear();
                }
            }
            // Each handle is copied to a local and its field cleared before disposal. The next
            // EnableSensors therefore fetches new service and display objects instead of using
            // disposed ones.
            SensorManager oldManager = sensorManager;
            sensorManager = null;
            if (oldManager != null)
                oldManager.Dispose();
            Display oldDisplay = display;
            display = null;
            if (oldDisplay != null)
                oldDisplay.Dispose();
        }

        /// <summary>
        /// Android accurucy Changed method that is currently not in use.
        /// </summary>
        public void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus status)
        {
        }

        /// <summary>
        /// This is where Android passes events to us.
        /// Here we convert the readings and publish them as data items.
        /// </summary>
        public void OnSensorChanged(SensorEvent e)
        {
            // Exceptions from conversion or publishing are reported and swallowed, so none escape
            // back into the Android callback.
            try
            {
                switch (e.Sensor.Type)
                {
                    case global::Android.Hardware.SensorType.Accelerometer:

                        Vector3 acceleration = ReadVector(e);
                        if (acceleration != null)
                        {
                            // The reading is negated before both publishing steps, so the raw and
                            // filtered items share the flipped sign.
                            acceleration.Negate();

                            PublishAcceleration(acceleration);

                            // ApplyLowPass returns the reading minus its running average, and that
                            // result is published as linear acceleration.
                            PublishFilteredAcceleration(ApplyLowPass(acceleration.X, acceleration.Y, acceleration.Z));
                        }
                        break;

                    case global::Android.Hardware.SensorType.Gyroscope:

                        Vector3 rotationRate = ReadVector(e);
                        // The multiplier is 180 divided by pi, which turns radians per second into
                        // degrees per second; 0.5 rad/s becomes about 28.65 deg/s.
                        if (rotationRate != null)
                        {
                            // convert units
                            rotationRate.X *= 57.29577951308232;
                            rotationRate.Y *= 57.29577951308232;
                            rotationRate.Z *= 57.29577951308232;

                            PublishGyroscope(rotationRate);
                        }
                        break;

                    case global::Android.Hardware.SensorType.RotationVector:
                        // The current screen rotation from display is passed in so the angles
                        // follow how the device is held; EnableSensors sets display.
                        Vector3 attitude = ReadOrientation(e, display.Rotation);
                        if (attitude != null)
                        {
                            PublishRotation(attitude);
                        }
                        
                        break;

                    case global::Android.Hardware.SensorType.MagneticField:

                        Vector3 magnetic = ReadVector(e);
                        if (magnetic != null)
                        {
                            PublishMagnetic(magnetic);
                        }
                        break;

                    // Orientation events are accepted but produce nothing.
                    case global::Android.Hardware.SensorType.Orientation:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.Report(ex);
            }
        }

        /// <summary>
        /// Returns null when fewer than three values exist, and callers then skip publishing;
        /// values after the third are dropped. The values wrapper is disposed in every case where
        /// it supports disposal.
        /// </summary>
        static Vector3 ReadVector(SensorEvent e)
        {
            Vector3 rsv = null;
            var children = e.Values;
            try {
                if (children != null && children.Count >= 3)
                {
                    rsv = new Vector3(children[0], children[1], children[2]);
                }
            }
            finally
            {
                if (children is System.IDisposable) { ((System.IDisposable)children).Dispose(); }
            }
            
            return rsv;
        }

        /// <summary>
        /// Copies every value into a managed array and keeps all of them, unlike ReadVector. A null
        /// values collection gives null.
        /// </summary>
        static float[] ReadValues(SensorEvent e)
        {
            float[] rsv = null;

            var values = e.Values;
            try
            {
                if (values != null)
                {
                    rsv = new float[values.Count];

                    for (int i = 0; i < values.Count; i++)
                    {
                        rsv[i] = values[i];
                    }
                }
            }
            finally
            {
                if (values is System.IDisposable) { ((System.IDisposable)values).Dispose(); }
            }

            return rsv;
        }

        /// <summary>
        /// Turns a rotation vector event into angles in degrees. The values become a 4x4 rotation
        /// matrix, which is remapped to match the screen rotation. Android then extracts azimuth,
        /// pitch and roll in radians, and these are converted. Returns null when the event has no
        /// values.
        /// </summary>
        static Vector3 ReadOrientation(SensorEvent e, SurfaceOrientation rotation)
        {
            float[] values = ReadValues(e);
            if (values == null) { return null; }

            float[] rotationMatrix = new float[16];

            SensorManager.GetRotationMatrixFromVector(rotationMatrix, values);

            // Rotate matrix in the same direction 
            // as the screen to preserve absolute values in space
            // 
            float[] remapedRotationMatrix = new float[16];

            // Rotation0 and any unlisted value share the default remapping.
            switch (rotation)
            {
                case SurfaceOrientation.Rotation90:
                    SensorManager.RemapCoordinateSystem(rotationMatrix, Axis.Z, Axis.MinusX, remapedRotationMatrix);
                    break;

                case SurfaceOrientation.Rotation180:
                    SensorManager.RemapCoordinateSystem(rotationMatrix, Axis.MinusX, Axis.MinusZ, remapedRotationMatrix);
                    break;

                case SurfaceOrientation.Rotation270:
                    SensorManager.RemapCoordinateSystem(rotationMatrix, Axis.MinusZ, Axis.X, remapedRotationMatrix);
                    break;

                case SurfaceOrientation.Rotation0:
                default:
                    SensorManager.RemapCoordinateSystem(rotationMatrix, Axis.X, Axis.Z, remapedRotationMatrix);
                    break;
            }

            float[] orientationAngles = new float[3];    // orientation as Euler angles

            SensorManager.GetOrientation(remapedRotationMatrix, orientationAngles);

            // Attitude is passed in radians.

            // convert attitude into all clockwise rotation
            // and convert to degrees
            double x = -orientationAngles[2] * 180d / Math.PI;
            // Roll and pitch are negated while azimuth keeps its sign. Example: a roll of 0.5 rad
            // gives x of about -28.65 degrees.
            double y = -orientationAngles[1] * 180d / Math.PI;
            double z = (orientationAngles[0]) * 180d / Math.PI;

            // X holds roll, Y pitch and Z azimuth; PublishRotation later uses only X and Y.
            return new Vector3(x, y, z);
        }
    }
}
