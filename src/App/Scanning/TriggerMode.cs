/*
 * Declares the trigger, scan and execution mode enums; only the execution modes carry resource
 * keys for their descriptions.
 */
using System;
using WelmeBex.Resources.General;

namespace App.Scanning
{
    public enum TriggerMode
    {
        /// <summary>
        /// Auto has the value zero, so an unset TriggerMode field reads as Auto.
        /// </summary>
        Auto,
        Manual
    }

    public enum ScanMode
    {
        None,
        Single,
        Continuous
    }

    public enum ExecutionMode
    {
        [GeneralResourcefulDescription(StringsKeys.AsyncText)]
        Asynchronous,
        [GeneralResourcefulDescription(StringsKeys.SynchToPidFrameText)]
        SynchronousToPidFrame
    }
}
