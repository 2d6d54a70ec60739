using System;
using ConnectionTypes;

namespace Reports
{
    /// <summary>What the last status scan read, item by item.</summary>
    internal class StatusSnapshot
    {
        /// <summary>
        /// Written through SetDescriptor only; this class has no getter for it.
        /// </summary>
        private object descriptor;
        private MonitorStatus primary;
        private SupportResult secondary;
        private FreezeFrameCollection tertiary;
        private ListResult filter;
        private CountResult type;
        private VehicleReport detail;
        private PidResultList pids;
        /// <summary>
        /// Set through SetTimestamp only; nothing in this class reads it back.
        /// </summary>
        private DateTime timestamp;
        /// <summary>
        /// Starts false and changes only through SetComplete.
        /// </summary>
        private bool complete;

        internal void SetDescriptor(object value) => descriptor = value;
        internal MonitorStatus GetPrimary() => primary;
        internal void SetPrimary(MonitorStatus value) => primary = value;
        internal SupportResult GetSecondary() => secondary;
        internal void SetSecondary(SupportResult value) => secondary = value;
        internal FreezeFrameCollection GetTertiary() => tertiary;
        internal void SetTertiary(FreezeFrameCollection value) => tertiary = value;
        internal ListResult GetFilter() => filter;
        internal void SetFilter(ListResult value) => filter = value;
        internal CountResult GetTypeState() => type;
        internal void SetTypeState(CountResult value) => type = value;
        internal VehicleReport GetDetail() => detail;
        internal void SetDetail(VehicleReport value) => detail = value;
        internal PidResultList GetPids() => pids;
        internal void SetPids(PidResultList value) => pids = value;
        internal void SetTimestamp(DateTime value) => timestamp = value;
        internal bool IsComplete() => complete;
        internal void SetComplete(bool value) => complete = value;

        // The screens read the scan's items under these names.
        internal MonitorStatus GetData() => primary;
        /// <summary>
        /// GetData, GetReport and GetFreezeFrames return the same fields as GetPrimary, GetDetail
        /// and GetTertiary, so a setter call changes both names at once.
        /// </summary>
        internal VehicleReport GetReport() => detail;
        internal FreezeFrameCollection GetFreezeFrames() => tertiary;
    }
}
