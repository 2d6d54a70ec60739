using System.Text;

namespace Core
{
    public partial class TroubleCodeKey
    {
        public string Name
        {
            get { return textName; }
        }

        public string Description
        {
            get { return textDescription; }
        }

        public CodeFormat Format
        {
            get { return format; }
        }

        /// <summary>
        /// The generic text of a code by its name (such as P0301): the section of the powertrain
        /// code page for SAE-defined powertrain codes (P0 and P2, by the third character), else
        /// the name of the code's system.
        /// </summary>
        internal static string LocalizedDescription(byte[] name)
        {
            string code = Encoding.ASCII.GetString(name);
            if (code.Length < 3)
            {
                return string.Empty;
            }
            switch (code[0])
            {
                case 'P':
                    if (code[1] == '0' || code[1] == '2')
                    {
                        return EnumDisplay.GetDisplayName(Section(code[2]));
                    }
                    return EnumDisplay.GetDisplayName(TroubleCodeType.PowerTrain);
                case 'C':
                    return EnumDisplay.GetDisplayName(TroubleCodeType.Chassis);
                case 'B':
                    return EnumDisplay.GetDisplayName(TroubleCodeType.Body);
                case 'U':
                    return EnumDisplay.GetDisplayName(TroubleCodeType.Network);
            }
            return string.Empty;
        }

        /// <summary>
        /// 0 to 2 fuel and air metering, 3 ignition, 4 auxiliary emission controls, 5 speed and
        /// idle control, 6 computer and output circuits, 7 to 9 transmission, A onward control
        /// modules.
        /// </summary>
        private static PowerTrainComponent Section(char digit)
        {
            switch (digit)
            {
                case '0':
                case '1':
                case '2':
                    return PowerTrainComponent.AirAndFuelMetering;
                case '3':
                    return PowerTrainComponent.IgnitionSystem;
                case '4':
                    return PowerTrainComponent.AdditionalEmissionControl;
                case '5':
                    return PowerTrainComponent.SpeedAndIdleRegulation;
                case '6':
                    return PowerTrainComponent.ComputerOutputCircuit;
                case '7':
                case '8':
                case '9':
                    return PowerTrainComponent.Transmission;
            }
            return PowerTrainComponent.ControlModules;
        }
    }

    public partial class CodeFormat
    {
        public string Pattern
        {
            get { return pattern; }
        }
    }
}
