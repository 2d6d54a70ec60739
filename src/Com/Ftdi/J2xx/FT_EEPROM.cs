using System;
using Android.Runtime;

namespace Com.Ftdi.J2xx
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM']"
    [Register("com/ftdi/j2xx/FT_EEPROM", DoNotGenerateAcw = true)]
    public class FT_EEPROM : global::Java.Lang.Object
    {
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Used by the runtime to wrap an existing Java object; transfer says who owns the JNI
        /// handle.
        /// </summary>
        protected FT_EEPROM(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The Java class name here must match the Register attribute, since every handle property
        /// above is resolved through these members.
        /// </summary>
        static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/ftdi/j2xx/FT_EEPROM", typeof(FT_EEPROM));
    }
}
