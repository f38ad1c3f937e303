using System;

namespace DorteVel.Util.Common.Config
{
    /// <summary>
    /// common config
    /// </summary>
    [Serializable]
    public class ComConfig
    {
        /// <summary>
        /// Constant value unassigned
        /// </summary>
        public const int UNASSIGNED = 255;

        /// <summary>
        /// Constant value revert zone none
        /// </summary>
        public const int REVERT_ZONE_NONE = 255;

        /// <summary>
        /// Constant value multi group
        /// </summary>
        public const int REVERT_ZONE_MULTIGROUP = 254;

        /// <summary>
        /// Constant value network ids
        /// </summary>
        public const int MAX_NETWORK_IDS = 16;

        /// <summary>
        /// Constant value num buttons
        /// </summary>
        public const int MAX_NUM_BUTTONS = 100;

        /// <summary>
        /// Constant value num action assignments
        /// </summary>
        public const int NUM_ACTION_ASSIGNMENTS = 9;

        /// <summary>
        /// Constant value zero byte
        /// </summary>
        public const byte ZERO_BYTE = 0;

        /// <summary>
        /// Constant value max site number
        /// </summary>
        public const int MAX_SITE_NUMBER = 70;

        /// <summary>
        /// Constant value max site id
        /// </summary>
        public const int MAX_SITEID = 100;

        /// <summary>
        /// Constant value Max matrix Onedot three site number
        /// </summary>
        public const int MAX_MATRIX_ONEDOTTHREE_SITE_NUMBER = 35;

        /// <summary>
        /// Constant value min site number
        /// </summary>
        public const int MIN_SITE_NUMBER = 1;

        /// <summary>
        /// Constant value csa radio model num1
        /// </summary>
        public const string CSA_RADIO_MODEL_NUM1 = "H55UCH9LB3AN";

        /// <summary>
        /// Constant value csa radio model num2
        /// </summary>
        public const string CSA_RADIO_MODEL_NUM2 = "H55UCH9LB3BN";

        /// <summary>
        /// Constant value text network id
        /// </summary>
        public const string NETWORK_ID_TEXT = "Network ID ";

        /// <summary>
        /// Constant value default Multigroup_id
        /// </summary>
        public const int DEFAULT_MULTIGROUP_ID = 1000;

        /// <summary>
        /// Constant value max Multigroup_id
        /// </summary>
        public const int MAX_MULTIGROUP_ID = 0xFFFC9F;

        /// <summary>
        /// Constant value min Multigroup_id
        /// </summary>
        public const int MIN_MULTIGROUP_ID = 0;

        /// <summary>
        /// Constant value default network id
        /// </summary>
        public const int DEFAULT_NETWORK_ID = 0;

        /// <summary>
        /// Constant value max zone scan count
        /// </summary>
        public const int MAX_ZONE_SCAN_COUNT = 16;

        /// <summary>
        /// Constant value max contacts
        /// </summary>
        public const int MAX_CONTACTS_200C = 100;
        /// <summary>
        /// The contact limit for the 200B variant is 50, half of the 100 allowed by
        /// MAX_CONTACTS_200C above. Code that sizes contact lists or checks contact counts must
        /// pick the constant that matches the model.
        /// </summary>
        public const int MAX_CONTACTS_200B = 50;

        /// <summary>
        /// Constant value max time slot index size
        /// </summary>
        public const int MAX_SLOT_NUMBER = 2;

        /// <summary>
        /// Constant value minimum time slot index size
        /// </summary>
        public const int MIN_SLOT_NUMBER = 1;

        /// <summary>
        /// Constant value max color code size
        /// </summary>
        public const int MAX_CC_NUMBER = 15;

        /// <summary>
        /// Constant value minimum color code size
        /// </summary>
        public const int MIN_CC_NUMBER = 0;

        /// <summary>
        /// Constant value hex ff
        /// </summary>
        public const byte HEX_FF = 0xFF;

        /// <summary>
        /// Constant value Matrix OB Firmware File Type
        /// </summary>
        public const byte MATRIX_OB_FIRMWARE_TYPE = 0x01;

        /// <summary>
        /// Constant value Frequency File Type
        /// </summary>
        public const byte FREQUENCY_FILE_TYPE = 0x02;

        /// <summary>
        /// Constant value Matrix OB Firmware Enhanced Header Type
        /// </summary>
        public const byte MARTRIX_OB_FIRMWARE_ENHANCED_HEADER_TYPE = 0x0A;

