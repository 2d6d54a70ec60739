/*
 * Exposes the Java class com/ftdi/j2xx/FT_EEPROM_X_Series to managed code as a wrapper whose
 * properties read and write that Java object's instance fields through JNI. Every accessor and
 * constructor goes through the shared static _members, which binds the Java class name to this
 * managed type. The wrapper keeps no copy of any field, so each get or set is a live field access
 * on the Java object behind Handle. A wrapper gets its Java object either from the parameterless
 * constructor, which creates one, or from the protected constructor, which adopts an existing
 * reference; the two nested classes follow the same pattern but offer only construction.
 */
using Android.Runtime;

using System;

using Java.Interop;
using Java.Lang;

namespace Com.Ftdi.J2xx {
	/// <summary>
	/// DoNotGenerateAcw tells the Android build not to emit a Java callable wrapper, so this type
	/// only wraps the existing Java class named in the attribute and adds nothing on the Java side.
	/// </summary>
	[global::Android.Runtime.Register ("com/ftdi/j2xx/FT_EEPROM_X_Series", DoNotGenerateAcw=true)]
	public class FT_EEPROM_X_Series : global::Com.Ftdi.J2xx.FT_EEPROM {

		/// <summary>
		/// Hides the base class_ref with the JNI class handle of FT_EEPROM_X_Series itself, taken
		/// from _members, so code referring to this type gets this class rather than the FT_EEPROM
		/// base class.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the same static _members used by every accessor, so field and method lookups
		/// made through the base class resolve against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType both come from _members, so the Java class handle and
		/// the managed type reported here always describe the same pairing.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an already existing Java reference instead of creating a new object; transfer says
		/// whether the wrapper takes over that reference or leaves it with the caller.
		/// </summary>
		protected FT_EEPROM_X_Series (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static and readonly, so the Java class lookup is shared by all instances and done once
		/// for the type. Each field name used below is resolved against this class, and a name
		/// missing from it fails only when that property is first used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ftdi/j2xx/FT_EEPROM_X_Series", typeof (FT_EEPROM_X_Series));

		[global::Android.Runtime.Register ("AC_DriveCurrent")]
		public sbyte ACDriveCurrent {
			get {
				return _members.InstanceFields.GetSByteValue ("AC_DriveCurrent.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("AC_DriveCurrent.B", this, value);
			}
		}

		/// <summary>
		/// Boolean fields use the Z code and map directly to C# bool; a set is written straight
		/// into the Java object and is visible to Java code at once.
		/// </summary>
		[global::Android.Runtime.Register ("AC_SchmittInput")]
		public bool ACSchmittInput {
			get {
				return _members.InstanceFields.GetBooleanValue ("AC_SchmittInput.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("AC_SchmittInput.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("AC_SlowSlew")]
		public bool ACSlowSlew {
			get {
				return _members.InstanceFields.GetBooleanValue ("AC_SlowSlew.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("AC_SlowSlew.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("AD_DriveCurrent")]
		public sbyte ADDriveCurrent {
			get {
				return _members.InstanceFields.GetSByteValue ("AD_DriveCurrent.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("AD_DriveCurrent.B", this, value);
			}
		}

		[global::Android.Runtime.Register ("AD_SchmittInput")]
		public bool ADSchmittInput {
			get {
				return _members.InstanceFields.GetBooleanValue ("AD_SchmittInput.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("AD_SchmittInput.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("AD_SlowSlew")]
		public bool ADSlowSlew {
			get {
				return _members.InstanceFields.GetBooleanValue ("AD_SlowSlew.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("AD_SlowSlew.Z", this, value);
			}
		}

		/// <summary>
		/// Mapped as short because the field's JNI code is S, a signed 16-bit value, so 0xFFFF
		/// reads as -1.
		/// </summary>
		[global::Android.Runtime.Register ("A_DeviceTypeValue")]
		public short ADeviceTypeValue {
			get {
				return _members.InstanceFields.GetInt16Value ("A_DeviceTypeValue.S", this);
			}
			set {
				_members.InstanceFields.SetValue ("A_DeviceTypeValue.S", this, value);
			}
		}

		[global::Android.Runtime.Register ("A_LoadD2XX")]
		public bool ALoadD2XX {
			get {
				return _members.InstanceFields.GetBooleanValue ("A_LoadD2XX.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("A_LoadD2XX.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("A_LoadVCP")]
		public bool ALoadVCP {
			get {
				return _members.InstanceFields.GetBooleanValue ("A_LoadVCP.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("A_LoadVCP.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("BCDDisableSleep")]
		public bool BCDDisableSleep {
			get {
				return _members.InstanceFields.GetBooleanValue ("BCDDisableSleep.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("BCDDisableSleep.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("BCDEnable")]
		public bool BCDEnable {
			get {
				return _members.InstanceFields.GetBooleanValue ("BCDEnable.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("BCDEnable.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("BCDForceCBusPWREN")]
		public bool BCDForceCBusPWREN {
			get {
				return _members.InstanceFields.GetBooleanValue ("BCDForceCBusPWREN.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("BCDForceCBusPWREN.Z", this, value);
			}
		}

		/// <summary>
		/// CBus0 to CBus6 are seven separate byte fields, each read and written on its own; nothing
		/// here checks that a value lies in any range.
		/// </summary>
		[global::Android.Runtime.Register ("CBus0")]
		public sbyte CBus0 {
			get {
				return _members.InstanceFields.GetSByteValue ("CBus0.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("CBus0.B", this, value);
			}
		}

		[global::Android.Runtime.Register ("CBus1")]
		public sbyte CBus1 {
			get {
				return _members.InstanceFields.GetSByteValue ("CBus1.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("CBus1.B", this, value);
			}
		}

		[global::Android.Runtime.Register ("CBus2")]
		public sbyte CBus2 {
			get {
				return _members.InstanceFields.GetSByteValue ("CBus2.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("CBus2.B", this, value);
			}
		}

		[global::Android.Runtime.Register ("CBus3")]
		public sbyte CBus3 {
			get {
				return _members.InstanceFields.GetSByteValue ("CBus3.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("CBus3.B", this, value);
			}
		}

		[global::Android.Runtime.Register ("CBus4")]
		public sbyte CBus4 {
			get {
				return _members.InstanceFields.GetSByteValue ("CBus4.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("CBus4.B", this, value);
			}
		}

		[global::Android.Runtime.Register ("CBus5")]
		public sbyte CBus5 {
			get {
				return _members.InstanceFields.GetSByteValue ("CBus5.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("CBus5.B", this, value);
			}
		}

		[global::Android.Runtime.Register ("CBus6")]
		public sbyte CBus6 {
			get {
				return _members.InstanceFields.GetSByteValue ("CBus6.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("CBus6.B", this, value);
			}
		}

		[global::Android.Runtime.Register ("FT1248ClockPolarity")]
		public bool FT1248ClockPolarity {
			get {
				return _members.InstanceFields.GetBooleanValue ("FT1248ClockPolarity.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("FT1248ClockPolarity.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("FT1248FlowControl")]
		public bool FT1248FlowControl {
			get {
				return _members.InstanceFields.GetBooleanValue ("FT1248FlowControl.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("FT1248FlowControl.Z", this, value);
			}
		}

		/// <summary>
		/// The managed name differs in case from the Java field, but the lookup uses the exact Java
		/// name FT1248LSB with the Z code.
		/// </summary>
		[global::Android.Runtime.Register ("FT1248LSB")]
		public bool Ft1248lsb {
			get {
				return _members.InstanceFields.GetBooleanValue ("FT1248LSB.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("FT1248LSB.Z", this, value);
			}
		}

		/// <summary>
		/// Java int and C# int are both signed 32-bit, so values pass through unchanged in both
		/// directions.
		/// </summary>
		[global::Android.Runtime.Register ("I2CDeviceID")]
		public int I2CDeviceID {
			get {
				return _members.InstanceFields.GetInt32Value ("I2CDeviceID.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("I2CDeviceID.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("I2CDisableSchmitt")]
		public bool I2CDisableSchmitt {
			get {
				return _members.InstanceFields.GetBooleanValue ("I2CDisableSchmitt.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("I2CDisableSchmitt.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("I2CSlaveAddress")]
		public int I2CSlaveAddress {
			get {
				return _members.InstanceFields.GetInt32Value ("I2CSlaveAddress.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("I2CSlaveAddress.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("InvertCTS")]
		public bool InvertCTS {
			get {
				return _members.InstanceFields.GetBooleanValue ("InvertCTS.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("InvertCTS.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("InvertDCD")]
		public bool InvertDCD {
			get {
				return _members.InstanceFields.GetBooleanValue ("InvertDCD.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("InvertDCD.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("InvertDSR")]
		public bool InvertDSR {
			get {
				return _members.InstanceFields.GetBooleanValue ("InvertDSR.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("InvertDSR.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("InvertDTR")]
		public bool InvertDTR {
			get {
				return _members.InstanceFields.GetBooleanValue ("InvertDTR.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("InvertDTR.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("InvertRI")]
		public bool InvertRI {
			get {
				return _members.InstanceFields.GetBooleanValue ("InvertRI.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("InvertRI.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("InvertRTS")]
		public bool InvertRTS {
			get {
				return _members.InstanceFields.GetBooleanValue ("InvertRTS.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("InvertRTS.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("InvertRXD")]
		public bool InvertRXD {
			get {
				return _members.InstanceFields.GetBooleanValue ("InvertRXD.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("InvertRXD.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("InvertTXD")]
		public bool InvertTXD {
			get {
				return _members.InstanceFields.GetBooleanValue ("InvertTXD.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("InvertTXD.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("PowerSaveEnable")]
		public bool PowerSaveEnable {
			get {
				return _members.InstanceFields.GetBooleanValue ("PowerSaveEnable.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("PowerSaveEnable.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("RS485EchoSuppress")]
		public bool RS485EchoSuppress {
			get {
				return _members.InstanceFields.GetBooleanValue ("RS485EchoSuppress.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("RS485EchoSuppress.Z", this, value);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_X_Series']/constructor[@name='FT_EEPROM_X_Series' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe FT_EEPROM_X_Series () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound to this wrapper by this
			// point, so the constructor returns rather than creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference __result;
				// "()V" is the JNI signature of the no-argument constructor. Passing GetType()
				// lets the created instance match the runtime type when this class is subclassed.
				__result = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The wrapper takes over the local reference returned by StartCreateInstance. This
				// must happen before FinishCreateInstance, which is called on this and needs the
				// handle already in place.
				SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the construction that StartCreateInstance began, using the same "()V"
				// signature.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// The $ in the JNI name marks a nested Java class. This wrapper adds no fields or methods
		/// of its own, only construction and the JNI plumbing.
		/// </summary>
		[global::Android.Runtime.Register ("com/ftdi/j2xx/FT_EEPROM_X_Series$CBUS", DoNotGenerateAcw=true)]
		public sealed class CBUS : global::Java.Lang.Object {

			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Internal, so only code in this assembly can wrap an existing Java reference of this
			/// class; other code must use the public parameterless constructor.
			/// </summary>
			internal CBUS (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/ftdi/j2xx/FT_EEPROM_X_Series$CBUS", typeof (FT_EEPROM_X_Series.CBUS));

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_X_Series.CBUS']/constructor[@name='FT_EEPROM_X_Series.CBUS' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe CBUS () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as the outer constructor: if a handle was already bound, no new Java
				// object is created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniObjectReference __result;
					__result = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

		}

		/// <summary>
		/// Wraps a second nested Java class with the same structure as CBUS: no members beyond
		/// construction and the JNI plumbing.
		/// </summary>
		[global::Android.Runtime.Register ("com/ftdi/j2xx/FT_EEPROM_X_Series$DRIVE_STRENGTH", DoNotGenerateAcw=true)]
		public sealed class DRIVE_STRENGTH : global::Java.Lang.Object {

			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			internal DRIVE_STRENGTH (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/ftdi/j2xx/FT_EEPROM_X_Series$DRIVE_STRENGTH", typeof (FT_EEPROM_X_Series.DRIVE_STRENGTH));

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ftdi.j2xx']/class[@name='FT_EEPROM_X_Series.DRIVE_STRENGTH']/constructor[@name='FT_EEPROM_X_Series.DRIVE_STRENGTH' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe DRIVE_STRENGTH () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniObjectReference __result;
					__result = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

		}
	}
}
