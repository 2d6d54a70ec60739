/*
 * Wraps a Java object through JNI so C# code can read and write its fields. Each property reads or
 * writes one field of the underlying Java instance on every access and keeps no managed copy, so a
 * change made on either side is seen at once. The static _members table is keyed by the JNI class
 * name and supplies the field accessors, the class handle and the constructor calls, and every
 * member goes through it. An instance comes from the parameterless constructor, which creates a
 * new Java object, or from the handle constructor, which wraps a Java object that already exists.
 * The nested CBUS type is wrapped the same way but has no fields here.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Java.Util;

namespace Com.Ftdi.J2xx
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']"
    [Register("com/ftdi/j2xx/FT_EEPROM_245R", DoNotGenerateAcw = true)]
    #pragma warning disable 618
    public class FT_EEPROM_245R : global::Com.Ftdi.J2xx.FT_EEPROM
    #pragma warning restore 618
    {
        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/class[@name='CBUS']"
        [Register("com/ftdi/j2xx/FT_EEPROM_245R$CBUS", DoNotGenerateAcw = true)]
        #pragma warning disable 618
        public sealed class CBUS : global::Java.Lang.Object
        #pragma warning restore 618
        {
            /// <summary>
            /// Returns the raw JNI class reference for the nested Java class, taken from its own
            /// _members. The static 'new' hides the base type's member of the same name, so this
            /// type reports its own class and not the base's.
            /// </summary>
            internal new static IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Gives inherited Java.Lang.Object code this type's member table, so lookups resolve
            /// against the nested Java class and not against a base class.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            /// <summary>
            /// ThresholdClass and ThresholdType report the Java class and the managed type this
            /// wrapper was built for. Both come from the same _members, so they stay paired.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns the managed type registered in _members, which is typeof(CBUS) as passed to
            /// XAPeerMembers below, not the result of GetType().
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// The runtime uses this to wrap a Java object that already exists. transfer says how
            /// the passed reference is owned. The constructor is internal, so only code in this
            /// assembly can call it.
            /// </summary>
            internal CBUS(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/class[@name='CBUS']/constructor[@name='FT_EEPROM_245R.CBUS' and count(parameter)=0]"
            [Register(".ctor", "()V", "")]
            public unsafe CBUS() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A non-zero Handle means a Java peer is already attached, so the constructor
                // returns rather than create a second Java object.
                if (Handle != IntPtr.Zero)
                    return;

                // Starts creating the Java object through the no-argument constructor signature
                // ()V. GetType() lets the runtime tell this type apart from a derived one.
                Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                // Attaches the new Java object to this wrapper. TransferLocalRef passes the JNI
                // local reference to the wrapper, so nothing here releases it.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Completes construction. It must run after SetHandle, because it receives this,
                // whose handle must already point at the new object.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            /// <summary>
            /// Member table for the nested Java class. The '$' joins the outer and nested class
            /// names in JNI form, and the string must match the Java class exactly or every lookup
            /// through it fails.
            /// </summary>
            static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/ftdi/j2xx/FT_EEPROM_245R$CBUS", typeof(CBUS));
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='CBus0']"
        [Register("CBus0")]
        public sbyte CBus0
        {
            get
            {
                // '.B' is the JNI byte signature. Java bytes are signed, so a stored 0xF0 comes
                // back as -16.
                return _members.InstanceFields.GetSByteValue("CBus0.B", this);
            }
            set
            {
                // Writes straight into the Java field. To store 200, pass unchecked((sbyte)200),
                // which is -56 and has the same bit pattern.
                _members.InstanceFields.SetValue("CBus0.B", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='CBus1']"
        [Register("CBus1")]
        public sbyte CBus1
        {
            get
            {
                // Works like CBus0 against a separate field. The text before '.B' must match the
                // Java field name and the suffix its type, or the field lookup fails.
                return _members.InstanceFields.GetSByteValue("CBus1.B", this);
            }
            set
            {
                _members.InstanceFields.SetValue("CBus1.B", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='CBus2']"
        [Register("CBus2")]
        public sbyte CBus2
        {
            get
            {
                // Every read is a fresh JNI call, so reading in a loop costs one round trip per
                // access. Copy the value to a local if it is used repeatedly.
                return _members.InstanceFields.GetSByteValue("CBus2.B", this);
            }
            set
            {
                _members.InstanceFields.SetValue("CBus2.B", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='CBus3']"
        [Register("CBus3")]
        public sbyte CBus3
        {
            get
            {
                // Same byte access as the other CBus properties; the -128..127 range and unchecked
                // casts apply here too.
                return _members.InstanceFields.GetSByteValue("CBus3.B", this);
            }
            set
            {
                _members.InstanceFields.SetValue("CBus3.B", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='CBus4']"
        [Register("CBus4")]
        public sbyte CBus4
        {
            get
            {
                return _members.InstanceFields.GetSByteValue("CBus4.B", this);
            }
            set
            {
                // Writes the Java field at once; no save step is needed in this wrapper before the
                // value is visible on the Java side.
                _members.InstanceFields.SetValue("CBus4.B", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='ExternalOscillator']"
        [Register("ExternalOscillator")]
        public bool ExternalOscillator
        {
            get
            {
                // '.Z' is the JNI boolean signature. The Java field's value comes back as a C#
                // bool.
                return _members.InstanceFields.GetBooleanValue("ExternalOscillator.Z", this);
            }
            set
            {
                // Assignment takes effect on the Java object immediately; this wrapper has no
                // pending state to flush.
                _members.InstanceFields.SetValue("ExternalOscillator.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='HighIO']"
        [Register("HighIO")]
        public bool HighIO
        {
            get
            {
                return _members.InstanceFields.GetBooleanValue("HighIO.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("HighIO.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='InvertCTS']"
        [Register("InvertCTS")]
        public bool InvertCTS
        {
            get
            {
                // The string keeps the Java field's exact name and casing, so renaming the C#
                // property is safe but changing the string is not.
                return _members.InstanceFields.GetBooleanValue("InvertCTS.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("InvertCTS.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='InvertDCD']"
        [Register("InvertDCD")]
        public bool InvertDCD
        {
            get
            {
                return _members.InstanceFields.GetBooleanValue("InvertDCD.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("InvertDCD.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='InvertDSR']"
        [Register("InvertDSR")]
        public bool InvertDSR
        {
            get
            {
                // Same boolean field access as the properties above, against its own Java field.
                return _members.InstanceFields.GetBooleanValue("InvertDSR.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("InvertDSR.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='InvertDTR']"
        [Register("InvertDTR")]
        public bool InvertDTR
        {
            get
            {
                return _members.InstanceFields.GetBooleanValue("InvertDTR.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("InvertDTR.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='InvertRI']"
        [Register("InvertRI")]
        public bool InvertRI
        {
            get
            {
                // Each of these boolean properties is independent; setting one does not touch
                // another in this wrapper.
                return _members.InstanceFields.GetBooleanValue("InvertRI.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("InvertRI.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='InvertRTS']"
        [Register("InvertRTS")]
        public bool InvertRTS
        {
            get
            {
                return _members.InstanceFields.GetBooleanValue("InvertRTS.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("InvertRTS.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='InvertRXD']"
        [Register("InvertRXD")]
        public bool InvertRXD
        {
            get
            {
                // Reads go to the Java object on every call, so a value changed on the Java side
                // shows up here without a refresh.
                return _members.InstanceFields.GetBooleanValue("InvertRXD.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("InvertRXD.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='InvertTXD']"
        [Register("InvertTXD")]
        public bool InvertTXD
        {
            get
            {
                return _members.InstanceFields.GetBooleanValue("InvertTXD.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("InvertTXD.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/field[@name='LoadVCP']"
        [Register("LoadVCP")]
        public bool LoadVCP
        {
            get
            {
                // The last field-backed property of this class, using the same boolean signature
                // pattern.
                return _members.InstanceFields.GetBooleanValue("LoadVCP.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("LoadVCP.Z", this, value);
            }
        }

        /// <summary>
        /// Outer class's JNI class reference, kept apart from CBUS's because each type reads its
        /// own _members.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Points inherited accessors at this class's member table, so field lookups run against
        /// this Java class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// Same class handle as class_ref, exposed through the override the base class expects.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returns typeof(FT_EEPROM_245R) as registered in _members.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Protected so derived types can wrap an existing Java object. It only forwards to the
        /// base and creates nothing.
        /// </summary>
        protected FT_EEPROM_245R(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_245R']/constructor[@name='FT_EEPROM_245R' and count(parameter)=0]"
        [Register(".ctor", "()V", "")]
        public unsafe FT_EEPROM_245R() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns if a Java peer is already attached, so each wrapper keeps one Java object.
            if (Handle != IntPtr.Zero)
                return;

            // Begins creating the Java object via ()V, telling the runtime the managed type being
            // built.
            Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // Takes over the new local reference. This must happen before FinishCreateInstance
            // reads Handle.
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Finishes creating the Java object for this wrapper, using the handle set just above.
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }
        /// <summary>
        /// Shared by every instance of this class. It is initialized before any accessor or
        /// constructor reads it.
        /// </summary>
        static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/ftdi/j2xx/FT_EEPROM_245R", typeof(FT_EEPROM_245R));
    }
}