        /// <summary>
        /// Constant value Frequency File Enhanced Header Type
        /// </summary>
        public const byte FREQUENCY_FILE_ENHANCED_HEADER_TYPE = 0x0B;

        /// <summary>
        /// Constant value Codeplug Enhanced Header Type
        /// </summary>
        public const byte CODEPLUG_ENHANCED_HEADER_TYPE = 0x09;

        /// <summary>
        /// Constant value Paradise OB Firmware
        /// </summary>
        public const byte PARADISE_OB_FIRMWARE = 0x11;

        /// <summary>
        /// Constant value Mobile Matrix Key
        /// </summary>
        public const string MOBILE_MATRIX = "M27";

        /// <summary>
        /// Constant value Mobile Paradise Key
        /// </summary>
        public const string MOBILE_PARADISE = "M28";

        /// <summary>
        /// Constant value Portable Matrix Key
        /// </summary>
        public const string PORTABLE_MATRIX = "H55";

        /// <summary>
        /// Constant value Portable Paradise Key
        /// </summary>
        public const string PORTABLE_PARADISE = "H56";

        /// <summary>
        /// Constant value Malta Paradise Key
        /// </summary>
        public const string MALTA_PARADISE = "H81";

        /// <summary>
        /// Constant value Mobile Matrix Series Key
        /// </summary>
        public const string MOBILE_MATRIX_SERIES = "27";

        /// <summary>
        /// Constant value Mobile Paradise Series Key
        /// </summary>
        public const string MOBILE_PARADISE_SERIES = "28";

        /// <summary>
        /// Constant value Portable Matrix Series Key
        /// </summary>
        public const string PORTABLE_MATRIX_SERIES = "55";

        /// <summary>
        /// Constant value Portable Paradise Series Key
        /// </summary>
        public const string PORTABLE_PARADISE_SERIES = "56";

        /// <summary>
        /// Constant value Portable Key
        /// </summary>
        public const string PORTABLE = "H";

        /// <summary>
        /// Constant value for Mobile Keys
        /// </summary>
        public const string Mobile = "M";

        /// <summary>
        /// Constant value to get Six one touch calls
        /// </summary>
        public const int MAX_ONE_TOUCH_CALLS = 6;

        /// <summary>
        /// Constant value to get maximum zones
        /// </summary>
        public const int MAX_ZONES = 16;

        /// <summary>
        /// Constant value to get maximum knob positions
        /// </summary>
        public const int MAX_KNOB_POSITIONS = 16;

        /// <summary>
        /// Constant value to get alias size
        /// </summary>
        public const int ALIAS_SIZE = 17;

        /// <summary>
        /// Constant value to get text message size
        /// </summary>
        public const int TEXT_MESSAGE_SIZE = 138;

        /// <summary>
        /// Constant value to get Paradise Text message Size
        /// </summary>
        public const int PARADISE_TEXT_MESSAGE_SIZE = 279;

        /// <summary>
        /// Constant value to get maximum text messages
        /// </summary>
        public const int MAX_TEXT_MESSAGES = 10;

        /// <summary>
        /// Constant value to get contact size
        /// </summary>
        public const int CONTACT_SIZE = 27;

        /// <summary>
        /// Constant value to get contact size
        /// </summary>
        public const int PARADISE_CONTACT_SIZE = 44;

        /// <summary>
        /// Constant value minimum 1.0 firmware version
        /// </summary>
        public const int MIN_1_0A_FIRMWARE_VERSION = 10240;

        /// <summary>
        /// Constant value minimum 1.1 firmware version
        /// </summary>
        public const int FIRMWARE_VERSION_MINIMUM_1_1 = 11264;

        /// <summary>
        /// Constant value minimum OTA CP firmware version
        /// </summary>
        public const int FIRMWARE_VERSION_MINIMUM_OTA_CP = 11289;

        /// <summary>
        /// Constant value minimum MAN DOWN firmware version
        /// </summary>

        public const int FIRMWARE_VERSION_MINIMUM_MAN_DOWN = 11294;

        /// <summary>
        /// Constant value minimum 1.4 firmware version for Matrix
        /// </summary>
        public const int FIRMWARE_VERSION_MATRIX_MINIMUM_1_4 = 14336;

        /// <summary>
        /// Constant value minimum 1.4 firmware version for Paradise
        /// </summary>
        public const int FIRMWARE_VERION_PARADISE_MINIMUM_1_4 = 8192;

        /// <summary>
        /// Constant value codeplug version 1.0
        /// </summary>
        public const int CODEPLUG_VERSION_1_0 = 8198;

