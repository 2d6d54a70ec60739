/*
 * Tracks the fuel rate as a data source fed by a recorder. The constructor builds one calculator
 * per PID method and picks mass air flow as the starting one. It then hooks into the adapter's
 * connection changes and the recorder's recorded values, and registers itself with the recorder.
 * Three separate lock objects are kept, for samples, rate and events.
 */
using System;
using System.Collections.Generic;
using App.Sampling;
using Runtime;
using Workflow;
using ConnectionTypes;
using Reporting;

namespace Physics
{
    public partial class FuelRateTracker : DataSourceBase
    {
        private DateTime? firstSampleTime;
        private DateTime? lastSampleTime;
        private readonly object sampleLock = new object();
        private readonly object rateLock = new object();
        private readonly object eventLock = new object();
        private bool isRunning;
        private double fuelRate;
        private CalcBase activeCalc;
        private readonly Dictionary<PidKind, CalcBase> calculators = new Dictionary<PidKind, CalcBase>();
        private readonly Recorder recorder;
        private ProbeSource probe;
        private double multiplier = 1;
        private readonly Stopwatch2 stopwatch = new Stopwatch2();
        private EventHandler<ValueArgs> rateChanged;
        private EventHandler<ValueArgs> totalChanged;
        private EventHandler<ErrorEventArgs> errorOccurred;
        private EventHandler resetOccurred;

        internal FuelRateTracker(Recorder recorder, __n42628d1218bfd5b6c3630f97 adapter)
        {
            this.recorder = recorder;
            this.obdContext = adapter;
            // PidKind.None maps to null, so looking up that method gives no calculator.
            this.calculators.Add(PidKind.None, null);
            this.calculators.Add(PidKind.MassAirFlow, new MassAirFlowCalc());
            this.calculators.Add(PidKind.IntakeManifoldPressure, new ManifoldPressureCalc());
            this.calculators.Add(PidKind.DirectFuelRate, new DirectFuelRateCalc());
            // Selection runs only after the dictionary is filled, so the lookup for MassAirFlow
            // finds its calculator.
            this.SelectCalculation(PidKind.MassAirFlow);
            this.obdContext.GetConnection().AddConnectionChangedHandler(new EventHandler<ConnectionChangedEventArgs>(this.OnConnectionChanged));
            this.recorder.ValuesRecorded += new EventHandler<StatusEventArgs>(this.OnPassRecorded);
            // Registration with the recorder comes last, once the calculators and both handlers
            // are in place.
            this.recorder.AddSource(this);
        }
    }
}
