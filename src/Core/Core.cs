/*
 * Defines the exceptions raised when talking to a device, the packet decoder classes that turn
 * received bytes into sensor values, and a few reading and configuration holders. Most exceptions
 * derive from BaseDeviceException and add context such as a device address, a connection error
 * code, a transport phase with a switch state, or a record status. BluetoothDeviceException
 * derives from Exception directly, so it sits outside that tree. The packet classes form a
 * constructor chain that ends in PacketBase, which stores a primary and a secondary size; each
 * intermediate base either repeats one size for both, fixes the secondary size, or adds abstract
 * parameter sources for subclasses to supply. The last types build reading parameters from a
 * metric, enumerate a collection of readings, and create one default packet parameter whose key
 * comes from a lazily initialised nested class.
 */
using Android.Bluetooth;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Core {
    /// <summary>
    /// Common base for device failures, so one catch of this type handles every exception below it
    /// in this tree. BluetoothDeviceException is not part of it and needs its own catch.
    /// </summary>
    public class BaseDeviceException : Exception {
        public BaseDeviceException() : base() { }
        public BaseDeviceException(string message) : base(message) { }
        /// <summary>
        /// The inner exception becomes InnerException, so the original cause stays reachable after
        /// wrapping.
        /// </summary>
        public BaseDeviceException(string message, Exception inner) : base(message, inner) { }
    }
}
namespace Core {
    /// <summary>
    /// Raised when a device sends nothing back; it records the state of the record being read when
    /// that record carries one.
    /// </summary>
    public class NoDataReceivedException : BaseDeviceException {
        /// <summary>
        /// Holds the State of the record passed in when it is an OwnedStatusRecord, and 0 for any
        /// other record and for null.
        /// </summary>
        private readonly Adapters.RecordState status;
        /// <summary>
        /// Chains to the internal constructor with a null record, so the message still comes from
        /// the resource and status ends up 0 through the else branch.
        /// </summary>
        public NoDataReceivedException() : this(null) { }
        /// <summary>
        /// The message is fixed from the resource; the record only affects the stored status, never
        /// the message text.
        /// </summary>
        internal NoDataReceivedException(Adapters.TimedRecord record) : base(WelmeBex.Resources.General.Strings.NoDataReceivedText) {
            Adapters.OwnedStatusRecord owned;
            // The as cast yields null rather than throwing when the record is another TimedRecord
            // type or is null, so both of those cases fall into the else branch and no null check
            // is needed.
            if ((owned = record as Adapters.OwnedStatusRecord) != null) {
                status = owned.State;
            }
            else {
                // The literal 0 converts implicitly to any enum type in C#, so this is the enum's
                // zero value and also the default a field of that type would have anyway.
                status = 0;
            }
        }
    }
}
namespace Core {
    /// <summary>
    /// Reports an error state reported by the device itself; both constructors end in the string
    /// overload.
    /// </summary>
    public class DeviceErrorException : BaseDeviceException {
        /// <summary>
        /// Without an argument the message comes from the resource, so callers that want the
        /// standard text should use this overload.
        /// </summary>
        public DeviceErrorException() : this(Resources.StringResources.DeviceErrorMessage) { }
        public DeviceErrorException(string message) : base(message) { }
    }
}
namespace Core {
    /// <summary>
    /// Derives from ConnectionErrorException, so handlers for connection errors also catch failures
    /// to start a connection. Both constructors end with the kind set to Unknown, so this type
    /// never carries another kind.
    /// </summary>
    public class ConnectionStartException : ConnectionErrorException {
        /// <summary>
        /// The default message comes from a resource method call rather than a property, and is
        /// passed on to the string overload.
        /// </summary>
        internal ConnectionStartException() : this(Resources2.StringResources.ConnectionStartFailed()) { }
        /// <summary>
        /// The kind is fixed here to Unknown; the nested enum is reachable by its short name
        /// because this class derives from the class that declares it.
        /// </summary>
        internal ConnectionStartException(string message) : base(message, ConnectionErrorKind.Unknown) { }
    }
}
namespace Core {
    /// <summary>
    /// Carries no extra state; it exists so protocol failures can be caught separately from other
    /// device errors.
    /// </summary>
    public class ProtocolErrorException : BaseDeviceException {
        /// <summary>
        /// With no argument the base chain ends at Exception's parameterless constructor, so
        /// Message is the framework's generic text rather than a resource string.
        /// </summary>
        public ProtocolErrorException() {
        }
        public ProtocolErrorException(string message) : base(message) {
        }
    }
}
namespace Core {
    public class ResponseTimeoutException : BaseDeviceException {
        /// <summary>
        /// The default message comes from a resource method, unlike ProtocolErrorException whose
        /// parameterless form keeps the framework default.
        /// </summary>
        public ResponseTimeoutException() : base(Resources2.StringResources.ResponseTimeout()) {
        }
        /// <summary>
        /// Lets callers supply their own text in place of the resource message.
        /// </summary>
        public ResponseTimeoutException(string message) : base(message) {
        }
    }
}
namespace Core {
    public class AutoDetectionCanceledException : BaseDeviceException {
        /// <summary>
        /// Only one constructor exists, so the message is always the resource text and cannot be
        /// replaced by callers.
        /// </summary>
        public AutoDetectionCanceledException() : base(WelmeBex.Resources.General.Strings.AutoDetectionCanceledMessage) { }
    }
}
namespace Core {
    /// <summary>
    /// Thin wrapper whose whole message comes from the caller; the type alone tells handlers the
    /// failure came from a device message.
    /// </summary>
    public class DeviceMessageException : BaseDeviceException {
        public DeviceMessageException(string message) : base(message) { }
    }
}
namespace Core {
    /// <summary>
    /// Same shape as DeviceMessageException but a separate type, so handlers can tell device
    /// information failures apart.
    /// </summary>
    public class DeviceInfoException : BaseDeviceException {
        public DeviceInfoException(string message) : base(message) { }
    }
}
namespace Core {
    public partial class AddressedDeviceException : BaseDeviceException {
        /// <summary>
        /// The address is stored as given with no check, so it may be null or empty; it is readonly
        /// and set only by the two constructors.
        /// </summary>
        private readonly string address;
        /// <summary>
        /// Use this overload when wrapping a lower level failure so the cause travels with the
        /// address.
        /// </summary>
        public AddressedDeviceException(string message, string address, Exception inner) : base(message, inner) {
            this.address = address;
        }
        /// <summary>
        /// Overload for failures with no underlying exception; InnerException stays null.
        /// </summary>
        public AddressedDeviceException(string message, string address) : base(message) {
            this.address = address;
        }
    }
}
namespace Core {
    public class ErrorCodedDeviceException : AddressedDeviceException {
        /// <summary>
        /// Connection error code attached to an addressed failure; readonly and set once in the
        /// constructors.
        /// </summary>
        private readonly ConnectionError error;
        /// <summary>
        /// The default ConnectionError.Unknown is an optional parameter value, which C# copies into
        /// each call site at compile time, so callers built against this signature keep the old
        /// default if it ever changes.
        /// </summary>
        public ErrorCodedDeviceException(string message, string address, ConnectionError error = ConnectionError.Unknown) : base(message, address) {
            this.error = error;
        }
        /// <summary>
        /// The inner exception comes before the error code here, so the optional code can still be
        /// omitted while wrapping a cause.
        /// </summary>
        public ErrorCodedDeviceException(string message, string address, Exception inner, ConnectionError error = ConnectionError.Unknown) : base(message, address, inner) {
            this.error = error;
        }
    }
}
namespace Core {
    public partial class BluetoothDeviceException : Exception {
        /// <summary>
        /// Keeps the Bluetooth device object the failure refers to; the type derives from
        /// Exception, so a catch of BaseDeviceException will not catch it.
        /// </summary>
        private readonly BluetoothDevice device;
        /// <summary>
        /// Only a message and device are accepted; there is no overload that wraps an inner
        /// exception.
        /// </summary>
        public BluetoothDeviceException(string message, BluetoothDevice device) : base(message) {
            this.device = device;
        }
    }
}
namespace Core {
    /// <summary>
    /// Fixes the error code to BluetoothNotAuthorized in both constructors, so callers supply only
    /// the message, address and optional cause.
    /// </summary>
    public class BluetoothNotAuthorizedException : ErrorCodedDeviceException {
        /// <summary>
        /// Passes the code positionally after the address, which selects the
        /// ErrorCodedDeviceException overload without an inner exception.
        /// </summary>
        public BluetoothNotAuthorizedException(string message, string address) : base(message, address, ConnectionError.BluetoothNotAuthorized) { }
        /// <summary>
        /// Selects the overload that keeps the inner exception, again with the code fixed.
        /// </summary>
        public BluetoothNotAuthorizedException(string message, string address, Exception inner) : base(message, address, inner, ConnectionError.BluetoothNotAuthorized) { }
    }
}
namespace Core {
    public partial class StatusCodedException : AddressedDeviceException {
        /// <summary>
        /// Transport the failure happened on; the bool overloads can only set Bluetooth or Usb,
        /// while the AdapterTransport overloads accept any value.
        /// </summary>
        private readonly AdapterTransport phase;
        /// <summary>
        /// Switch state kept with the exception; the first two public constructors also derive the
        /// message and address from it.
        /// </summary>
        private readonly SwitchState2 state;
        /// <summary>
        /// A true flag maps to AdapterTransport.Bluetooth and false maps to AdapterTransport.Usb. No other
        /// phase can be reached through the bool overloads.
        /// </summary>
        internal StatusCodedException(Exception inner, bool isBluetooth, SwitchState2 state) : this(inner, isBluetooth ? AdapterTransport.Bluetooth : AdapterTransport.Usb, state) { }
        /// <summary>
        /// FormatMessage and FormatAddress run inside the constructor initializer, before the base
        /// constructor and before any field is set, which C# allows only for static members, so
        /// they can rely on the state argument alone.
        /// </summary>
        public StatusCodedException(Exception inner, AdapterTransport phase, SwitchState2 state) : base(FormatMessage(state), FormatAddress(state), inner) {
            this.phase = phase;
            this.state = state;
        }
        /// <summary>
        /// Same mapping as above: true gives AdapterTransport.Bluetooth and false gives
        /// AdapterTransport.Usb.
        /// </summary>
        internal StatusCodedException(bool isBluetooth, SwitchState2 state) : this(isBluetooth ? AdapterTransport.Bluetooth : AdapterTransport.Usb, state) { }
        /// <summary>
        /// Same as the overload above but without a cause, so InnerException stays null; message
        /// and address again come from the state.
        /// </summary>
        public StatusCodedException(AdapterTransport phase, SwitchState2 state) : base(FormatMessage(state), FormatAddress(state)) {
            this.phase = phase;
            this.state = state;
        }
        /// <summary>
        /// Here the caller provides message and address directly, and the state is only stored, so
        /// the text may differ from what the state would format to.
        /// </summary>
        public StatusCodedException(string message, string address, AdapterTransport phase, SwitchState2 state) : base(message, address) {
            this.phase = phase;
            this.state = state;
        }
    }
}
namespace Core {
    /// <summary>
    /// Fixed resource message; only one constructor, so the text cannot be replaced by callers.
    /// </summary>
    public class ConnectingCanceledException : BaseDeviceException {
        public ConnectingCanceledException() : base(WelmeBex.Resources.General.Strings.ConnectingCanceledMessage) { }
    }
}
namespace Core {
    /// <summary>
    /// Connection failure tagged with a kind; both constructors are internal, so code outside this
    /// assembly can catch it but cannot create it.
    /// </summary>
    public class ConnectionErrorException : BaseDeviceException {
        /// <summary>
        /// Kind of connection failure, readonly and set once by the constructor.
        /// </summary>
        private readonly ConnectionErrorKind kind;
        /// <summary>
        /// Uses the resource connection error text and records only the kind.
        /// </summary>
        internal ConnectionErrorException(ConnectionErrorKind kind) : base(Resources2.StringResources.ConnectionError()) {
            this.kind = kind;
        }
        /// <summary>
        /// Used by ConnectionStartException to pass its own message together with a fixed kind.
        /// </summary>
        internal ConnectionErrorException(string message, ConnectionErrorKind kind) : base(message) {
            this.kind = kind;
        }

