/*
 * Describes one trouble code with its type, names, texts, storage status and the MacAddress it
 * came from. The constructor checks the raw code before storing anything, so every instance holds
 * a non-null code of two or three bytes. Empty stands for no trouble code and is built through
 * that same check in the static constructor. ToString joins DisplayCode and Text using a format
 * read from StringTable.
 */
using System;
using App;

namespace Core
{
    /// <summary>
    /// Describes a trouble code and its status.
    /// </summary>
    public partial class TroubleCodeStatus
    {
        /// <summary>
        /// An object representing no trouble code.
        /// </summary>
        public static readonly TroubleCodeStatus Empty;
        private readonly byte[] code;
        private readonly TroubleCodeType codeType;
        private readonly string name;
        private readonly string description;
        private string text;
        private string extendedText;
        private readonly TroubleCodeStatus3 storageStatus;
        private readonly MacAddress address;
        private readonly string friendlyName;
        private readonly byte index;
        private bool isSelected;
        private bool isDuplicate;

        internal TroubleCodeStatus(byte[] code, TroubleCodeType codeType, string name, string description, string text, TroubleCodeStatus3 storageStatus, MacAddress address, string friendlyName, byte index)
        {
            if (code == null)
            {
                throw new ArgumentNullException(StringTable.Protocol_SettingNull());
            }
            // Only lengths 2 and 3 pass; a 1-byte or 4-byte code throws ArgumentException with the
            // length put into the message.
            if (code.Length != 2 && code.Length != 3)
            {
                throw new ArgumentException(string.Format(StringTable.Protocol_SettingInvalidDataLength(), code.Length));
            }
            this.code = code;
            this.codeType = codeType;
            this.name = name;
            this.description = description;
            // Text is set through its property, unlike the other values, which go straight into
            // their fields.
            Text = text;
            this.storageStatus = storageStatus;
            this.address = address;
            this.friendlyName = friendlyName;
            this.index = index;
        }

        /// <summary>
        /// Returns the code and its text.
        /// </summary>
        /// <returns>
        /// A <see langword="string"/> representing the object.
        /// </returns>
        public override string ToString()
        {
            return string.Format(StringTable.TroubleCodeStatusFormat(), DisplayCode, Text);
        }

        static TroubleCodeStatus()
        {
            // The code array is two bytes long, so it passes the length check in the constructor.
            Empty = new TroubleCodeStatus(new byte[2], TroubleCodeType.None, WelmeBex.Resources.General.Strings.NoneText, string.Empty, WelmeBex.Resources.General.Strings.NoTroubleCodesText, TroubleCodeStatus3.None, new MacAddress(0), StringTable.StandardFriendlyName(), 0);
        }
    }
}