        /// <summary>
        /// Constant value codeplug version 1.0a
        /// </summary>
        public const int CODEPLUG_VERSION_1_0A = 8199;

        /// <summary>
        /// Constant value codeplug version 1.1a
        /// </summary>
        public const int CODEPLUG_VERSION_GPIO = 8200;

        /// <summary>
        /// Constant value codeplug version 1.1b OTA CP
        /// </summary>
        public const int CODEPLUG_VERSION_OTA_CP = 8201;

        /// <summary>
        /// Constant value codeplug version 1.1c MAN DOWN
        /// </summary>
        public const int CODEPLUG_VERSION_MAN_DOWN = 8202;

        /// <summary>
        /// Constant value codeplug version 1.2
        /// </summary>
        public const int CODEPLUG_VERSION_ONE_DOT_TWO = 8203;

        /// <summary>
        /// Constant value codeplug version 1.3
        /// </summary>
        public const int CODEPLUG_VERSION_ONE_DOT_THREE = 8204;

        /// <summary>
        /// Constant value codeplug version 1.4
        /// </summary>
        public const int CODEPLUG_VERSION_ONE_DOT_FOUR = 8205;

        /// <summary>
        /// Constant value codplug version 2.0
        /// </summary>
        public const int CODEPLUG_VERSION_PARADISE = 9217;

        /// <summary>
        /// Constant value to get Hardware Version 1.0A
        /// </summary>
        public const int HARDWARE_VERSION_1_0A = 1;

        /// <summary>
        /// Constant value to get Maximum Scan
        /// </summary>
        public const int MAX_SCAN = 16;

        /// <summary>
        /// Constant value for unassign scan
        /// </summary>
        public const int SCAN_UNASSIGN = 0xFF;

        /// <summary>
        /// Constant value to get Radio Wide Parameters Length
        /// </summary>
        public const int RADIO_WIDE_1_0A_BYTES = 8;

        /// <summary>
        /// Constant value to get Zone Wide Parameters Length
        /// </summary>
        public const int ZONE_WIDE_1_0A_BYTES = 22;

        /// <summary>
        /// Constant value maximum GPIO pins
        /// </summary>
        public const int MAX_GPIO_PINS = 6;

        /// <summary>
        /// Constant for Radio Enhancement File Type
        /// </summary>
        public const byte OPTION_BOARD_CODEPLUG_FILE = 0x09;

        /// <summary>
        /// CPS Version Packet in Header. Octet 1 to 16 are Reserved for Trident Codeplug
        /// Used to skip required octets in the Header while parsing
        /// </summary>
        public const byte TRIDENT_HEADER_LENGTH = 0x10;

        /// <summary>
        /// Default Spare Octets
        /// </summary>
        public const int CODEPLUG_HEADER_RESERVED_BYTES = 6;

        /// <summary>
        /// Option Board Codeplug Header Length
        /// </summary>
        public const int CODEPLUG_HEADER_LENGTH = 16;

        /// <summary>
        /// Radio Wide parameters length
        /// </summary>
        public const int RADIO_WIDE_PARAMETERS_LENGTH = 0x600;

        /// <summary>
        /// Radio Wide parameters length
        /// </summary>
        public const int RADIO_WIDE_PARAMETERS_LENGTH_ONEDOTTHREE = 0x800;

        /// <summary>
        /// Zone Wide parameters length
        /// </summary>
        public const int ZONE_WIDE_PARAMETERS_LENGTH = 0x800;

        /// <summary>
        /// Zone Wide parameters length
        /// </summary>
        public const int ZONE_WIDE_PARAMETERS_LENGTH_ONEDOTTHREE =0xE00;

        /// <summary>
        /// Network Wide parameters length
        /// </summary>
        public const int NETWORK_WIDE_PARAMETERS_LENGTH = 0x200;

        /// <summary>
        /// Network Wide parameters length
        /// </summary>
        public const int NETWORK_WIDE_PARAMETERS_70SITE_LENGTH = 0x400;

        /// <summary>
        /// Destination Type SUID
        /// </summary>
        public const byte DESTINATION_ID_TYPE_SUID = 0x01;

        /// <summary>
        /// XOR Key Length
        /// </summary>
        public const int OTA_XOR_KEY_LENGTH = 8;

        /// <summary>
        /// Constant value Emergency Off button index
        /// </summary>
        public const int EMERGENCY_OFF_BUTTON_INDEX = 25;

