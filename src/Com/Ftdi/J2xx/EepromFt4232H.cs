/*
 * Wraps a Java object through JNI and exposes its fields to C# as properties. Each property reads
 * or writes one Java field on every access and keeps no managed copy. The fields come in four
 * prefix groups, AH_, AL_, BH_ and BL_, and each group repeats the same seven names, plus one int
 * field, TPRDRV. All access, the class handle and construction go through the static _members
 * table, keyed by the JNI class name. The nested DRIVE_STRENGTH type is wrapped the same way but
 * exposes no fields here.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Java.Util;

namespace Com.Ftdi.J2xx
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']"
    [Register("com/ftdi/j2xx/FT_EEPROM_4232H", DoNotGenerateAcw = true)]
    public class FT_EEPROM_4232H : global::Com.Ftdi.J2xx.FT_EEPROM
    {
        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AH_DriveCurrent']"
        [Register("AH_DriveCurrent")]
        public sbyte AHDriveCurrent
        {
            // The C# name drops the underscore, but the string must keep the Java name
            // AH_DriveCurrent plus the byte signature '.B'.
            get
            {
                return _members.InstanceFields.GetSByteValue("AH_DriveCurrent.B", this);
            }
            set
            {
                // Java byte range applies: a value above 127 needs an unchecked cast, so 130 is
                // stored as -126.
                _members.InstanceFields.SetValue("AH_DriveCurrent.B", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AH_LoadD2XX']"
        [Register("AH_LoadD2XX")]
        public bool AHLoadD2XX
        {
            get
            {
                // '.Z' marks a Java boolean field. Each read is its own JNI call.
                return _members.InstanceFields.GetBooleanValue("AH_LoadD2XX.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("AH_LoadD2XX.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AH_LoadRI_RS485']"
        [Register("AH_LoadRI_RS485")]
        public bool AHLoadRIRS485
        {
            get
            {
                // The C# name flattens AH_LoadRI_RS485, but the lookup string must keep the Java
                // spelling with both underscores.
                return _members.InstanceFields.GetBooleanValue("AH_LoadRI_RS485.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("AH_LoadRI_RS485.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AH_LoadVCP']"
        [Register("AH_LoadVCP")]
        public bool AHLoadVCP
        {
            get
            {
                // Same boolean access as the other AH_ fields, against its own Java field.
                return _members.InstanceFields.GetBooleanValue("AH_LoadVCP.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("AH_LoadVCP.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AH_RI_TXDEN']"
        [Register("AH_RI_TXDEN")]
        public bool AhRiTxden
        {
            get
            {
                // The C# casing differs from the Java name AH_RI_TXDEN, and only the string is
                // used for the lookup.
                return _members.InstanceFields.GetBooleanValue("AH_RI_TXDEN.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("AH_RI_TXDEN.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AH_SchmittInput']"
        [Register("AH_SchmittInput")]
        public bool AHSchmittInput
        {
            get
            {
                // Writes through the setter below reach the Java object immediately; this wrapper
                // has no save step.
                return _members.InstanceFields.GetBooleanValue("AH_SchmittInput.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("AH_SchmittInput.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AH_SlowSlew']"
        [Register("AH_SlowSlew")]
        public bool AHSlowSlew
        {
            get
            {
                // The last AH_ field. The AL_ properties that follow repeat the same seven names
                // with a different prefix.
                return _members.InstanceFields.GetBooleanValue("AH_SlowSlew.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("AH_SlowSlew.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AL_DriveCurrent']"
        [Register("AL_DriveCurrent")]
        public sbyte ALDriveCurrent
        {
            get
            {
                // Same signed byte handling as AH_DriveCurrent, against the AL_ field.
                return _members.InstanceFields.GetSByteValue("AL_DriveCurrent.B", this);
            }
            set
            {
                // Passing a value above 127 needs an unchecked cast, which keeps the bit pattern:
                // 255 becomes -1.
                _members.InstanceFields.SetValue("AL_DriveCurrent.B", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AL_LoadD2XX']"
        [Register("AL_LoadD2XX")]
        public bool ALLoadD2XX
        {
            get
            {
                // The prefix in the string picks the field. Copying an AH_ property into this
                // group without editing the string would read the wrong field.
                return _members.InstanceFields.GetBooleanValue("AL_LoadD2XX.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("AL_LoadD2XX.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AL_LoadRI_RS485']"
        [Register("AL_LoadRI_RS485")]
        public bool ALLoadRIRS485
        {
            get
            {
                // Boolean access to AL_LoadRI_RS485. The property name and the Java name differ
                // only in underscores.
                return _members.InstanceFields.GetBooleanValue("AL_LoadRI_RS485.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("AL_LoadRI_RS485.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AL_LoadVCP']"
        [Register("AL_LoadVCP")]
        public bool ALLoadVCP
        {
            get
            {
                // Reads the Java field directly on each call. The value can change between two
                // reads if the Java side writes it.
                return _members.InstanceFields.GetBooleanValue("AL_LoadVCP.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("AL_LoadVCP.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AL_RI_TXDEN']"
        [Register("AL_RI_TXDEN")]
        public bool AlRiTxden
        {
            get
            {
                // The lookup uses the exact Java name AL_RI_TXDEN; the C# casing does not affect
                // it.
                return _members.InstanceFields.GetBooleanValue("AL_RI_TXDEN.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("AL_RI_TXDEN.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AL_SchmittInput']"
        [Register("AL_SchmittInput")]
        public bool ALSchmittInput
        {
            get
            {
                // Same boolean pattern as the other AL_ fields.
                return _members.InstanceFields.GetBooleanValue("AL_SchmittInput.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("AL_SchmittInput.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='AL_SlowSlew']"
        [Register("AL_SlowSlew")]
        public bool ALSlowSlew
        {
            get
            {
                // The last AL_ field; the BH_ group follows with the same layout.
                return _members.InstanceFields.GetBooleanValue("AL_SlowSlew.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("AL_SlowSlew.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BH_DriveCurrent']"
        [Register("BH_DriveCurrent")]
        public sbyte BHDriveCurrent
        {
            get
            {
                // Byte field for the BH_ group; the -128..127 range and unchecked casts apply as
                // for the other drive current properties.
                return _members.InstanceFields.GetSByteValue("BH_DriveCurrent.B", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BH_DriveCurrent.B", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BH_LoadD2XX']"
        [Register("BH_LoadD2XX")]
        public bool BHLoadD2XX
        {
            get
            {
                // A boolean field read from the Java object on each access.
                return _members.InstanceFields.GetBooleanValue("BH_LoadD2XX.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BH_LoadD2XX.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BH_LoadRI_RS485']"
        [Register("BH_LoadRI_RS485")]
        public bool BHLoadRIRS485
        {
            get
            {
                // Java name BH_LoadRI_RS485. The string must match it exactly, or the field lookup
                // fails.
                return _members.InstanceFields.GetBooleanValue("BH_LoadRI_RS485.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BH_LoadRI_RS485.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BH_LoadVCP']"
        [Register("BH_LoadVCP")]
        public bool BHLoadVCP
        {
            get
            {
                // Same access as AH_LoadVCP and AL_LoadVCP, against the BH_ field.
                return _members.InstanceFields.GetBooleanValue("BH_LoadVCP.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BH_LoadVCP.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BH_RI_TXDEN']"
        [Register("BH_RI_TXDEN")]
        public bool BhRiTxden
        {
            get
            {
                // The C# name uses mixed case; the lookup uses BH_RI_TXDEN as written.
                return _members.InstanceFields.GetBooleanValue("BH_RI_TXDEN.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BH_RI_TXDEN.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BH_SchmittInput']"
        [Register("BH_SchmittInput")]
        public bool BHSchmittInput
        {
            get
            {
                // Boolean read through the shared member table; no value is cached in this
                // wrapper.
                return _members.InstanceFields.GetBooleanValue("BH_SchmittInput.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BH_SchmittInput.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BH_SlowSlew']"
        [Register("BH_SlowSlew")]
        public bool BHSlowSlew
        {
            get
            {
                // The last BH_ field; the BL_ group below completes the four.
                return _members.InstanceFields.GetBooleanValue("BH_SlowSlew.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BH_SlowSlew.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BL_DriveCurrent']"
        [Register("BL_DriveCurrent")]
        public sbyte BLDriveCurrent
        {
            get
            {
                // Signed byte, as for the other three drive current fields. A stored 0x80 reads as
                // -128.
                return _members.InstanceFields.GetSByteValue("BL_DriveCurrent.B", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BL_DriveCurrent.B", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BL_LoadD2XX']"
        [Register("BL_LoadD2XX")]
        public bool BLLoadD2XX
        {
            get
            {
                // Boolean field of the BL_ group, read on each call.
                return _members.InstanceFields.GetBooleanValue("BL_LoadD2XX.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BL_LoadD2XX.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BL_LoadRI_RS485']"
        [Register("BL_LoadRI_RS485")]
        public bool BLLoadRIRS485
        {
            get
            {
                // The lookup string keeps both underscores of BL_LoadRI_RS485.
                return _members.InstanceFields.GetBooleanValue("BL_LoadRI_RS485.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BL_LoadRI_RS485.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BL_LoadVCP']"
        [Register("BL_LoadVCP")]
        public bool BLLoadVCP
        {
            get
            {
                // Same pattern as the other LoadVCP properties, against the BL_ field.
                return _members.InstanceFields.GetBooleanValue("BL_LoadVCP.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BL_LoadVCP.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BL_RI_TXDEN']"
        [Register("BL_RI_TXDEN")]
        public bool BlRiTxden
        {
            get
            {
                // Only the string BL_RI_TXDEN is used for the lookup; the property's casing is
                // free to differ.
                return _members.InstanceFields.GetBooleanValue("BL_RI_TXDEN.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BL_RI_TXDEN.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BL_SchmittInput']"
        [Register("BL_SchmittInput")]
        public bool BLSchmittInput
        {
            get
            {
                // Boolean read straight from the Java object.
                return _members.InstanceFields.GetBooleanValue("BL_SchmittInput.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BL_SchmittInput.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='BL_SlowSlew']"
        [Register("BL_SlowSlew")]
        public bool BLSlowSlew
        {
            get
            {
                // The last of the four prefix groups.
                return _members.InstanceFields.GetBooleanValue("BL_SlowSlew.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("BL_SlowSlew.Z", this, value);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/field[@name='TPRDRV']"
        [Register("TPRDRV")]
        public int Tprdrv
        {
            get
            {
                // '.I' is the JNI int signature: a signed 32-bit value from -2147483648 to
                // 2147483647, which maps directly to C# int.
                return _members.InstanceFields.GetInt32Value("TPRDRV.I", this);
            }
            set
            {
                // Unlike the byte fields, any C# int fits the Java int field without a cast.
                _members.InstanceFields.SetValue("TPRDRV.I", this, value);
            }
        }

        /// <summary>
        /// JNI class reference for this outer class, taken from its own _members and not from the
        /// base type's.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Points inherited code at this class's member table, so field lookups run against this
        /// Java class.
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
        /// Same handle as class_ref, exposed through the base class's override.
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
        /// Returns typeof(FT_EEPROM_4232H) as registered in _members below.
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
        /// Wraps an existing Java object and only forwards to the base. It is protected so derived
        /// types can use it.
        /// </summary>
        protected FT_EEPROM_4232H(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/constructor[@name='FT_EEPROM_4232H' and count(parameter)=0]"
        [Register(".ctor", "()V", "")]
        public unsafe FT_EEPROM_4232H() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns if a Java peer is already attached, so no second Java object is created.
            if (Handle != IntPtr.Zero)
                return;

            // Begins creating the Java object through the ()V constructor signature.
            Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // Takes over the local reference. This must come before the finishing call, which
            // reads this.Handle.
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Finishes creating the Java object for this wrapper.
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }
        /// <summary>
        /// Shared by every instance. It is declared before the nested type, but each type has its
        /// own table.
        /// </summary>
        static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/ftdi/j2xx/FT_EEPROM_4232H", typeof(FT_EEPROM_4232H));
        // Metadata.xml XPath class reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/class[@name='DRIVE_STRENGTH']"
        [Register("com/ftdi/j2xx/FT_EEPROM_4232H$DRIVE_STRENGTH", DoNotGenerateAcw = true)]
        public sealed class DRIVE_STRENGTH : global::Java.Lang.Object
        {
            /// <summary>
            /// The nested type's own class reference, distinct from the outer class's class_ref.
            /// </summary>
            internal new static IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns the nested type's member table, keyed by the '$' JNI name.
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
            /// Same handle as this type's class_ref.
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
            /// Returns typeof(DRIVE_STRENGTH), which is final here because the class is sealed.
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
            /// Internal, so only this assembly can wrap an existing Java object as this type.
            /// </summary>
            internal DRIVE_STRENGTH(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_4232H']/class[@name='DRIVE_STRENGTH']/constructor[@name='FT_EEPROM_4232H.DRIVE_STRENGTH' and count(parameter)=0]"
            [Register(".ctor", "()V", "")]
            public unsafe DRIVE_STRENGTH() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Returns if a handle is already set, keeping one Java object per wrapper.
                if (Handle != IntPtr.Zero)
                    return;

                // Starts creating the nested Java object through ()V.
                Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                // Takes ownership of the local reference before construction finishes.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Completes construction using the handle just set.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// The '$' in the JNI name joins the outer and nested class names, and must match the
            /// Java class exactly.
            /// </summary>
            static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/ftdi/j2xx/FT_EEPROM_4232H$DRIVE_STRENGTH", typeof(DRIVE_STRENGTH));
        }
    }
}
