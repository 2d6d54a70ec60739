using AdapterProtocol;
using Core;

namespace ConnectionTypes
{
    /// <summary>The Bluetooth protocol the adapter offers standard OBD apps.</summary>
    internal enum SelectionValue
    {
        [System.ComponentModel.Description("Bluetooth Classic")]
        Classic = 0,
        [System.ComponentModel.Description("Bluetooth Low Energy")]
        LowEnergy = 1
    }

    /// <summary>
    /// Settings the connected adapter keeps in its own memory (read and written with its setting
    /// commands); the adapter takes them when it is reset.
    /// </summary>
    internal class IxtaVelSettings
    {
        private const string PairingPrevention = "STBTPP";
        private const string BluetoothProtocol = "STBTPROT";

        private readonly AdapterSession session;

        internal IxtaVelSettings(AdapterSession session)
        {
            this.session = session ?? throw new NotConnectedException();
        }

        internal bool GetPairingPreventionEnabled() => session.ReadSetting(PairingPrevention) == "1";

        internal void SetPairingPreventionEnabled(bool enabled) => Write(PairingPrevention, enabled ? "1" : "0");

        /// <summary>The adapter's protocol; an answer that is no number gives an undefined value.</summary>
        internal SelectionValue GetStandardOBDBluetoothProtocol() =>
            (SelectionValue)(int.TryParse(session.ReadSetting(BluetoothProtocol), out int value) ? value : -1);

        internal void SetStandardOBDBluetoothProtocol(SelectionValue protocol) => Write(BluetoothProtocol, ((int)protocol).ToString());

        private void Write(string command, string value)
        {
            if (!session.WriteSetting(command, value))
                throw new ProtocolErrorException(command + " " + value);
        }
    }
}