        /// <summary>
        /// Constant value Emergency On button index
        /// </summary>
        public const int EMERGENCY_ON_BUTTON_INDEX = 26;

        /// <summary>
        /// Constant value Matrix Enhanced OB Firmware File Type
        /// </summary>
        public const byte MATRIX_ENHANCED_OB_FIRMWARE_TYPE = 0x0A;

        /// <summary>
        /// Constant value Paradise OB Firmware File Type
        /// </summary>
        public const byte PARADISE_OB_FIRWARE_TYPE = 0x11;

        /// <summary>
        /// Constant value Maximum Emergency Button Press Duration of Short Press
        /// </summary>
        public const int MAX_EMERGENCY_SHORT_PRESS_DURATION = 750;

        /// <summary>
        /// Constant value Minimum Emergency Button Press Duration of Short Press
        /// </summary>
        public const int MIN_EMERGENCY_SHORT_PRESS_DURATION = 50;

        /// <summary>
        /// Constant value Default Emergency Button Press Duration of Short Press
        /// </summary>
        public const int DEFAULT_EMERGENCY_SHORT_PRESS_DURATION = 100;

        /// <summary>
        /// Constant value Maximum value for Emergency Long Press Duration
        /// </summary>
        public const int MAX_LONG_PRESS_DURATION = 1000;

        /// <summary>
        /// Constant value Minimum value for Emergency Long Press Duration
        /// </summary>
        public const int MIN_LONG_PRESS_DURATION = 50;

        /// <summary>
        /// Constant value Default Emergency Press Duration of Long Press
        /// </summary>
        public const int DEFAULT_LONG_PRESS_DURATION = 1000;

        /// <summary>
        /// Constant value Channel Down button index
        /// </summary>
        public const int CHANNEL_DOWN_BUTTON_INDEX = 41;

        /// <summary>
        /// Constant value Channel Up button index
        /// </summary>
        public const int CHANNEL_UP_BUTTON_INDEX = 42;

        /// <summary>
        /// Constant value Unassgin button index
        /// </summary>
        public const int UNASSIGN_BUTTON_INDEX = 0;

        /// <summary>
        /// Paradise Alias Size
        /// </summary>
        public const int PARADISE_MAX_ALIAS_SIZE = 34;

        /// <summary>
        /// Paradise Text message Length
        /// </summary>
        public const int PARADISE_MAX_TEXT_MSG_LEN = 558;

        /// <summary>
        /// Paradise Zone Wide Length
        /// </summary>
        public const int PARADISE_ZONE_WIDE_LEN = 0x1600;

        /// <summary>
        /// Paradise Radio Wide Length
        /// </summary>
        public const int PARADISE_RADIO_WIDE_LEN = 0x1800;

        /// <summary>
        /// Paradise Network Wide Length
        /// </summary>
        public const int PARADISE_NETWORK_WIDE_LEN = 0x400;

        /// <summary>
        /// Site ALL call voice id
        /// </summary>
        public const int SITE_ALL_CALL_VOICE_ID = 0xFFFFFF;

        /// <summary>
        /// Data ALL call voice id
        /// </summary>
        public const int DATA_ALL_CALL_ID = 0xFFFCDF;

        /// <summary>
        /// Direct call max id
        /// </summary>
        public const int NORMAL_MAX_CALL_ID = 0xFFFC9F;

        /// <summary>
        /// Constant value for Man Down Timer default
        /// </summary>
        public const int MAN_DOWN_TIMER_DEFAULT = 15;

        /// <summary>
        /// Constant value for MAX Channel in Site
        /// </summary>
        public const int MAX_CHANNELS_PER_SITE = 15;

        /// <summary>
        /// Constant value for Network Frequency File Header Length
        /// </summary>
        public const int NETWORK_FREQ_FILE_HEADER_LENGTH = 0x04;

        /// <summary>
        /// Constant value for Frequency Pair Info Length
        /// </summary>
        public const int FREQ_PAIR_INFO_LENGTH = 0x09;

        /// <summary>
        /// Constant value for CRC Length
        /// </summary>
        public const int CRC_LENGTH = 0x04;

        /// <summary>
        /// Constant value for MAX Channel in Site
        /// </summary>
        public const int MAX_CONTROL_CHANNELS_PER_SITE = 4;

        /// <summary>
        /// Constant value for MAX Zones in Network for Models with Full Display
        /// </summary>
        public const int MAX_ZONES_PER_NETWORK_FULL_DISPLAY_MODELS = 16;

