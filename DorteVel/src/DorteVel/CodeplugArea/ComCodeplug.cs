/*
 * Abstract base that holds the settings every radio model's codeplug shares: version and identity
 * numbers, button assignments, menu and tone flags, text messages, zones, networks and several
 * fixed-size tables. Derived classes do all format work. They read from XML text or an
 * over-the-air byte array, write XML, OTA bytes or a list of memory streams, and decode a stream,
 * reading and filling the fields here through the properties. Almost every property stores or
 * returns its value with no range or consistency checks, so validation has to happen in the
 * callers. Clone makes a deep copy by serializing the whole object and reading it back, so the
 * copy shares no lists or arrays with the source.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using DorteVel.Util.Common.Config;
using DorteVel.Util.Common.Control;

namespace DorteVel.CodeplugArea
{
    /// <summary>
    /// Common codeplug class.
    /// </summary>
    [Serializable()]
    public abstract class ComCodeplug : ComConfig, ICloneable
    {
        /// <summary>
        /// Codeplug versions of the releases whose rules Form1 applies. Release 2.10 brought the
        /// per-network revert groups and the one-zone minimum, which Form1 elsewhere gates at 8204
        /// (1.3); release 2.9.8 is the codeplug version before it (1.2).
        /// </summary>
        public enum CpVersion : ushort
        {
            /// <summary>
            /// Each member takes its ushort value from a shared version constant, so a raw
            /// CodeplugVersion value can be cast to CpVersion and compared directly with these
            /// members.
            /// </summary>
            Release2dot9_8 = CODEPLUG_VERSION_ONE_DOT_TWO,
            Release2dot10 = CODEPLUG_VERSION_ONE_DOT_THREE
        }

        #region Common stuff

        // Instantiate these in ComCodeplug beacuse we may omit them when saving the codeplug depends on the board type.
        private int[] genericInputPins = new int[6];
        /// <summary>
        /// Both pin arrays have six slots that start at zero when the object is built. The getters
        /// further down hand out these same arrays, so writing an element changes this codeplug
        /// directly, and a clone gets its own copies.
        /// </summary>
        private int[] genericOutputPins = new int[6];

        /// <summary>
        /// Derived classes parse the XML text into the fields of this object and report success or
        /// failure through the returned result code instead of throwing.
        /// </summary>
        public abstract CommEnum.Result UpdateFromFile(String xmlData);
        /// <summary>
        /// Same role as UpdateFromFile, but the source is the raw over-the-air byte array rather
        /// than XML text.
        /// </summary>
        public abstract CommEnum.Result UpdateFromOtaFile(byte[] otaArray);
        public abstract string ComposeXml();
        public abstract byte[] EncodeForOTA();
        /// <summary>
        /// The cloning flag is passed to the derived encoder. The output is a list of streams, so a
        /// single codeplug can encode into more than one block.
        /// </summary>
        public abstract List<MemoryStream> Encode(bool cloning);
        /// <summary>
        /// Derived classes read the stream back into the fields; the padding flag tells the decoder
        /// how to treat the stream's layout.
        /// </summary>
        public abstract void Decode(MemoryStream ms, bool padding);
        public abstract int GetModelType();

        /// <summary>
        /// Auto-property with no backing logic; it is false until a caller sets it.
        /// </summary>
        public bool IsSaveAsUpgrade { get; set; }

        /// <summary>
        /// Only derived classes can construct this type. The field initializers run first, so every
        /// new codeplug starts with empty lists and fixed-length arrays rather than nulls.
        /// </summary>
        protected ComCodeplug()
        {
        }

        /// <summary>
        /// Deep copy through a serialization round trip: every field reachable from this object is
        /// written to memory and rebuilt, including lists, arrays and nested objects.
        /// </summary>
        public System.Object Clone()
        {
            BinaryFormatter bf = new BinaryFormatter();

            MemoryStream ms = new MemoryStream();
            // Serialization covers the runtime derived type as well. Because the Serializable
            // attribute is not inherited, each derived codeplug class must carry its own
            // Serializable attribute or this call throws.
            bf.Serialize(ms, this);
            // The stream is rewound so that Deserialize reads from the first byte. Without this it
            // would start at the end of what was just written and fail.
            ms.Position = 0;

            // The result has the same runtime derived type as this object but is typed as object,
            // so callers must cast it.
            return bf.Deserialize(ms);
        }

        #endregion


        // Common properties (the 1st byte of LR 0x0000 to 0x11b0)
        private ushort codeplugVersion;
        /// <summary>
        /// Kept as a raw ushort. To test it against a release, cast one side to or from CpVersion.
        /// </summary>
        public ushort CodeplugVersion
        {
            get { return codeplugVersion; }
            set { codeplugVersion = value; }
        }

        private ushort codeplugVersionNewest;
        /// <summary>
        /// A second version value stored separately from CodeplugVersion; nothing in this class
        /// keeps the two in step.
        /// </summary>
        public ushort CodeplugVersionNewest
        {
            get { return codeplugVersionNewest; }
            set { codeplugVersionNewest = value; }
        }

        private ushort firmwareVersion;
        public ushort FirmwareVersion
        {
            get { return firmwareVersion; }
            set { firmwareVersion = value; }
        }

        private ushort hardwareVersion;
        public ushort HardwareVersion
        {
            get { return hardwareVersion; }
            set { hardwareVersion = value; }
        }

        private UInt32 esn;
        /// <summary>
        /// Full 32-bit unsigned range, 0 to 4,294,967,295, stored as given.
        /// </summary>
        public UInt32 Esn
        {
            get { return esn; }
            set { esn = value; }
        }

        private ushort bootloaderVersion;
        public ushort BootloaderVersion
        {
            get { return bootloaderVersion; }
            set { bootloaderVersion = value; }
        }

        #region RESERVED_BYTE

        // Reserved when model XPR4550 only
        private ushort reservedRadioWide;
        /// <summary>
        /// Plain stored value; this class applies it the same way whatever the model is.
        /// </summary>
        public ushort ReservedRadioWide
        {
            get { return reservedRadioWide; }
            set { reservedRadioWide = value; }
        }

        #endregion
        #region OPTIONS_8

        private ushort networkId;
        /// <summary>
        /// 16-bit, so values run from 0 to 65,535, with no check against the NetworkIDs table
        /// below.
        /// </summary>
        public ushort NetworkId
        {
            get { return networkId; }
            set { networkId = value; }
        }

        private UInt32 subscriberId;
        /// <summary>
        /// The regular and OTA subscriber IDs are two independent 32-bit values; changing one does
        /// not touch the other.
        /// </summary>
        public UInt32 SubscriberId
        {
            get { return subscriberId; }
            set { subscriberId = value; }
        }

        private UInt32 otaSubscriberId;
        public UInt32 OtaSubscriberId
        {
            get { return otaSubscriberId; }
            set { otaSubscriberId = value; }
        }

        // 19 bytes - A string of 6 alphanumeric characters plus a NULL terminator for the radio's model number
        private String radioModelNumber;
        /// <summary>
        /// The setter stores any string, including null, and does not enforce the length described
        /// in the comment above.
        /// </summary>
        public String RadioModelNumber
        {
            get { return radioModelNumber; }
            set { radioModelNumber = value; }
        }

        private int radioModelNumberIndex;

        /// <summary>
        /// Independent of RadioModelNumber: setting the index does not change the model string, and
        /// setting the string does not change the index.
        /// </summary>
        public int RadioModelNumberIndex
        {
            get { return radioModelNumberIndex; }
            set { radioModelNumberIndex = value; }
        }

        // 7 bytes - Random alphanumeric characters that are used for pairing the radio and accessory authentication scheme
        private String radioSerialNumber;
        /// <summary>
        /// Like the model number, this is stored as given, with no length or character check.
        /// </summary>
        public String RadioSerialNumber
        {
            get { return radioSerialNumber; }
            set { radioSerialNumber = value; }
        }

        // no size in doc - change the field size to 4 bytes (0 to 4,294,967,295)
        private UInt32 multiGroupId;
        /// <summary>
        /// Because the field is four bytes, any value from 0 to 4,294,967,295 is accepted.
        /// </summary>
        public UInt32 MultiGroupId
        {
            get { return multiGroupId; }
            set { multiGroupId = value; }
        }

        private bool disableAllTones;
        public bool DisableAllTones
        {
            get { return disableAllTones; }
            set { disableAllTones = value; }
        }

        private bool talkPermit;
        public bool TalkPermit
        {
            get { return talkPermit; }
            set { talkPermit = value; }
        }

        private byte revertZoneIndex;
        /// <summary>
        /// A byte index from 0 to 255. It is not checked against Zones.Count, so a stale value can
        /// point past the end of the zone list.
        /// </summary>
        public byte RevertZoneIndex
        {
            get { return revertZoneIndex; }
            set { revertZoneIndex = value; }
        }

        private byte revertContactIndex;
        /// <summary>
        /// This index and RevertSortedContactIndex are kept separately. Nothing here updates one
        /// when the other changes, or when contacts are reordered.
        /// </summary>
        public byte RevertContactIndex
        {
            get { return revertContactIndex; }
            set { revertContactIndex = value; }
        }
        private byte revertSortedContactIndex;
        public byte RevertSortedContactIndex
        {
            get { return revertSortedContactIndex; }
            set { revertSortedContactIndex = value; }
        }
        #endregion

        #region OPTIONS_3

        // forHMTone
        private bool channelFreeTone;
        /// <summary>
        /// The four tone flags in this region are independent booleans with no defaults set beyond
        /// false.
        /// </summary>
        public bool ChannelFreeTone
        {
            get { return channelFreeTone; }
            set { channelFreeTone = value; }
        }

        // forHMTone
        private bool enablePrivacySettings;
        public bool EnablePrivacySettings
        {
            get { return enablePrivacySettings; }
            set { enablePrivacySettings = value; }
        }

        // forHMTone
        private bool preTone;
        public bool PreTone
        {
            get { return preTone; }
            set { preTone = value; }
        }

        // forHMTone
        private bool channelKnobTone;
        public bool ChannelKnobTone
        {
            get { return channelKnobTone; }
            set { channelKnobTone = value; }
        }

        #endregion

        #region TEXT_MESSAGES

        // Text Messages
        public byte TextMessageCount
        {
            // Computed from the live list each time it is read. The byte cast wraps above 255, so
            // a list of 256 messages reports 0 and 300 reports 44.
            get { return (byte)textMessages.Count; }
        }

        private List<String> textMessages = new List<String>();
        /// <summary>
        /// Returns the live list, so adding or removing through it changes TextMessageCount and
        /// TextMessage at once.
        /// </summary>
        public List<String> TextMessages
        {
            get { return textMessages; }
        }

        /// <summary>
        /// Indexes the list directly. An index at or beyond the current count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public String TextMessage(byte msgIndex)
        {
            return textMessages[msgIndex];
        }

        #endregion

        #region ZONES

        private List<CpZone> zones = new List<CpZone>();
        /// <summary>
        /// Live list with no setter: callers edit its contents but cannot replace it, so references
        /// taken earlier stay valid.
        /// </summary>
        public List<CpZone> Zones
        {
            get { return zones; }
        }

        /// <summary>
        /// Same direct indexing as TextMessage, so it throws for an index at or beyond Zones.Count.
        /// </summary>
        public CpZone Zone(byte zoneIndex)
        {
            return zones[zoneIndex];
        }

        #endregion

        #region CODEPLUG_CRC

        // CRC of codeplug bytes
        private UInt32 codeplugCrc;

        /// <summary>
        /// Only stores a value; it is not recomputed when other fields change, so it is only
        /// current if whoever changes the fields also updates it.
        /// </summary>
        public UInt32 CodeplugCrc
        {
            get { return codeplugCrc; }
            set { codeplugCrc = value; }
        }

        // The content of the file (without the file header [8 bytes]) CRC-32
        protected UInt32 fileCrc;

        // The file header (8 bytes) CRC-16
        protected UInt16 fileHeaderCrc;

        // CPS error related
        private UInt32 errorCount;

        #endregion

        #region OPTIONS_5

        /// <summary>
        /// UInt16, so at most 65,535; read as milliseconds, as the tag suggests, that is about 65.5
        /// seconds.
        /// </summary>
        private UInt16 erShortPressDuration; // spanMs
        public UInt16 ErShortPressDuration
        {
            get { return erShortPressDuration; }
            set { erShortPressDuration = value; }
        }

        /// <summary>
        /// Same 16-bit range as the short-press duration. No ordering between the two durations is
        /// enforced.
        /// </summary>
        private UInt16 longPressDuration; // spanMs
        public UInt16 LongPressDuration
        {
            get { return longPressDuration; }
            set { longPressDuration = value; }
        }

        #endregion

        #region programmableButton

        // fixButton
        private byte orangeButtonShortPress;
        /// <summary>
        /// Each button has separate short-press and long-press codes held as raw bytes. This class
        /// does no mapping or validation, so any value from 0 to 255 is kept.
        /// </summary>
        public byte OrangeButtonShortPress
        {
            get { return orangeButtonShortPress; }
            set { orangeButtonShortPress = value; }
        }

        // fixButton
        private byte orangeButtonLongPress;
        public byte OrangeButtonLongPress
        {
            get { return orangeButtonLongPress; }
            set { orangeButtonLongPress = value; }
        }

        // fixButton
        private byte sideButton1ShortPress;
        public byte SideButton1ShortPress
        {
            get { return sideButton1ShortPress; }
            set { sideButton1ShortPress = value; }
        }

        private byte sideButton1LongPress;
        public byte SideButton1LongPress
        {
            get { return sideButton1LongPress; }
            set { sideButton1LongPress = value; }
        }

        // fixButton
        private byte sideButton2ShortPress;
        public byte SideButton2ShortPress
        {
            get { return sideButton2ShortPress; }
            set { sideButton2ShortPress = value; }
        }

        // fixButton
        private byte sideButton2LongPress;
        public byte SideButton2LongPress
        {
            get { return sideButton2LongPress; }
            set { sideButton2LongPress = value; }
        }

        // fixButton
        private byte sideButton3ShortPress;
        public byte SideButton3ShortPress
        {
            get { return sideButton3ShortPress; }
            set { sideButton3ShortPress = value; }
        }

        // fixButton
        private byte sideButton3LongPress;
        public byte SideButton3LongPress
        {
            get { return sideButton3LongPress; }
            set { sideButton3LongPress = value; }
        }

        // PF Button
        private byte frontButton1ShortPress;
        /// <summary>
        /// Front buttons follow the same short- and long-press byte pattern as the orange and side
        /// buttons above.
        /// </summary>
        public byte FrontButton1ShortPress
        {
            get { return frontButton1ShortPress; }
            set { frontButton1ShortPress = value; }
        }

        // PF Button
        private byte frontButton1LongPress;
        public byte FrontButton1LongPress
        {
            get { return frontButton1LongPress; }
            set { frontButton1LongPress = value; }
        }

        // PF Button
        private byte frontButton2ShortPress;
        public byte FrontButton2ShortPress
        {
            get { return frontButton2ShortPress; }
            set { frontButton2ShortPress = value; }
        }

        // PF Button
        private byte frontButton2LongPress;
        public byte FrontButton2LongPress
        {
            get { return frontButton2LongPress; }
            set { frontButton2LongPress = value; }
        }

        // PF Button
        private byte frontButton3ShortPress;
        public byte FrontButton3ShortPress
        {
            get { return frontButton3ShortPress; }
            set { frontButton3ShortPress = value; }
        }

        // PF Button
        private byte frontButton3LongPress;
        public byte FrontButton3LongPress
        {
            get { return frontButton3LongPress; }
            set { frontButton3LongPress = value; }
        }

        // appButton
        private byte frontButton4ShortPress;
        public byte FrontButton4ShortPress
        {
            get { return frontButton4ShortPress; }
            set { frontButton4ShortPress = value; }
        }

        // appButton
        private byte frontButton4LongPress;
        public byte FrontButton4LongPress
        {
            get { return frontButton4LongPress; }
            set { frontButton4LongPress = value; }
        }

        // whichOrangeBtn accessory
        private byte accessoryOrangeButtonShortPress;
        /// <summary>
        /// Accessory button codes are stored separately from the radio's own buttons, with one
        /// short- and one long-press byte for each accessory button.
        /// </summary>
        public byte AccessoryOrangeButtonShortPress
        {
            get { return accessoryOrangeButtonShortPress; }
            set { accessoryOrangeButtonShortPress = value; }
        }

        // whichOrangeBtn accessory
        private byte accessoryOrangeButtonLongPress;
        public byte AccessoryOrangeButtonLongPress
        {
            get { return accessoryOrangeButtonLongPress; }
            set { accessoryOrangeButtonLongPress = value; }
        }

        // Accessory No Dot
        private byte accessoryNoDotButtonShortPress;
        public byte AccessoryNoDotButtonShortPress
        {
            get { return accessoryNoDotButtonShortPress; }
            set { accessoryNoDotButtonShortPress = value; }
        }

        // Accessory No Dot
        private byte accessoryNoDotButtonLongPress;
        public byte AccessoryNoDotButtonLongPress
        {
            get { return accessoryNoDotButtonLongPress; }
            set { accessoryNoDotButtonLongPress = value; }
        }

        // Accessory 1DOT
        private byte accessory1DotButtonShortPress;
        public byte Accessory1DotButtonShortPress
        {
            get { return accessory1DotButtonShortPress; }
            set { accessory1DotButtonShortPress = value; }
        }

        // Accessory 1DOT
        private byte accessory1DotButtonLongPress;
        public byte Accessory1DotButtonLongPress
        {
            get { return accessory1DotButtonLongPress; }
            set { accessory1DotButtonLongPress = value; }
        }

        // Accessory 2DOT
        private byte accessory2DotButtonShortPress;
        public byte Accessory2DotButtonShortPress
        {
            get { return accessory2DotButtonShortPress; }
            set { accessory2DotButtonShortPress = value; }
        }

        // Accessory 2DOT
        private byte accessory2DotButtonLongPress;
        public byte Accessory2DotButtonLongPress
        {
            get { return accessory2DotButtonLongPress; }
            set { accessory2DotButtonLongPress = value; }
        }

        #endregion

        #region ONE_TOUCH_CALLS

        /// <summary>
        /// Six slots that start as null until derived code fills them. The getter returns the array
        /// itself, so callers replace or edit elements in place.
        /// </summary>
        private CpOneTouchCall[] oneTouchCalls = new CpOneTouchCall[6];
        public CpOneTouchCall[] OneTouchCalls
        {
            get { return oneTouchCalls; }
        }

        #endregion

        #region GENERIC_I/O

        /// <summary>
        /// Exposes the six-slot array created at the top of the class. There is no setter, so the
        /// array length stays fixed.
        /// </summary>
        public int[] GenericInputPins
        {
            get { return genericInputPins; }
        }
        public int[] GenericOutputPins
        {
            get { return genericOutputPins; }
        }

        #endregion

        #region HORN_LIGHTS

        private byte hornLightsAlarm;
        public byte HornLightsAlarm
        {
            get { return hornLightsAlarm; }
            set { hornLightsAlarm = value; }
        }

        // 0=30s, 1=60s, 2=line
        private byte hornLightsDuration;
        /// <summary>
        /// Any byte value is stored, including values outside the listed codes.
        /// </summary>
        public byte HornLightsDuration
        {
            get { return hornLightsDuration; }
            set { hornLightsDuration = value; }
        }

        /// <summary>
        /// Plain stored byte with no range check.
        /// </summary>
        private byte hornLightsDelayTime;
        public byte HornLightsDelayTime
        {
            get { return hornLightsDelayTime; }
            set { hornLightsDelayTime = value; }
        }
        #endregion

        #region OPTIONS_1

        private byte menuHangTime;
        /// <summary>
        /// Byte range, 0 to 255, with no validation.
        /// </summary>
        public byte MenuHangTime
        {
            get { return menuHangTime; }
            set { menuHangTime = value; }
        }

        private bool menuTextMessage;
        /// <summary>
        /// Each menu and contacts flag from here on is an independent boolean; enabling one does
        /// not imply or clear any other.
        /// </summary>
        public bool MenuTextMessage
        {
            get { return menuTextMessage; }
            set { menuTextMessage = value; }
        }

        private bool contactsCallAlert;
        public bool ContactsCallAlert
        {
            get { return contactsCallAlert; }
            set { contactsCallAlert = value; }
        }

        private bool contactsEdit;
        public bool ContactsEdit
        {
            get { return contactsEdit; }
            set { contactsEdit = value; }
        }

        private bool contactsRingStyle;

        private bool contactsManualDial;
        public bool ContactsManualDial
        {
            get { return contactsManualDial; }
            set { contactsManualDial = value; }
        }

        private bool contactsRadioCheck;
        public bool ContactsRadioCheck
        {
            get { return contactsRadioCheck; }
            set { contactsRadioCheck = value; }
        }

        private bool contactsRemoteMonitor;
        public bool ContactsRemoteMonitor
        {
            get { return contactsRemoteMonitor; }
            set { contactsRemoteMonitor = value; }
        }

        private bool menuScan;
        public bool MenuScan
        {
            get { return menuScan; }
            set { menuScan = value; }
        }

        private bool menuEditList;
        public bool MenuEditList
        {
            get { return menuEditList; }
            set { menuEditList = value; }
        }

        private bool contactsRadioEnable;
        public bool ContactsRadioEnable
        {
            get { return contactsRadioEnable; }
            set { contactsRadioEnable = value; }
        }

        private bool contactsRadioDisable;
        public bool ContactsRadioDisable
        {
            get { return contactsRadioDisable; }
            set { contactsRadioDisable = value; }
        }

        private bool callLogMissedCalls;
        public bool CallLogMissedCalls
        {
            get { return callLogMissedCalls; }
            set { callLogMissedCalls = value; }
        }

        private bool callLogAnsweredCalls;
        public bool CallLogAnsweredCalls
        {
            get { return callLogAnsweredCalls; }
            set { callLogAnsweredCalls = value; }
        }

        private bool callLogOutgoingCalls;
        public bool CallLogOutgoingCalls
        {
            get { return callLogOutgoingCalls; }
            set { callLogOutgoingCalls = value; }
        }

        private bool utilitiesTonesAlerts;
        public bool UtilitiesTonesAlerts
        {
            get { return utilitiesTonesAlerts; }
            set { utilitiesTonesAlerts = value; }
        }

        private bool utilitiesPower;
        public bool UtilitiesPower
        {
            get { return utilitiesPower; }
            set { utilitiesPower = value; }
        }

        private bool utilitiesBacklight;
        public bool UtilitiesBacklight
        {
            get { return utilitiesBacklight; }
            set { utilitiesBacklight = value; }
        }

        private bool utilitiesHornLights;
        public bool UtilitiesHornLights
        {
            get { return utilitiesHornLights; }
            set { utilitiesHornLights = value; }
        }

        // forGrantMic
        private bool utilitiesIntroScreen;
        /// <summary>
        /// Stored like the other utility flags; nothing here ties it to a model.
        /// </summary>
        public bool UtilitiesIntroScreen
        {
            get { return utilitiesIntroScreen; }
            set { utilitiesIntroScreen = value; }
        }

        // forGrantMic
        private bool utilitiesKeypadLock;
        public bool UtilitiesKeypadLock
        {
            get { return utilitiesKeypadLock; }
            set { utilitiesKeypadLock = value; }
        }

        // forHMTone
        private bool utilitiesLedIndicator;
        public bool UtilitiesLedIndicator
        {
            get { return utilitiesLedIndicator; }
            set { utilitiesLedIndicator = value; }
        }

        // forHMTone
        private bool utilitiesPrivacy;
        public bool UtilitiesPrivacy
        {
            get { return utilitiesPrivacy; }
            set { utilitiesPrivacy = value; }
        }

        /// <summary>
        /// Plain counter with a public setter. Nothing in this class increments or resets it.
        /// </summary>
        public UInt32 ErrorCount
        {
            get { return errorCount; }
            set { errorCount = value; }
        }

        // forHMTone
        private bool utilitiesManDownAlarm;
        public bool UtilitiesManDownAlarm
        {
            get { return utilitiesManDownAlarm; }
            set { utilitiesManDownAlarm = value; }
        }

        // forBeacon
        private bool utilitiesBeacon;
        public bool UtilitiesBeacon
        {
            get { return utilitiesBeacon; }
            set { utilitiesBeacon = value; }
        }

        // forHmGen4
        private bool ringStyle;
        public bool RingStyle
        {
            get { return ringStyle; }
            set { ringStyle = value; }
        }

        // forHmGen4
        public bool phoneManualDial = false;
        /// <summary>
        /// The public field and this property read and write the same storage, so a change made
        /// through either one is seen by both.
        /// </summary>
        public bool PhoneManualDial
        {
            get { return phoneManualDial; }
            set { phoneManualDial = value; }
        }

        // forHmGen4 notice that this is a "independent" flag, so not combined in the ONE_TOUCH_CALLS code
        public bool textMessageAlert = false;
        /// <summary>
        /// Same field-plus-property pairing as PhoneManualDial, starting as false.
        /// </summary>
        public bool TextMessageAlert
        {
            get { return textMessageAlert; }
            set { textMessageAlert = value; }
        }

        // forRoaming
        public bool roamRequest = false;
        /// <summary>
        /// Starts as false and shares its storage with the public field above.
        /// </summary>
        public bool RoamRequest
        {
            get { return roamRequest; }
            set { roamRequest = value; }
        }

        #endregion

        #region DR
        private List<ComboBoxItems> drGroupList = new List<ComboBoxItems>();
        /// <summary>
        /// Live list with no setter; callers fill and clear it in place.
        /// </summary>
        public List<ComboBoxItems> DrGroupList
        {
            get { return drGroupList; }
        }

        #region NETWORK ID 

        // forHMNetworks
        private int[] networkIDs = new int[16];
        /// <summary>
        /// Sixteen slots that start at zero. Assigning a new array to the property has no effect,
        /// so callers must write individual elements.
        /// </summary>
        public int[] NetworkIDs
        {
            get { return networkIDs; }
            set { }
        }

        #endregion

        #region VOICE ANNOUNCEMENT LIST 
        // forHMAnnouncement
        private string[] voiceAnnouncementFileList = new string[100];
        /// <summary>
        /// One hundred slots that start as null, with the same property behavior as NetworkIDs:
        /// only element writes take effect.
        /// </summary>
        public string[] VoiceAnnouncementFileList
        {
            get { return voiceAnnouncementFileList; }
            set { }
        }

        #endregion

        #region ACTION LIST ASSIGNMENT
        // forHMActionlist
        private string[] actionListAssignment = new string[9];
        /// <summary>
        /// Nine slots that start as null. As with the tables above, only element writes change the
        /// stored values.
        /// </summary>
        public string[] ActionListAssignment
        {
            get { return actionListAssignment; }
            set { }
        }

        #endregion

        private List<CpNetwork> networks = new List<CpNetwork>();
        /// <summary>
        /// Live list of networks with no setter, so it can never be replaced with null.
        /// </summary>
        public List<CpNetwork> Networks
        {
            get { return networks; }
        }


        private List<ComboBoxItems> defaultRevertGroupList = new List<ComboBoxItems>();
        /// <summary>
        /// Filled and read in place, like DrGroupList, with no setter.
        /// </summary>
        public List<ComboBoxItems> DefaultRevertGroupList
        {
            get { return defaultRevertGroupList; }
        }
        #endregion

        #region ENABLE_CHANNEL_UP/CHANNEL_DOWN_KNOB

        // forEncChDown
        private bool enableChannelUpDownViaKnob;
        /// <summary>
        /// Plain boolean, false until set.
        /// </summary>
        public bool EnableChannelUpDownViaKnob
        {
            get { return enableChannelUpDownViaKnob; }
            set { enableChannelUpDownViaKnob = value; }
        }

        #endregion

        #region CALL_ALERT_TONE_DURATION

        // forCallAlertToneDur
        private byte callAlertDutation;
        /// <summary>
        /// Backs onto the callAlertDutation field and accepts any byte value.
        /// </summary>
        public byte CallAlertDuration
        {
            get { return callAlertDutation; }
            set { callAlertDutation = value; }
        }

        #endregion

        #region TEXT_MESSAGE_ALERT_TONE_DURATION

        // forTextMessageAlertToneDur
        private byte textMessageAlertToneDuration;
        /// <summary>
        /// Byte range, 0 to 255, stored without checks.
        /// </summary>
        public byte TextMessageAlertToneDuration
        {
            get { return textMessageAlertToneDuration; }
            set { textMessageAlertToneDuration = value; }
        }

        #endregion

        #region KNOB_PRESS_DURATION

        // forKnobPress
        private UInt16 knobPressDuration;
        /// <summary>
        /// UInt16, so at most 65,535, with no relation enforced to the other press durations.
        /// </summary>
        public UInt16 KnobPressDuration
        {
            get { return knobPressDuration; }
            set { knobPressDuration = value; }
        }

        #endregion

        #region HM RESOURCE

        private bool hmResource;
        /// <summary>
        /// Plain boolean that this class stores but never reads.
        /// </summary>
        public bool HmResource
        {
            get { return hmResource; }
            set { hmResource = value; }
        }

        #endregion

        #region ENHANCED GPS

        private bool enhancedGPS;
        /// <summary>
        /// Plain boolean, false until set.
        /// </summary>
        public bool EnhancedGPS
        {
            get { return enhancedGPS; }
            set { enhancedGPS = value; }
        }

        #endregion

        /// <summary>
        /// Each derived codeplug supplies the default ring style for the contact it is given, so
        /// the default can differ by model.
        /// </summary>
        protected abstract void setRingStyleDefault(CpContact contact);
    }
}
