using System;
using ConnectionTypes;
using App.Sampling;

namespace Physics
{
    public partial class FuelRateTracker
    {
        private readonly __n42628d1218bfd5b6c3630f97 obdContext;
        private double total;
        private double distance;
        private double speed;
        private EventHandler valueChanged;

        public event EventHandler ValueChanged
        {
            add { lock (eventLock) valueChanged += value; }
            remove { lock (eventLock) valueChanged -= value; }
        }

        /// <summary>Litres an hour, as last computed.</summary>
        internal double Rate
        {
            get { lock (rateLock) return fuelRate; }
        }

        /// <summary>Litres burnt since the tracking started.</summary>
        internal double Total
        {
            get { lock (rateLock) return total; }
        }

        /// <summary>Kilometres driven in the same time, at the vehicle speeds of the passes that held one.</summary>
        internal double Distance
        {
            get { lock (rateLock) return distance; }
        }

        /// <summary>The service 01 PIDs the selected calculation reads.</summary>
        internal int[] Pids
        {
            get { lock (rateLock) return activeCalc?.Pids ?? new int[0]; }
        }

        /// <summary>Selects the calculation; None stops the rate.</summary>
        internal void SelectCalculation(PidKind method)
        {
            lock (rateLock)
                activeCalc = calculators[method];
        }

        /// <summary>A new connection starts the tracking afresh; a lost one stops it.</summary>
        private void OnConnectionChanged(object sender, ConnectionChangedEventArgs e)
        {
            lock (sampleLock)
            {
                isRunning = e.IsConnected();
                firstSampleTime = null;
                lastSampleTime = null;
                lock (rateLock)
                {
                    fuelRate = 0;
                    total = 0;
                    distance = 0;
                    speed = 0;
                }
            }
            resetOccurred?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each recorded pass gives the rate; the fuel burnt since the pass before is added to the
        /// total at the rate then, and the distance driven at the speed then.
        /// </summary>
        private void OnPassRecorded(object sender, StatusEventArgs e)
        {
            double rate, burnt;
            lock (sampleLock)
            {
                double? computed = isRunning ? activeCalc?.Compute(e.Values) : null;
                if (computed == null)
                    return;
                lock (rateLock)
                {
                    if (lastSampleTime.HasValue)
                    {
                        total += fuelRate * (e.Time - lastSampleTime.Value).TotalHours;
                        distance += speed * (e.Time - lastSampleTime.Value).TotalHours;
                    }
                    speed = e.Values.TryGetValue(0x0D, out double kmh) ? kmh : 0;
                    fuelRate = computed.Value * multiplier;
                    rate = fuelRate;
                    burnt = total;
                }
                firstSampleTime ??= e.Time;
                lastSampleTime = e.Time;
            }
            rateChanged?.Invoke(this, new ValueArgs(rate));
            totalChanged?.Invoke(this, new ValueArgs(burnt));
            valueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
