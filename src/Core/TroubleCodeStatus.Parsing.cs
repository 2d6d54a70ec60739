using System;
using System.Collections.Generic;
using App;

namespace Core
{
    public partial class TroubleCodeStatus
    {
        /// <summary>
        /// The letters of the four code systems, by the two highest bits of the first code byte.
        /// </summary>
        private static readonly char[] SystemLetters = { 'P', 'C', 'B', 'U' };

        private static readonly TroubleCodeType[] SystemTypes = { TroubleCodeType.PowerTrain, TroubleCodeType.Chassis, TroubleCodeType.Body, TroubleCodeType.Network };

        /// <summary>
        /// The code bytes as the vehicle sent them.
        /// </summary>
        public byte[] Code
        {
            get { return code; }
        }

        public TroubleCodeType CodeType
        {
            get { return codeType; }
        }

        /// <summary>
        /// Whether the code is stored, pending or permanent.
        /// </summary>
        public TroubleCodeStatus3 StorageStatus
        {
            get { return storageStatus; }
        }

        /// <summary>
        /// The text that describes the code.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// The code as it is written, such as P0133; a third byte follows as two hex digits after
        /// a dash.
        /// </summary>
        public string DisplayCode
        {
            get { return Format(code); }
        }

        internal string alve
        {
            get { return DisplayCode; }
        }

        /// <summary>
        /// Reads the trouble codes of a service 03, 07 or 0A answer (the bytes after the service
        /// byte). Codes come in pairs of bytes; an odd count means the answer starts with the
        /// number of codes (CAN), which is skipped. Pairs of zero pad a frame and are no codes.
        /// </summary>
        internal static TroubleCodeList Parse(byte[] data, TroubleCodeStatus3 storageStatus, MacAddress address)
        {
            TroubleCodeList codes = new TroubleCodeList();
            for (int at = data.Length % 2; at + 1 < data.Length; at += 2)
            {
                if (data[at] == 0 && data[at + 1] == 0)
                {
                    continue;
                }
                byte[] pair = { data[at], data[at + 1] };
                string name = Format(pair);
                string description = TroubleCodeKey.LocalizedDescription(System.Text.Encoding.ASCII.GetBytes(name));
                codes.Add(new TroubleCodeStatus(pair, SystemTypes[pair[0] >> 6], name, description, description, storageStatus, address, StringTable.StandardFriendlyName(), (byte)codes.Count));
            }
            return codes;
        }

        private static string Format(byte[] code)
        {
            string text = SystemLetters[code[0] >> 6] + ((code[0] >> 4) & 0x03).ToString() + (code[0] & 0x0F).ToString("X") + code[1].ToString("X2");
            return code.Length == 3 ? text + "-" + code[2].ToString("X2") : text;
        }
    }

    /// <summary>
    /// The trouble codes of one answer or one module.
    /// </summary>
    public class TroubleCodeList : List<TroubleCodeStatus>
    {
    }
}
