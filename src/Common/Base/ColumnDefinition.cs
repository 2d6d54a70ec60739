/*
 * Holds the device type both as a number and as text, along with interface and Android release
 * strings.
 */
namespace Common.Base
{
    internal class ColumnDefinition
    {
        private int BluetoothDeviceType;
        private string BluetoothDeviceTypeAsString;
        private string ActiveCommunicationInterface;
        private string AndroidReleaseVersion;
    }
}