        /// <summary>
        /// Internal nested enum with explicit values, so the numbers stay stable if members are
        /// reordered; Unknown is 0 and therefore also the default value of a field of this type.
        /// </summary>
        internal enum ConnectionErrorKind {
            Unknown = 0,
            Timeout = 1,
            Rejected = 2,
            Disconnected = 3,
        }
    }
}
namespace Core {
    /// <summary>
    /// Fixed resource message for operations attempted without a connection.
    /// </summary>
    public class NotConnectedException : BaseDeviceException {
        public NotConnectedException() : base(WelmeBex.Resources.General.Strings.NotConnectedMessage) { }
    }
}
namespace Core {
    /// <summary>
    /// Plain device exception whose whole message comes from the caller.
    /// </summary>
    public class GenericDeviceException : BaseDeviceException {
        public GenericDeviceException(string message) : base(message) { }
    }
}
namespace Core {
    /// <summary>
    /// Internal type, so it cannot be caught by its own type outside this assembly; outside code
    /// sees it only as a BaseDeviceException.
    /// </summary>
    internal class InternalDeviceException : BaseDeviceException {
        /// <summary>
        /// The detail text is kept apart from Message, which always shows the generic resource
        /// text.
        /// </summary>
        private readonly string detail;
        /// <summary>
        /// The message is fixed to the resource text no matter which detail is given.
        /// </summary>
        internal InternalDeviceException(string detail) : base(Resources.StringResources.InternalErrorMessage) {
            this.detail = detail;
        }
    }
}
namespace Core {
    /// <summary>
    /// Builds an ErrorCodedDeviceException with the default error code Unknown, since the code
    /// argument is omitted.
    /// </summary>
    public class ResponseDataException : ErrorCodedDeviceException {
        /// <summary>
        /// Holds the raw response text; it is not part of Message.
        /// </summary>
        private readonly string responseData;
        /// <summary>
        /// Both resource strings are positional, so the second one fills the address parameter of
        /// AddressedDeviceException, and the error code falls back to Unknown.
        /// </summary>
        public ResponseDataException(string responseData) : base(Resources2.StringResources.ResponseDataError(), Resources2.StringResources.ResponseDataErrorDetail()) {
            this.responseData = responseData;
        }
    }
}
namespace Core {
    /// <summary>
    /// Immutable bundle of the values needed for one read request; every field is readonly and set
    /// once by the constructor.
    /// </summary>
    public class ReadingRequest {
        private readonly MacAddress macAddress;
        private readonly TroubleCodeStatus codeStatus;
        private readonly RequestTarget target;
        private readonly TroubleCodeList troubleCodes;
        /// <summary>
        /// Extra option bits for the request; 0 when the caller omits the argument.
        /// </summary>
        private readonly byte flags;
        /// <summary>
        /// The arguments are stored as given with no checks, so null references are kept as they
        /// are; flags defaults to 0.
        /// </summary>
        public ReadingRequest(MacAddress macAddress, TroubleCodeStatus codeStatus, RequestTarget target, TroubleCodeList troubleCodes, byte flags = 0) {
            this.macAddress = macAddress;
            this.codeStatus = codeStatus;
            this.target = target;
            this.troubleCodes = troubleCodes;
            this.flags = flags;
        }
    }
}
namespace Core {
    internal abstract partial class TimestampedPacketBase : PacketBase {
        /// <summary>
        /// Passes one size on, which PacketBase then uses for both the primary and the secondary
        /// size.
        /// </summary>
        public TimestampedPacketBase(int size) : base(size) { }
        /// <summary>
        /// This base parses from text and a timestamp, unlike SizedPacketBase and
        /// PayloadPacketBase, whose ComputeValue takes a byte array.
        /// </summary>
        protected abstract SensorValue ComputeValue(string text, DateTime timestamp);
    }
}
namespace Core {
    internal partial class TimestampedPacket : TimestampedPacketBase {
        /// <summary>
        /// The size goes through TimestampedPacketBase to PacketBase(int), so for example
        /// TimestampedPacket(1) stores primary 1 and secondary 1.
        /// </summary>
        public TimestampedPacket(int size) : base(size) { }
    }
}
namespace Core {
    internal abstract partial class PacketBase {
        /// <summary>
        /// First of the two sizes every packet decoder carries; readonly, so it is fixed once the
        /// chain of constructors finishes.
        /// </summary>
        private readonly int primarySize;
        /// <summary>
        /// Second size; it equals the primary size unless a subclass passes both values, as
        /// FixedSizePacketBase does.
        /// </summary>
        private readonly int secondarySize;
        /// <summary>
        /// Turns raw bytes received at a timestamp into a sensor value, using the given unit
        /// system.
        /// </summary>
        public abstract SensorValue ParseBytes(byte[] data, DateTime timestamp, UnitSystem units);
        /// <summary>
        /// Builds a timed reading from an already numeric value for a given parameter, so
        /// subclasses can produce readings without raw bytes.
        /// </summary>
        internal abstract TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units);
        /// <summary>
        /// The one argument form repeats the size, so PacketBase(4) stores primary 4 and secondary
        /// 4.
        /// </summary>
        internal PacketBase(int size) : this(size, size) { }
        /// <summary>
        /// The two argument form is the only place the sizes are written; every other constructor
        /// in this hierarchy ends here.
        /// </summary>
        internal PacketBase(int primarySize, int secondarySize) {
            this.primarySize = primarySize;
            this.secondarySize = secondarySize;
        }
    }
}
namespace Core {
    internal abstract partial class SizedPacketBase : PacketBase {
        /// <summary>
        /// Passes one size through, giving equal primary and secondary sizes.
        /// </summary>
        internal SizedPacketBase(int size) : base(size) { }
        /// <summary>
        /// Lets subclasses such as FixedSizePacketBase set the two sizes separately.
        /// </summary>
        internal SizedPacketBase(int primarySize, int secondarySize) : base(primarySize, secondarySize) { }
        /// <summary>
        /// Byte based value computation that each concrete subclass provides.
        /// </summary>
        protected abstract SensorValue ComputeValue(byte[] data, DateTime timestamp);
    }
}
namespace Core {
    internal abstract partial class PayloadPacketBase : PacketBase {
        /// <summary>
        /// One size for both slots, so PayloadPacketBase(1) stores primary 1 and secondary 1.
        /// </summary>
        public PayloadPacketBase(int size) : base(size) { }
        /// <summary>
        /// Same byte based contract as SizedPacketBase but on a separate branch of the hierarchy.
        /// </summary>
        protected abstract SensorValue ComputeValue(byte[] data, DateTime timestamp);
    }
}
namespace Core {
    internal abstract partial class SizedPacketVariantA : SizedPacketBase {
        /// <summary>
        /// Variant A keeps equal sizes by going through the one argument SizedPacketBase
        /// constructor.
        /// </summary>
        public SizedPacketVariantA(int size) : base(size) { }
        /// <summary>
        /// Each subclass names the parameter its value is read for.
        /// </summary>
        protected abstract SensorParameter PrimarySource { get; }
    }
}
namespace Core {
    internal abstract partial class SizedPacketVariantB : SizedPacketBase {
        /// <summary>
        /// Like variant A, sizes stay equal; the only addition is the secondary parameter source.
        /// </summary>
        public SizedPacketVariantB(int size) : base(size) { }
        /// <summary>
        /// Parameter each variant B subclass supplies for its decoded value.
        /// </summary>
        protected abstract SensorParameter SecondarySource { get; }
    }
}
namespace Core {
    internal abstract partial class FixedSizePacketBase : SizedPacketBase {
        /// <summary>
        /// Differs from SizedPacketBase: a single size sets only the primary size, and the
        /// secondary size is fixed to 1, so FixedSizePacketBase(4) stores primary 4 and secondary
        /// 1.
        /// </summary>
        protected FixedSizePacketBase(int size) : base(size, 1) { }
        /// <summary>
        /// Subclasses that need a secondary size other than 1 pass both values through here.
        /// </summary>
        protected FixedSizePacketBase(int primarySize, int secondarySize) : base(primarySize, secondarySize) { }
    }
}
namespace Core {
    internal partial class PacketVariantB1 : SizedPacketVariantB {
        /// <summary>
        /// Both sizes equal the given value through SizedPacketVariantB.
        /// </summary>
        public PacketVariantB1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PacketVariantB2 : SizedPacketVariantB {
        public PacketVariantB2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PacketVariantA1 : SizedPacketVariantA {
        public PacketVariantA1(int size) : base(size) { }
    }
}
namespace Core {
    internal abstract partial class SizedPacketVariantC : SizedPacketBase {
        /// <summary>
        /// Variant C also keeps equal sizes and adds one parameter source.
        /// </summary>
        public SizedPacketVariantC(int size) : base(size) { }
        /// <summary>
        /// Parameter each variant C subclass supplies.
        /// </summary>
        protected abstract SensorParameter TertiarySource { get; }
    }
}
namespace Core {
    internal partial class PacketVariantC1 : SizedPacketVariantC {
        public PacketVariantC1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PacketVariantC2 : SizedPacketVariantC {
        public PacketVariantC2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PacketVariantC3 : SizedPacketVariantC {
        public PacketVariantC3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PacketVariantC4 : SizedPacketVariantC {
        public PacketVariantC4(int size) : base(size) { }
    }
}
namespace Core {
    internal abstract partial class QuadPacketBase : SizedPacketBase {
        /// <summary>
        /// Equal sizes; subclasses must supply the two parameter sources below.
        /// </summary>
        public QuadPacketBase(int size) : base(size) { }
        /// <summary>
        /// First parameter the decoded packet relates to.
        /// </summary>
        protected abstract SensorParameter FirstQuadSource { get; }
        /// <summary>
        /// Second parameter, supplied next to the first by each subclass.
        /// </summary>
        protected abstract SensorParameter SecondQuadSource { get; }
    }
}
namespace Core {
    internal partial class QuadPacketVariant1 : QuadPacketBase {
        public QuadPacketVariant1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class QuadPacketVariant2 : QuadPacketBase {
        public QuadPacketVariant2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class QuadPacketVariant3 : QuadPacketBase {
        public QuadPacketVariant3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class QuadPacketVariant4 : QuadPacketBase {
        public QuadPacketVariant4(int size) : base(size) { }
    }
}
namespace Core {
    internal abstract partial class DualSlotPacketBase : SizedPacketBase {
        /// <summary>
        /// Equal sizes; subclasses supply one parameter per slot.
        /// </summary>
        public DualSlotPacketBase(int size) : base(size) { }
        /// <summary>
        /// Parameter for the first slot of the packet.
        /// </summary>
        protected abstract SensorParameter FirstSlotSource { get; }
        /// <summary>
        /// Parameter for the second slot of the packet.
        /// </summary>
        protected abstract SensorParameter SecondSlotSource { get; }
    }
}
namespace Core {
    internal partial class DualSlotPacket1 : DualSlotPacketBase {
        public DualSlotPacket1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class DualSlotPacket2 : DualSlotPacketBase {
        public DualSlotPacket2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class DualSlotPacket3 : DualSlotPacketBase {
        public DualSlotPacket3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class DualSlotPacket4 : DualSlotPacketBase {
        public DualSlotPacket4(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class DualSlotPacket5 : DualSlotPacketBase {
        public DualSlotPacket5(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class DualSlotPacket6 : DualSlotPacketBase {
        public DualSlotPacket6(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class DualSlotPacket7 : DualSlotPacketBase {
        public DualSlotPacket7(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class DualSlotPacket8 : DualSlotPacketBase {
        public DualSlotPacket8(int size) : base(size) { }
    }
}
namespace Core {
    internal abstract partial class PairedPacketBase : SizedPacketBase {
        /// <summary>
        /// Equal sizes; each paired packet supplies a lead and a trail parameter.
        /// </summary>
        public PairedPacketBase(int size) : base(size) { }
        /// <summary>
        /// Parameter for the leading part of the packet.
        /// </summary>
        protected abstract SensorParameter LeadSource { get; }
        /// <summary>
        /// Parameter for the trailing part of the packet.
        /// </summary>
        protected abstract SensorParameter TrailSource { get; }
    }
}
namespace Core {
    internal partial class PairedPacket1 : PairedPacketBase {
        public PairedPacket1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PairedPacket2 : PairedPacketBase {
        public PairedPacket2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PairedPacket3 : PairedPacketBase {
        public PairedPacket3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PairedPacket4 : PairedPacketBase {
        public PairedPacket4(int size) : base(size) { }
    }
}
namespace Core {
    internal abstract partial class ScaledPacketBase : SizedPacketBase {
        /// <summary>
        /// Static, so a single value is shared by every ScaledPacket subclass; it starts at 1 and
        /// is not readonly, so any code in the assembly can change it for all of them at once.
        /// </summary>
        internal static double UnitScaleX = 1;
        /// <summary>
        /// Second shared factor, with the same start value of 1 and the same assembly wide reach as
        /// the first.
        /// </summary>
        internal static double UnitScaleY = 1;
        /// <summary>
        /// Equal sizes through SizedPacketBase.
        /// </summary>
        public ScaledPacketBase(int size) : base(size) { }
        /// <summary>
        /// First parameter the scaled value is tied to.
        /// </summary>
        protected abstract SensorParameter ScaledSourceA { get; }
        /// <summary>
        /// Second parameter the scaled value is tied to.
        /// </summary>
        protected abstract SensorParameter ScaledSourceB { get; }
    }
}
namespace Core {
    internal partial class ScaledPacket1 : ScaledPacketBase {
        public ScaledPacket1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ScaledPacket2 : ScaledPacketBase {
        public ScaledPacket2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ScaledPacket3 : ScaledPacketBase {
        public ScaledPacket3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ScaledPacket4 : ScaledPacketBase {
        public ScaledPacket4(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ScaledPacket5 : ScaledPacketBase {
        public ScaledPacket5(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ScaledPacket6 : ScaledPacketBase {
        public ScaledPacket6(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ScaledPacket7 : ScaledPacketBase {
        public ScaledPacket7(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ScaledPacket8 : ScaledPacketBase {
        public ScaledPacket8(int size) : base(size) { }
    }
}
namespace Core {
    internal abstract partial class OffsetPacketBase : SizedPacketBase {
        /// <summary>
        /// Shared by every OffsetPacket subclass because it is static in the base; starts at 1 and
        /// can be changed from anywhere in the assembly.
        /// </summary>
        internal static double OffsetScaleX = 1;
        /// <summary>
        /// Second shared factor for offset packets, also starting at 1.
        /// </summary>
        internal static double OffsetScaleY = 1;
        /// <summary>
        /// Equal sizes through SizedPacketBase.
        /// </summary>
        public OffsetPacketBase(int size) : base(size) { }
        /// <summary>
        /// First parameter supplied by each offset packet.
        /// </summary>
        protected abstract SensorParameter OffsetSourceA { get; }
        /// <summary>
        /// Second parameter supplied by each offset packet.
        /// </summary>
        protected abstract SensorParameter OffsetSourceB { get; }
    }
}
namespace Core {
    internal partial class OffsetPacket1 : OffsetPacketBase {
        public OffsetPacket1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class OffsetPacket2 : OffsetPacketBase {
        public OffsetPacket2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class OffsetPacket3 : OffsetPacketBase {
        public OffsetPacket3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class OffsetPacket4 : OffsetPacketBase {
        public OffsetPacket4(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class OffsetPacket5 : OffsetPacketBase {
        public OffsetPacket5(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class OffsetPacket6 : OffsetPacketBase {
        public OffsetPacket6(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class OffsetPacket7 : OffsetPacketBase {
        public OffsetPacket7(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class OffsetPacket8 : OffsetPacketBase {
        public OffsetPacket8(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket1 : SizedPacketBase {
        /// <summary>
        /// Plain sized packet; both sizes equal the given value.
        /// </summary>
        public SizedPacket1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket2 : SizedPacketBase {
        /// <summary>
        /// Static and starting at 1, so one value is shared by every instance of this class; it is
        /// a separate field from the factors in the scaled and offset bases.
        /// </summary>
        internal static double SizedScale = 1;
        public SizedPacket2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket3 : SizedPacketBase {
        public SizedPacket3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket4 : SizedPacketBase {
        public SizedPacket4(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket5 : SizedPacketBase {
        public SizedPacket5(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket6 : SizedPacketBase {
        /// <summary>
        /// Another per class static factor starting at 1, shared only by instances of this class.
        /// </summary>
        internal static double SizedPacketScale = 1;
        public SizedPacket6(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant1 : SizedPacketVariantA {
        /// <summary>
        /// Derives from variant A, so besides equal sizes it must name a primary source.
        /// </summary>
        public PayloadPacketVariant1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket7 : SizedPacketBase {
        public SizedPacket7(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket8 : SizedPacketBase {
        public SizedPacket8(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket9 : SizedPacketBase {
        public SizedPacket9(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket10 : SizedPacketBase {
        public SizedPacket10(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket11 : SizedPacketBase {
        public SizedPacket11(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant2 : SizedPacketVariantA {
        public PayloadPacketVariant2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket12 : SizedPacketBase {
        public SizedPacket12(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket13 : SizedPacketBase {
        public SizedPacket13(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket14 : SizedPacketBase {
        public SizedPacket14(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket15 : SizedPacketBase {
        public SizedPacket15(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket16 : SizedPacketBase {
        public SizedPacket16(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket17 : SizedPacketBase {
        public SizedPacket17(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket18 : SizedPacketBase {
        public SizedPacket18(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket19 : SizedPacketBase {
        public SizedPacket19(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket20 : SizedPacketBase {
        /// <summary>
        /// Per class static factor starting at 1, separate from the SizedPacket2 and SizedPacket6
        /// fields.
        /// </summary>
        internal static double SizedPacketScaleB = 1;
        public SizedPacket20(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant3 : SizedPacketVariantA {
        public PayloadPacketVariant3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant4 : SizedPacketVariantA {
        public PayloadPacketVariant4(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant5 : SizedPacketVariantA {
        public PayloadPacketVariant5(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant6 : SizedPacketVariantA {
        public PayloadPacketVariant6(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant7 : SizedPacketVariantA {
        public PayloadPacketVariant7(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant8 : SizedPacketVariantA {
        public PayloadPacketVariant8(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant9 : SizedPacketVariantA {
        public PayloadPacketVariant9(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket21 : SizedPacketBase {
        public SizedPacket21(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket22 : SizedPacketBase {
        public SizedPacket22(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket23 : SizedPacketBase {
        public SizedPacket23(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket24 : SizedPacketBase {
        public SizedPacket24(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket25 : SizedPacketBase {
        public SizedPacket25(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket26 : SizedPacketBase {
        public SizedPacket26(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket27 : SizedPacketBase {
        public SizedPacket27(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket28 : SizedPacketBase {
        public SizedPacket28(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket29 : SizedPacketBase {
        public SizedPacket29(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket30 : SizedPacketBase {
        public SizedPacket30(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket31 : SizedPacketBase {
        public SizedPacket31(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket32 : SizedPacketBase {
        public SizedPacket32(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant10 : PayloadPacketBase {
        /// <summary>
        /// Sits on the PayloadPacketBase branch rather than SizedPacketBase; both sizes equal the
        /// given value.
        /// </summary>
        public PayloadPacketVariant10(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant11 : PayloadPacketBase {
        public PayloadPacketVariant11(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant12 : PayloadPacketBase {
        /// <summary>
        /// The size argument does not reach the base, which always receives 1, so every instance
        /// stores primary 1 and secondary 1 whatever value the caller passes.
        /// </summary>
        public PayloadPacketVariant12(int size) : base(1) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant13 : PayloadPacketBase {
        /// <summary>
        /// Same as PayloadPacketVariant12: the base gets 1, so both stored sizes are 1 regardless
        /// of the argument.
        /// </summary>
        public PayloadPacketVariant13(int size) : base(1) { }
    }
}
namespace Core {
    internal partial class SizedPacket33 : SizedPacketBase {
        public SizedPacket33(int size) : base(size) { }
    }
}
namespace Core {
    internal abstract partial class ReadingPacketBase : PayloadPacketBase {
        /// <summary>
        /// Equal sizes through PayloadPacketBase.
        /// </summary>
        public ReadingPacketBase(int size) : base(size) { }
        /// <summary>
        /// Main parameter each reading packet reports.
        /// </summary>
        internal abstract SensorParameter PrimaryReadingSource { get; }
        /// <summary>
        /// Delegate that turns raw bytes into a list of parameters, letting each subclass decide
        /// which parameters a payload yields; a subclass can return a shared delegate or a new one
        /// on each access.
        /// </summary>
        internal abstract Func<byte[], List<SensorParameter>> ReadingParser { get; }
    }
}
namespace Core {
    internal partial class ReadingPacket1 : ReadingPacketBase {
        /// <summary>
        /// Both sizes equal the given value; the parameter source and parser come from this class.
        /// </summary>
        public ReadingPacket1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ReadingPacket2 : ReadingPacketBase {
        public ReadingPacket2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ReadingPacket3 : ReadingPacketBase {
        public ReadingPacket3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ReadingPacket4 : ReadingPacketBase {
        public ReadingPacket4(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ReadingPacket5 : ReadingPacketBase {
        public ReadingPacket5(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ReadingPacket6 : ReadingPacketBase {
        public ReadingPacket6(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ReadingPacket7 : ReadingPacketBase {
        public ReadingPacket7(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ReadingPacket8 : ReadingPacketBase {
        public ReadingPacket8(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ReadingPacket9 : ReadingPacketBase {
        public ReadingPacket9(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant14 : SizedPacketVariantA {
        public PayloadPacketVariant14(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant15 : SizedPacketVariantA {
        public PayloadPacketVariant15(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SecondaryPacket1 : SizedPacketVariantB {
        /// <summary>
        /// Variant B subclass, so it must supply a secondary source; sizes stay equal.
        /// </summary>
        public SecondaryPacket1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant16 : SizedPacketVariantA {
        public PayloadPacketVariant16(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant17 : SizedPacketVariantA {
        public PayloadPacketVariant17(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant18 : SizedPacketVariantA {
        public PayloadPacketVariant18(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SecondaryPacket2 : SizedPacketVariantB {
        public SecondaryPacket2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket34 : SizedPacketBase {
        public SizedPacket34(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket35 : SizedPacketBase {
        public SizedPacket35(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket36 : SizedPacketBase {
        public SizedPacket36(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket37 : SizedPacketBase {
        public SizedPacket37(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket1 : FixedSizePacketBase {
        /// <summary>
        /// Goes through FixedSizePacketBase, so only the primary size is the argument and the
        /// secondary size is 1; FixedPacket1(6) stores 6 and 1.
        /// </summary>
        public FixedPacket1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket2 : FixedSizePacketBase {
        public FixedPacket2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket3 : FixedSizePacketBase {
        public FixedPacket3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket4 : FixedSizePacketBase {
        public FixedPacket4(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket5 : FixedSizePacketBase {
        public FixedPacket5(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket6 : FixedSizePacketBase {
        public FixedPacket6(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket38 : SizedPacketBase {
        public SizedPacket38(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket7 : FixedSizePacketBase {
        public FixedPacket7(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket8 : FixedSizePacketBase {
        public FixedPacket8(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket9 : FixedSizePacketBase {
        public FixedPacket9(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket39 : SizedPacketBase {
        public SizedPacket39(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket10 : FixedSizePacketBase {
        public FixedPacket10(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket11 : FixedSizePacketBase {
        public FixedPacket11(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket12 : FixedSizePacketBase {
        public FixedPacket12(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket13 : FixedSizePacketBase {
        public FixedPacket13(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket14 : FixedSizePacketBase {
        public FixedPacket14(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket15 : FixedSizePacketBase {
        public FixedPacket15(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket16 : FixedSizePacketBase {
        public FixedPacket16(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket17 : FixedSizePacketBase {
        public FixedPacket17(int size) : base(size) { }
    }
}
namespace Core {
    internal abstract partial class MultiSourcePacketBase : FixedSizePacketBase {
        /// <summary>
        /// Through FixedSizePacketBase the secondary size is 1 while the primary size is the
        /// argument.
        /// </summary>
        public MultiSourcePacketBase(int size) : base(size) { }
        /// <summary>
        /// Single parameter reported as the main value.
        /// </summary>
        protected abstract SensorParameter PrimaryValueSource { get; }
        /// <summary>
        /// Further parameters the packet fills; the array length is up to each subclass.
        /// </summary>
        protected abstract SensorParameter[] ValueSources { get; }
    }
}
namespace Core {
    internal partial class MultiSourcePacket1 : MultiSourcePacketBase {
        /// <summary>
        /// Primary size from the argument, secondary size 1.
        /// </summary>
        public MultiSourcePacket1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class MultiSourcePacket2 : MultiSourcePacketBase {
        public MultiSourcePacket2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class MultiSourcePacket3 : MultiSourcePacketBase {
        public MultiSourcePacket3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class MultiSourcePacket4 : MultiSourcePacketBase {
        public MultiSourcePacket4(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket18 : FixedSizePacketBase {
        public FixedPacket18(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket19 : FixedSizePacketBase {
        public FixedPacket19(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket20 : FixedSizePacketBase {
        public FixedPacket20(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket40 : SizedPacketBase {
        public SizedPacket40(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket41 : SizedPacketBase {
        public SizedPacket41(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket21 : FixedSizePacketBase {
        public FixedPacket21(int size) : base(size) { }
    }
}
namespace Core {
    internal abstract partial class ArrayPacketBase : FixedSizePacketBase {
        /// <summary>
        /// Same size rule as other FixedSizePacketBase types: primary from the argument, secondary
        /// 1.
        /// </summary>
        public ArrayPacketBase(int size) : base(size) { }
        /// <summary>
        /// Main parameter of an array packet.
        /// </summary>
        protected abstract SensorParameter PrimaryArraySource { get; }
        /// <summary>
        /// Additional parameters supplied as an array by each subclass.
        /// </summary>
        protected abstract SensorParameter[] ArraySources { get; }
    }
}
namespace Core {
    internal partial class ArrayPacket1 : ArrayPacketBase {
        /// <summary>
        /// Primary size from the argument, secondary size 1.
        /// </summary>
        public ArrayPacket1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ArrayPacket2 : ArrayPacketBase {
        public ArrayPacket2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ArrayPacket3 : ArrayPacketBase {
        public ArrayPacket3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class ArrayPacket4 : ArrayPacketBase {
        public ArrayPacket4(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket22 : FixedSizePacketBase {
        public FixedPacket22(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SecondaryPacket3 : SizedPacketVariantB {
        public SecondaryPacket3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket23 : FixedSizePacketBase {
        public FixedPacket23(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket24 : FixedSizePacketBase {
        public FixedPacket24(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket25 : FixedSizePacketBase {
        public FixedPacket25(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket42 : SizedPacketBase {
        public SizedPacket42(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket26 : FixedSizePacketBase {
        public FixedPacket26(int size) : base(size) { }
    }
}
namespace Core {
    internal abstract partial class TripleSourcePacketBase : FixedSizePacketBase {
        /// <summary>
        /// Primary size from the argument and secondary size 1, like the other fixed size packets.
        /// </summary>
        public TripleSourcePacketBase(int size) : base(size) { }
        /// <summary>
        /// Single leading parameter.
        /// </summary>
        protected abstract SensorParameter FirstTripleSource { get; }
        /// <summary>
        /// First group of parameters, supplied as an array.
        /// </summary>
        protected abstract SensorParameter[] SecondTripleSources { get; }
        /// <summary>
        /// Second group of parameters, supplied as an array.
        /// </summary>
        protected abstract SensorParameter[] ThirdTripleSources { get; }
    }
}
namespace Core {
    internal partial class TripleSourcePacket1 : TripleSourcePacketBase {
        /// <summary>
        /// Primary size from the argument, secondary size 1.
        /// </summary>
        public TripleSourcePacket1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class TripleSourcePacket2 : TripleSourcePacketBase {
        public TripleSourcePacket2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant19 : SizedPacketVariantA {
        public PayloadPacketVariant19(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket43 : SizedPacketBase {
        public SizedPacket43(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket27 : FixedSizePacketBase {
        public FixedPacket27(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket44 : SizedPacketBase {
        public SizedPacket44(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket45 : SizedPacketBase {
        public SizedPacket45(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket28 : FixedSizePacketBase {
        public FixedPacket28(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket29 : FixedSizePacketBase {
        public FixedPacket29(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket30 : FixedSizePacketBase {
        public FixedPacket30(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket31 : FixedSizePacketBase {
        public FixedPacket31(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket32 : FixedSizePacketBase {
        public FixedPacket32(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket33 : FixedSizePacketBase {
        public FixedPacket33(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket34 : FixedSizePacketBase {
        public FixedPacket34(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket35 : FixedSizePacketBase {
        public FixedPacket35(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket46 : SizedPacketBase {
        public SizedPacket46(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket47 : SizedPacketBase {
        public SizedPacket47(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket36 : FixedSizePacketBase {
        public FixedPacket36(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket37 : FixedSizePacketBase {
        public FixedPacket37(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket48 : SizedPacketBase {
        public SizedPacket48(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket38 : FixedSizePacketBase {
        public FixedPacket38(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket39 : FixedSizePacketBase {
        public FixedPacket39(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket40 : FixedSizePacketBase {
        public FixedPacket40(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket49 : SizedPacketBase {
        public SizedPacket49(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket41 : FixedSizePacketBase {
        public FixedPacket41(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket42 : FixedSizePacketBase {
        public FixedPacket42(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket43 : FixedSizePacketBase {
        public FixedPacket43(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket50 : SizedPacketBase {
        public SizedPacket50(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket44 : FixedSizePacketBase {
        public FixedPacket44(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket45 : FixedSizePacketBase {
        public FixedPacket45(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket46 : FixedSizePacketBase {
        public FixedPacket46(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket47 : FixedSizePacketBase {
        public FixedPacket47(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket51 : SizedPacketBase {
        public SizedPacket51(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket48 : FixedSizePacketBase {
        public FixedPacket48(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket49 : FixedSizePacketBase {
        public FixedPacket49(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant20 : SizedPacketVariantA {
        public PayloadPacketVariant20(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket50 : FixedSizePacketBase {
        /// <summary>
        /// Passes an explicit secondary size of 3 instead of the default 1, so FixedPacket50(8)
        /// stores primary 8 and secondary 3.
        /// </summary>
        public FixedPacket50(int size) : base(size, 3) { }
    }
}
namespace Core {
    internal partial class FixedPacket51 : FixedSizePacketBase {
        /// <summary>
        /// Explicit secondary size 2; for example FixedPacket51(5) stores 5 and 2.
        /// </summary>
        public FixedPacket51(int size) : base(size, 2) { }
    }
}
namespace Core {
    internal partial class FixedPacket52 : FixedSizePacketBase {
        /// <summary>
        /// Secondary size 3 like FixedPacket50.
        /// </summary>
        public FixedPacket52(int size) : base(size, 3) { }
    }
}
namespace Core {
    internal partial class FixedPacket53 : FixedSizePacketBase {
        /// <summary>
        /// Secondary size 3 as well.
        /// </summary>
        public FixedPacket53(int size) : base(size, 3) { }
    }
}
namespace Core {
    internal partial class FixedPacket54 : FixedSizePacketBase {
        /// <summary>
        /// One argument form again, so the secondary size falls back to 1.
        /// </summary>
        public FixedPacket54(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket52 : SizedPacketBase {
        public SizedPacket52(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket53 : SizedPacketBase {
        public SizedPacket53(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket54 : SizedPacketBase {
        public SizedPacket54(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket55 : FixedSizePacketBase {
        /// <summary>
        /// Secondary size 5; FixedPacket55(10) stores primary 10 and secondary 5.
        /// </summary>
        public FixedPacket55(int size) : base(size, 5) { }
    }
}
namespace Core {
    internal partial class FixedPacket56 : FixedSizePacketBase {
        /// <summary>
        /// Secondary size 5 as well.
        /// </summary>
        public FixedPacket56(int size) : base(size, 5) { }
    }
}
namespace Core {
    internal partial class FixedPacket57 : FixedSizePacketBase {
        /// <summary>
        /// Secondary size 5 as well.
        /// </summary>
        public FixedPacket57(int size) : base(size, 5) { }
    }
}
namespace Core {
    internal partial class FixedPacket58 : FixedSizePacketBase {
        /// <summary>
        /// Secondary size 2.
        /// </summary>
        public FixedPacket58(int size) : base(size, 2) { }
    }
}
namespace Core {
    internal partial class FixedPacket59 : FixedSizePacketBase {
        /// <summary>
        /// Secondary size 3.
        /// </summary>
        public FixedPacket59(int size) : base(size, 3) { }
    }
}
namespace Core {
    internal partial class FixedPacket60 : FixedSizePacketBase {
        /// <summary>
        /// Secondary size 3.
        /// </summary>
        public FixedPacket60(int size) : base(size, 3) { }
    }
}
namespace Core {
    internal partial class FixedPacket61 : FixedSizePacketBase {
        /// <summary>
        /// Secondary size 4; FixedPacket61(9) stores primary 9 and secondary 4.
        /// </summary>
        public FixedPacket61(int size) : base(size, 4) { }
    }
}
namespace Core {
    internal partial class FixedPacket62 : FixedSizePacketBase {
        /// <summary>
        /// Back to the one argument form, so secondary size 1.
        /// </summary>
        public FixedPacket62(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket55 : SizedPacketBase {
        public SizedPacket55(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket63 : FixedSizePacketBase {
        public FixedPacket63(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket64 : FixedSizePacketBase {
        public FixedPacket64(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket56 : SizedPacketBase {
        public SizedPacket56(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket57 : SizedPacketBase {
        public SizedPacket57(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket65 : FixedSizePacketBase {
        public FixedPacket65(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket66 : FixedSizePacketBase {
        public FixedPacket66(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket67 : FixedSizePacketBase {
        public FixedPacket67(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket68 : FixedSizePacketBase {
        public FixedPacket68(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket69 : FixedSizePacketBase {
        public FixedPacket69(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class PayloadPacketVariant21 : PayloadPacketBase {
        /// <summary>
        /// On the PayloadPacketBase branch; unlike variants 12 and 13 it passes the given size on,
        /// so both sizes equal it.
        /// </summary>
        public PayloadPacketVariant21(int size) : base(size) { }
    }
}
namespace Core {
    internal abstract partial class OctetPacketBase : FixedSizePacketBase {
        /// <summary>
        /// Primary size from the argument, secondary size 1.
        /// </summary>
        public OctetPacketBase(int size) : base(size) { }
        /// <summary>
        /// Subclasses supply nine parameter sources, one per property from OctetSource1 to
        /// OctetSource9.
        /// </summary>
        protected abstract SensorParameter OctetSource1 { get; }
        protected abstract SensorParameter OctetSource2 { get; }
        protected abstract SensorParameter OctetSource3 { get; }
        protected abstract SensorParameter OctetSource4 { get; }
        protected abstract SensorParameter OctetSource5 { get; }
        protected abstract SensorParameter OctetSource6 { get; }
        protected abstract SensorParameter OctetSource7 { get; }
        protected abstract SensorParameter OctetSource8 { get; }
        protected abstract SensorParameter OctetSource9 { get; }
    }
}
namespace Core {
    internal partial class OctetPacket1 : OctetPacketBase {
        /// <summary>
        /// Primary size from the argument, secondary size 1, with the nine sources defined by this
        /// class.
        /// </summary>
        public OctetPacket1(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class OctetPacket2 : OctetPacketBase {
        public OctetPacket2(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class OctetPacket3 : OctetPacketBase {
        public OctetPacket3(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class OctetPacket4 : OctetPacketBase {
        public OctetPacket4(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket70 : FixedSizePacketBase {
        /// <summary>
        /// Fixed size packet with secondary size 1.
        /// </summary>
        public FixedPacket70(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket71 : FixedSizePacketBase {
        public FixedPacket71(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket72 : FixedSizePacketBase {
        public FixedPacket72(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket58 : SizedPacketBase {
        /// <summary>
        /// Plain sized packet with equal sizes.
        /// </summary>
        public SizedPacket58(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket73 : FixedSizePacketBase {
        public FixedPacket73(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket59 : SizedPacketBase {
        public SizedPacket59(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket60 : SizedPacketBase {
        public SizedPacket60(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket74 : FixedSizePacketBase {
        public FixedPacket74(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket61 : SizedPacketBase {
        public SizedPacket61(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class FixedPacket75 : FixedSizePacketBase {
        public FixedPacket75(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket62 : SizedPacketBase {
        public SizedPacket62(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket63 : SizedPacketBase {
        public SizedPacket63(int size) : base(size) { }
    }
}
namespace Core {
    internal partial class SizedPacket64 : SizedPacketBase {
        /// <summary>
        /// Last plain sized packet; both sizes equal the given value.
        /// </summary>
        public SizedPacket64(int size) : base(size) { }
    }
}
namespace Core {
    /// <summary>
    /// Sensor parameter built from a single metric, which supplies the name, the numeric id and the
    /// value source.
    /// </summary>
    public class ConnectedReading : SensorParameter {
        /// <summary>
        /// Kept so the reading can refer back to the metric it was built from.
        /// </summary>
        private readonly FuelMetric metric;
        /// <summary>
        /// The metric is passed to the base in two forms, ToString() as the name and an int cast as
        /// the number, so those two stay consistent with the metric; the flag true and
        /// SignalLevel.High are fixed for every instance, and a new WrappedSource built from the
        /// same metric is the source.
        /// </summary>
        internal ConnectedReading(FuelMetric metric, MeasureUnit unit, ParameterInfo info) : base(metric.ToString(), (int) metric, true, SignalLevel.High, unit, new WrappedSource(metric), info) {
            this.metric = metric;
        }
    }
}
namespace Core {
    public partial class ReadingCollection : IEnumerable<ConnectedReading>, IEnumerable {
        /// <summary>
        /// Six reading slots held by the collection; each one is separate and starts null until
        /// assigned.
        /// </summary>
        private ConnectedReading first;
        private ConnectedReading second;
        private ConnectedReading third;
        private ConnectedReading fourth;
        private ConnectedReading fifth;
        private ConnectedReading sixth;
        /// <summary>
        /// Static and readonly, so it is set once in the static constructor and shared by every
        /// instance.
        /// </summary>
        private static readonly string name;
        /// <summary>
        /// Internal, so instances can only be created inside this assembly, as CollectionHolder
        /// does.
        /// </summary>
        internal ReadingCollection() { }
        /// <summary>
        /// Enumeration goes through AllReadings, and AsEnumerable only changes the static type, so
        /// the order is the order of that sequence.
        /// </summary>
        public IEnumerator<ConnectedReading> GetEnumerator() {
            return AllReadings.AsEnumerable().GetEnumerator();
        }
        /// <summary>
        /// The non generic interface forwards to the generic enumerator, so both ways of
        /// enumerating yield the same items.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so name is
        /// set before any code of this type can read it.
        /// </summary>
        static ReadingCollection() {
            name = Resources2.StringResources.CollectionName();
        }
    }
}
namespace Core {
    /// <summary>
    /// Holds one ReadingCollection for the whole process.
    /// </summary>
    public static class CollectionHolder {
        /// <summary>
        /// Created when CollectionHolder is first initialised; the field is readonly, so the same
        /// instance is kept for the life of the process.
        /// </summary>
        private static readonly ReadingCollection collection = new ReadingCollection();
    }
}
namespace Core {
    /// <summary>
    /// Value source tied to a metric; the base receives null, so any range handling in PercentScale
    /// runs without an interval from here.
    /// </summary>
    public class WrappedSource : PercentScale {
        /// <summary>
        /// Metric the source is tied to, set once in the constructor.
        /// </summary>
        private readonly FuelMetric metric;
        /// <summary>
        /// Used by ConnectedReading, which creates one instance per reading from the same metric.
        /// </summary>
        public WrappedSource(FuelMetric metric) : base(null) {
            this.metric = metric;
        }
    }
}
namespace Core {
    /// <summary>
    /// Creates a single default packet parameter; the constructor is internal, so only this
    /// assembly creates instances.
    /// </summary>
    public class ConfigurationHolder {
        /// <summary>
        /// Readonly and public, so callers read it directly; it is assigned once in the constructor
        /// and never replaced.
        /// </summary>
        public readonly PacketParameter DefaultReading;
        internal ConfigurationHolder() {
            // Reading Keys.PrimaryKey triggers the static constructor of Keys first, so the key is
            // set before use; TimestampedPacket(1) gives primary and secondary size 1 through the
            // one argument PacketBase constructor, and the scale is given the interval 0 to 24 in
            // volts.
            DefaultReading = new PacketParameter(Keys.PrimaryKey, 0, 0, true, new TimestampedPacket(1), SignalLevel.MediumHigh, MeasureUnit.Volts, new PercentScale(new Interval(0, 24), MeasureUnit.Volts), new ParameterInfo(Resources2.StringResources.DefaultReadingDescription()));
        }
        /// <summary>
        /// Nested static class, so the resource lookup for the key happens only when Keys is first
        /// touched rather than when ConfigurationHolder loads.
        /// </summary>
        private static class Keys {
            /// <summary>
            /// Readonly static, set once by the static constructor below.
            /// </summary>
            internal static readonly string PrimaryKey;
            static Keys() {
                PrimaryKey = Resources2.StringResources.PrimaryKeyName();
            }
        }
        /// <summary>
        /// Iterator method: the body runs only when the result is enumerated, so it yields whatever
        /// DefaultReading holds at that moment, and each enumeration yields that one reading again.
        /// </summary>
        private IEnumerable<PacketParameter> GetReadings() {
            yield return DefaultReading;
        }
    }
}
