/*
 * ListenerState is a plain holder pairing a ListenerSource, fixed in the constructor, with a
 * settable list of actions, a callback, and active and paused flags; it has no behavior of its
 * own.
 */
namespace Dialogs
{
    class ListenerState
    {
        internal ListenerState(ListenerSource condition)
        {
            source = condition;
        }
        
        private readonly ListenerSource source;
        internal ListenerSource Source
        {
            get { return source; }
        }

        private global::System.Collections.Generic.IEnumerable<global::System.Action> actions;
        internal global::System.Collections.Generic.IEnumerable<global::System.Action> Actions {
            get { return actions; }
            set { actions = value; }
        }

        private global::System.Action callback;
        internal global::System.Action Callback {
            get { return callback; }
            set { callback = value; }
        }

        /// <summary>
        /// IsActive and IsPaused are independent flags, and nothing here keeps them consistent with
        /// each other.
        /// </summary>
        private bool isActive;
        internal bool IsActive {
            get { return isActive; }
            set { isActive = value; }
        }

        private bool isPaused;
        internal bool IsPaused {
            get { return isPaused; }
            set { isPaused = value; }
        }
    }
}