        /// <summary>
        /// Constant value for MAX Zones in Network for Models with Limited Display
        /// </summary>
        public const int MAX_ZONES_PER_NETWORK_LIMITED_DISPLAY_MODELS = 2;

        /// <summary>
        /// Constant value for Radio status version info wait time
        /// </summary>
        public const int RADIO_STATUS_VER_INFO_WAIT_TIME = 2000;

        /// <summary>
        /// Constant value for maximum undo redo list size
        /// </summary>
        public const int MAX_UNDO_REDO_LIST_SIZE = 3;


        #region Frequency Band
        /// <summary>
        /// Constant value UHF band 1 min value
        /// </summary>
        public static readonly decimal MIN_UHF_BAND_1 = 403M;

        /// <summary>
        /// Constant value UHF band 1 max value
        /// </summary>
        public static readonly decimal MAX_UHF_BAND_1 = 470M;

        /// <summary>
        /// Constant field for minimum UHF band 2
        /// </summary>
        public static readonly decimal MIN_UHF_BAND_2 = 450M;

        /// <summary>
        /// Constant field for , maximum UHF band 2
        /// </summary>
        public static readonly decimal MAX_UHF_BAND_2 = 527M;

        /// <summary>
        /// Constant field for minimum VHF
        /// </summary>
        public static readonly decimal MIN_VHF = 136M;

        /// <summary>
        /// Constant field for maximum VHF
        /// </summary>
        public static readonly decimal MAX_VHF = 174M;

        /// <summary>
        /// Constant field for minimum band X
        /// </summary>
        public static readonly decimal MIN_BAND_X = 450M;

        /// <summary>
        /// Constant field for , mximum band X
        /// </summary>
        public static readonly decimal MAX_BAND_X = 527M;

        /// <summary>
        /// Constant field for minimum 800 TX
        /// </summary>
        public static readonly decimal MIN_800_TX = 806M;

        /// <summary>
        /// Constant field for , maximum 800 TX
        /// </summary>
        public static readonly decimal MAX_800_TX = 870M;

        /// <summary>
        /// Constant field for minimum 800 RX
        /// </summary>
        public static readonly decimal MIN_800_RX = 851M;

        /// <summary>
        /// Constant field for Maximum 800 RX
        /// </summary>
        public static readonly decimal MAX_800_RX = 870M;

        /// <summary>
        /// Constant field for minimum 900 TX
        /// </summary>
        public static readonly decimal MIN_900_TX = 896M;

        /// <summary>
        /// Constant field for max 900 TX
        /// </summary>
        public static readonly decimal MAX_900_TX = 941M;

        /// <summary>
        /// Constant field for min 900 RX
        /// </summary>
        public static readonly decimal MIN_900_RX = 935M;

        /// <summary>
        /// Constant field for max 900 RX
        /// </summary>
        public static readonly decimal MAX_900_RX = 941M;

        /// <summary>
        /// Constant value for frequency increases by
        /// </summary>
        public static readonly decimal FR_INCREASE = 0.0125M;

        /// <summary>
        /// Constant value for UHF wide min value
        /// </summary>
        public static readonly decimal MIN_UHF_WIDE = 403.000000M;

        /// <summary>
        /// Constant value for UHF wide max value
        /// </summary>
        public static readonly decimal MAX_UHF_WIDE = 527.000000M;

        /// <summary>
        /// Constant value for UHF 403 to 512 mix value
        /// </summary>
        public static readonly decimal MIN_UHF_403_512 = 403.000000M;

        /// <summary>
        /// Constant value for UHF 403 to 512 max value
        /// </summary>
        public static readonly decimal MAX_UHF_403_512 = 512.000000M;

        /// <summary>
        /// Constant value for UHF 403 to 438 min value
        /// </summary>
        public static readonly decimal MIN_UHF_403_438 = 403.000000M;

        /// <summary>
        /// Constant value for UHF 403 to 438 max value
        /// </summary>
        public static readonly decimal MAX_UHF_403_438 = 438.000000M;

        /// <summary>
        /// Constant value for 300 MHZ min value
        /// </summary>
        public static readonly decimal MIN_300MHZ = 350.000000M;

        /// <summary>
        /// Constant value for 300 MHZ MAX value
        /// </summary>
        public static readonly decimal MAX_300MHZ = 400.000000M;

        #endregion

        /// <summary>
        /// Constant value for application version
        /// </summary>
        public const string APPLICATION_VERSION = "1.40.1.001";
    }
}
