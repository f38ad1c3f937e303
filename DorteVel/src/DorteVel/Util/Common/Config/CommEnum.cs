/*
 * Defines the numeric codes the configuration code shares: indexes that pick a button function,
 * zone, channel, knob, contact, emergency, scan or one-touch-call item, result states, radio model
 * and RF band codes, and bit masks for zone, knob, contact, general, button and menu settings.
 * Every type is an enum nested in CommEnum, so callers write names such as CommEnum.Result.
 * Several enums reuse member names with different numbers, such as the two zone item lists and the
 * three zone flag sets. A value cast from one enum to a sibling keeps its number, not its meaning.
 */
namespace DorteVel.Util.Common.Config
{
    /// <summary>
    /// Holds only nested enum types, with no fields or methods, so there is nothing to construct or
    /// initialise.
    /// </summary>
    public class CommEnum
    {
        /// <summary>
        /// Values run without gaps from 0 to 52, and Unassigned is 0, so a default or zeroed
        /// ButtonItemIndex reads as Unassigned. The six one-touch entries are consecutive (10 to
        /// 15), so OneTouchCall1 plus 2 gives OneTouchCall3 (12).
        /// </summary>
        public enum ButtonItemIndex
        {
            Unassigned = 0,
            AllAlertTonesOnOff = 1,
            BacklightAutoOnOff = 2,
            BacklightIntensity = 3,
            BatteryIndicator = 4,
            BusyQueueCancellation = 5,
            Contacts = 6,
            HighLowPower = 7,
            KeypadLock = 8,
            ManualDialForPrivate = 9,
            OneTouchCall1 = 10,
            OneTouchCall2 = 11,
            OneTouchCall3 = 12,
            OneTouchCall4 = 13,
            OneTouchCall5 = 14,
            OneTouchCall6 = 15,
            RadioCheck = 16,
            RadioDisable = 17,
            RadioEnable = 18,
            RemoteMonitor = 19,
            RoamRequest = 20,
            SiteLockOnOff = 21,
            TextMessage = 22,
            ZoneSelection = 23,
            ZoneToggle = 24,
            EmergencyOff = 25,
            EmergencyOn = 26,
            ScanOnOff = 27,
            HornLightsOnOff = 28,
            ManDownFeaturesOnOff = 29,
            ManDownFeaturesReset = 30,
            ManDownBeaconOnOff = 31,
            ManDownBeaconReset = 32,
            PrivacyOnOff = 33,
            BluetoothHeadsetAudioSwitch = 34,
            ChannelAnnouncement = 35,
            ActionList = 36,
            BluetoothConnect = 37,
            BluetoothDisconnect = 38,
            BluetoothDiscoverable = 39,
            CallLogAccess = 40,
            ChannelDown = 41,
            ChannelUp = 42,
            DayNightDisplay = 43,
            GPS = 44,
            IntelligentAudio = 45,
            MicGainAGC = 46,
            Noticications = 47,
            PhoneCallMannualDial = 48,
            RingAlertType = 49,
            ToggleExternalPA = 50,
            ToggleInternalPA = 51,
            VoiceAnnouncement = 52,
        };

        /// <summary>
        /// IN_PROGRESS is 0, so a new or zeroed Result reads as in progress rather than as success
        /// or failure.
        /// </summary>
        public enum Result
        {
            IN_PROGRESS = 0,
            SUCCESS = 1,
            FAILURE = 2,
        }

        /// <summary>
        /// MATRIX is 0, so a default ModelType is MATRIX.
        /// </summary>
        public enum ModelType
        {
            MATRIX = 0,
            PARADISE = 1,
        };

        /// <summary>
        /// Twelve positions numbered 0 to 11 with no gaps, from PORTABLE_MOBILE through
        /// UNIQUE_MODEL_VARIATION.
        /// </summary>
        public enum ModelNumberPosition
        {
            PORTABLE_MOBILE = 0,
            MODEL_SERIES_1 = 1,
            MODEL_SERIES_2 = 2,
            BAND = 3,
            POWER_LEVEL = 4,
            DISPLAY_TYPE = 5,
            CHANNEL_SPACING = 6,
            GPS_OPERATION = 7,
            SYSTEM_TYPE = 8,
            FEATURE_LEVEL = 9,
            VERSION_LETTER = 10,
            UNIQUE_MODEL_VARIATION = 11,
        }

        /// <summary>
        /// No member is 0, so default(RadioModelNumberIndex) has no name and Enum.IsDefined returns
        /// false for it. Entries 1 to 16 come in runs of four per series (800, UHF band 1, UHF band
        /// 2, VHF). Entries 17 and 18 add the BANDX variants, 19 to 22 hold two UHF/VHF pairs, and
        /// 23 to 32 carry DEVICE_RF_BAND names.
        /// </summary>
        public enum RadioModelNumberIndex
        {
            // xpr4000 matrix
            XPR43x0_800 = 1,
            XPR43x0_UHF_Band1 = 2,
            XPR43x0_UHF_Band2 = 3,
            XPR43x0_VHF = 4,

            XPR45x0_800 = 5,
            XPR45x0_UHF_Band1 = 6,
            XPR45x0_UHF_Band2 = 7,
            XPR45x0_VHF = 8,

            XPR63x0_800 = 9,
            XPR63x0_UHF_Band1 = 10,
            XPR63x0_UHF_Band2 = 11,
            XPR63x0_VHF = 12,

            XPR65x0_800 = 13,
            XPR65x0_UHF_Band1 = 14,
            XPR65x0_UHF_Band2 = 15,
            XPR65x0_VHF = 16,

            XPR63x0_BANDX = 17,
            XPR65x0_BANDX = 18,

            // xpr5000 paradise
            XPR53x0_UHF = 19,
            XPR53x0_VHF = 20,

            XPR73x0_UHF = 21,
            XPR73x0_VHF = 22,

            /// <summary>
            /// These DEVICE_RF_BAND numbers do not match the XCMP_DEVICE_RF_BAND values in
            /// DeviceRfBandEnum. For example, DEVICE_RF_BAND_UHF1 is 24 here but 0x00 there, and
            /// DEVICE_RF_BAND_800_870 is 32 here but 0x0C there, so a plain cast between the two
            /// enums gives a different band.
            /// </summary>
            DEVICE_RF_BAND_800 = 23,
            DEVICE_RF_BAND_UHF1 = 24,
            DEVICE_RF_BAND_UHF_WIDE = 25,
            DEVICE_RF_BAND_VHF = 26,
            DEVICE_RF_BAND_UHF2 = 27,
            DEVICE_RF_BAND_UHF_403_438 = 28,
            DEVICE_RF_BAND_UHF_403_512 = 29,
            DEVICE_RF_BAND_UHF_450_512 = 30,
            DEVICE_RF_BAND_900 = 31,
            DEVICE_RF_BAND_800_870 = 32,
        };

        /// <summary>
        /// The numbers are not consecutive: after FileSize at 5 the next member is 9, after
        /// EncryptedFileCrc at 10 comes 14, and after RadioModelNumberIndex at 20 comes 28. Code
        /// that uses these values as positions depends on those gaps. Inside CommEnum the bare name
        /// RadioModelNumberIndex resolves to the enum type, so this member must be written
        /// OtaCodeplugFile.RadioModelNumberIndex.
        /// </summary>
        public enum OtaCodeplugFile
        {
            FileType = 0,
            MajorVer = 1,
            MinorVer = 2,
            BuildVerHi = 3,
            BuildVerLo = 4,
            FileSize = 5,
            OtaFileType = 9,
            EncryptedFileCrc = 10,
            FileHeaderCrc = 14,
            DestIdType = 16,
            DestId = 17,
            RadioModelNumberIndex = 20,
            ClearTextFileCrc = 28,
            Parameters = 32,
        }

        /// <summary>
        /// Values 0x00 to 0x0C are contiguous, and the unknown band sits apart at 0xFF, so a range
        /// check of 0 to 0x0C excludes it. Every value fits in one byte.
        /// </summary>
        public enum DeviceRfBandEnum
        {
            XCMP_DEVICE_RF_BAND_UHF1 = 0x00,
            XCMP_DEVICE_RF_BAND_UHF2 = 0x01,
            XCMP_DEVICE_RF_BAND_VHF = 0x02,
            XCMP_DEVICE_RF_BAND_700_800 = 0x03,
            XCMP_DEVICE_RF_BAND_800 = 0x04,
            XCMP_DEVICE_RF_BAND_900 = 0x05,
            XCMP_DEVICE_RF_BAND_350 = 0x06,
            XCMP_DEVICE_RF_BAND_UHF_WIDE = 0x07,
            XCMP_DEVICE_RF_BAND_UHF_403_438 = 0x08,
            XCMP_DEVICE_RF_BAND_UHF_403_512 = 0x09,
            XCMP_DEVICE_RF_BAND_UHF_450_512 = 0x0A,
            XCMP_DEVICE_RF_BAND_300_360 = 0x0B,
            XCMP_DEVICE_RF_BAND_800_870 = 0x0C,
            XCMP_DEVICE_RF_BAND_UNKNOWN = 0xFF,
        }

        /// <summary>
        /// INVALID is the last value, 6, and the valid codes are 0 to 5. Because 0 is
        /// DUAL_BAND_800, a zeroed Bandwidth is a real band, not INVALID.
        /// </summary>
        public enum Bandwidth
        {
            DUAL_BAND_800 = 0,
            DUAL_BAND_900 = 1,
            UHF_BAND1 = 2,
            UHF_BAND2 = 3,
            VHF = 4,
            UHF_BANDX = 5,
            INVALID = 6,
        }

        // option board options
        public enum GenInFeature
        {
            /// <summary>
            /// The five channel-select inputs are 0x00 to 0x04 in order, so ChanSelect1 plus n
            /// gives input n+1. None is 0xff, outside that run, and GenOutFeature uses the same
            /// value for its None.
            /// </summary>
            ChanSelect1 = 0x00,
            ChanSelect2 = 0x01,
            ChanSelect3 = 0x02,
            ChanSelect4 = 0x03,
            ChanSelect5 = 0x04,
            ExternalPtt = 0x05,
            None = 0xff,
        }

        public enum GenOutFeature
        {
            HornLights = 0x00,
            None = 0xff,
        }

        // end option board options

        // matrix and paradise zone enums
        /* zone */
        public enum ZoneTabs
        {
            /// <summary>
            /// Tab numbers 0 to 4 with no gaps, ZONE_GENERAL first.
            /// </summary>
            ZONE_GENERAL = 0,
            ZONE_CONTACTS = 1,
            ZONE_CHANNELS = 2,
            ZONE_EMERGENCY = 3,
            ZONE_SCAN = 4
        };

        public enum ZoneItemIndex
        {
            /// <summary>
            /// Values 0 to 30 without gaps. The same names carry other numbers in
            /// ParadiseZoneItemIndex: HighPower is 17 here and 6 there, and Contacts is 19 here and
            /// 33 there. An index must be read with the enum it was written with.
            /// </summary>
            Alias = 0,
            PreferredSiteId = 1,
            PreferLastRegistered = 2,
            DisableRoam = 3,
            CsbkRoamDelayTime = 4,
            RoamDwellTime = 5,
            ReacquireTime = 6,
            PttTimeOutTime = 7,
            BsiWaitTime = 8,
            RemoteMonitorDurationTime = 9,
            UnconfirmedFileXferDwellTime = 10,
            FileTransferAttemptIntervalTime = 11,
            RssiPreferred = 12,
            RssiMinimum = 13,
            RssiRoamDelayTime = 14,
            EnableOtaFileTransfer = 15,
            OtaUpdateOnCompletion = 16,
            HighPower = 17,
            ContactCount = 18,
            Contacts = 19,
            KnobAsignmentCount = 20,
            KnobAssignments = 21,
            Emergency = 22,
            ScanCount = 23,
            Scan = 24,
            ZoneNetworkID = 25,
            FsSearchEnable = 26,
            FsSearchDelayTime = 27,
            FsDwellTime = 28,
            PacketDataCallEnable = 29,
            MinPacketDataReqInterval = 30,
        };

        /* channel */
        public enum ChannelItemIndex
        {
            /// <summary>
            /// Four channel fields numbered 0 to 3.
            /// </summary>
            TxFreq = 0,
            RxFreq = 1,
            ColorCode = 2,
            IsCc = 3,
        };

        /* zoneFlags  generic */
        [System.Flags]
        public enum zoneFlags123 : int
        {
            /// <summary>
            /// Each member is one bit. Up to 0x2000 the three zone flag enums agree bit for bit,
            /// but above that they differ. Here 0x4000 is trsmTrunking and 0x8000 is enableEtca,
            /// while zoneFlagsMatrix and zoneFlagsParadise use 0x4000 for failsoftSearchEnable,
            /// 0x8000 for packetDataEnable and 0x10000 for ETCA.
            /// </summary>
            preferLastRegisteredFlag = 0x0001,
            disableRoamFlag = 0x0002,
            enableOtaFileTransfer = 0x0004,
            otaUpdateOnCompletion = 0x0008,
            highPower = 0x0010,
            alertTone = 0x0020,
            callIndication = 0x0040,
            movementAlertToneDisabled = 0x0080,
            antiMovementAlertToneDisabled = 0x0100,
            manDownAlertToneDisabled = 0x0200,
            audibleBeaconDisabled = 0x0400,
            maximumAudibleBeaconDisabled = 0x0800,
            visualBeaconDisabled = 0x1000,
            emergencyAlertIndicationDisabled = 0x2000,
            trsmTrunking = 0x4000,
            enableEtca = 0x8000
        };

        /* zoneFlagsMatrix */
        [System.Flags]
        public enum zoneFlagsMatrix : int
        {
            /// <summary>
            /// Worked example: the int 0x10011 means preferLastRegisteredFlag, highPower and
            /// enableEtca here. Cast to zoneFlags123, it keeps the first two, but the 0x10000 bit
            /// has no member there. A 0x8000 bit set here would read there as enableEtca instead of
            /// packetDataEnable.
            /// </summary>
            preferLastRegisteredFlag = 0x0001,
            disableRoamFlag = 0x0002,
            enableOtaFileTransfer = 0x0004,
            otaUpdateOnCompletion = 0x0008,
            highPower = 0x0010,
            alertTone = 0x0020,
            callIndication = 0x0040,
            movementAlertToneDisabled = 0x0080,
            antiMovementAlertToneDisabled = 0x0100,
            manDownAlertToneDisabled = 0x0200,
            audibleBeaconDisabled = 0x0400,
            maximumAudibleBeaconDisabled = 0x0800,
            visualBeaconDisabled = 0x1000,
            emergencyAlertIndicationDisabled = 0x2000,
            failsoftSearchEnable = 0x4000,
            packetDataEnable = 0x8000,
            enableEtca = 0x10000,
            disableHotMicPtt = 0x20000
        };

        /* zoneFlags Paradise*/
        [System.Flags]
        public enum zoneFlagsParadise : int
        {
            /// <summary>
            /// Matches zoneFlagsMatrix bit for bit through disableHotMicPtt (0x20000) and adds
            /// enableVoiceAnnouncement at 0x40000. A zoneFlagsMatrix value cast to this enum
            /// therefore keeps its meaning; the reverse cast loses only the name of that top bit.
            /// </summary>
            preferLastRegisteredFlag = 0x0001,
            disableRoamFlag = 0x0002,
            enableOtaFileTransfer = 0x0004,
            otaUpdateOnCompletion = 0x0008,
            highPower = 0x0010,
            alertTone = 0x0020,
            callIndication = 0x0040,
            movementAlertToneDisabled = 0x0080,
            antiMovementAlertToneDisabled = 0x0100,
            manDownAlertToneDisabled = 0x0200,
            audibleBeaconDisabled = 0x0400,
            maximumAudibleBeaconDisabled = 0x0800,
            visualBeaconDisabled = 0x1000,
            emergencyAlertIndicationDisabled = 0x2000,
            failsoftSearchEnable = 0x4000,
            packetDataEnable = 0x8000,
            enableETCA = 0x10000,
            disableHotMicPtt = 0x20000,
            enableVoiceAnnouncement = 0x40000
        };

        /* knob */
        public enum KnobItemIndex
        {
            /// <summary>
            /// ContactCallId is 1 here but 2 in KnobItemIndexA, and RxOnly is 5 here but 7 there,
            /// because KnobItemIndexA inserts ContactIndex and RegistrationGroupType. The two lists
            /// are not interchangeable.
            /// </summary>
            ContactName = 0,
            ContactCallId = 1,
            ContactCallType = 2,
            RegistrationGroupName = 3,
            RegistrationGroupCallId = 4,
            RxOnly = 5
        };

        /* knobItemIndexA */
        public enum KnobItemIndexA
        {
            ContactName = 0,
            ContactIndex = 1,
            ContactCallId = 2,
            ContactCallType = 3,
            RegistrationGroupName = 4,
            RegistrationGroupCallId = 5,
            RegistrationGroupType = 6,
            RxOnly = 7,
            EnableVoiceAnnouncement = 8,
            Privacy = 9,
            KeyId = 10
        };

        /* knobFlags */
        [System.Flags]
        public enum knobFlags : int
        {
            /// <summary>
            /// Three single bits; rxOnly together with privacy gives 0x0003. Their names match the
            /// RxOnly, Privacy and EnableVoiceAnnouncement items of KnobItemIndexA.
            /// </summary>
            rxOnly = 0x0001,
            privacy = 0x0002,
            enableVoiceAnnouncement = 0x0004
        };

        /* contacts */
        public enum ContactItemIndex
        {
            /// <summary>
            /// Values 0 to 6 without gaps. ReceiveTone, KnobPosition and TextMsgAlertToneRepetitive
            /// share their names with the contactFlags bits.
            /// </summary>
            ContactName = 0,
            CallId = 1,
            CallType = 2,
            RingStyle = 3,
            ReceiveTone = 4,
            KnobPosition = 5,
            TextMsgAlertToneRepetitive = 6
        };

        /* call type */
        public enum CallType
        {
            /// <summary>
            /// Values 0 to 5 are contiguous, and UNASSIGNED stands apart at 0xFF, so a zeroed
            /// CallType is GROUP_CALL, not UNASSIGNED.
            /// </summary>
            GROUP_CALL = 0,
            PRIVATE_CALL = 1,
            MULTIGROUP_CALL = 2,
            DISPATCH_CALL = 3,
            SITE_ALL_CALL_VOICE = 4,
            SITE_ALL_CALL_TEXT = 5,
            UNASSIGNED =0xFF
        };

        /* contactFlags */
        [System.Flags]
        public enum contactFlags : int
        {
            /// <summary>
            /// The bits are not adjacent: after 0x0002 the next is 0x0040, so 0x0004 through 0x0020
            /// have no member. For example, receiveTone plus textMsgAlertToneRepetitive is 0x0041.
            /// </summary>
            receiveTone = 0x0001,
            knobPosition = 0x0002,
            textMsgAlertToneRepetitive = 0x0040
        };

        public enum EmergencyItemIndex
        {
            /// <summary>
            /// Thirteen items numbered 0 to 12 without gaps.
            /// </summary>
            EmergencyType = 0,
            EmergencyMode = 1,
            RevertGroup = 2,
            EmergencyAttempts = 3,
            HotMicDuration = 4,
            MovementType = 5,
            ManDownActivationAngle = 6,
            ManDownAlarmActivationTime = 7,
            ManDownAlarmToneDelayTime = 8,
            AntiMovementAlarmToneDelayTime = 9,
            AntiMovementAlarmActivationTime = 10,
            MovementAlarmToneDelayTime = 11,
            MovementAlarmActivationTime = 12,
        };

        public enum EmergencyType
        {
            /// <summary>
            /// EMERGENCY_DISABLED is 0, so a zeroed EmergencyType reads as disabled.
            /// </summary>
            EMERGENCY_DISABLED = 0,
            EMERGENCY_REGULAR = 1,
            EMERGENCY_SILENT = 2,
            EMERGENCY_SILENT_WITH_VOICE = 3
        }

        public enum EmergencyMode
        {
            EMERGENCY_CALL = 0,
            EMERGENCY_CALL_VOICE_TO_FOLLOW = 1,
            EMERGENCY_ALERT = 2,
        }

        public enum EmergencyRevertGroup
        {
            SEL_REG_TG_ID = 0,
            DFLT_EMER_REVERT_GRP_ID = 1,
        }

        public enum ScanItemIndex
        {
            /// <summary>
            /// Eight items numbered 0 to 7 without gaps.
            /// </summary>
            KnobPosition = 0,
            ScanEnbled = 1,
            RxOnly = 2,
            RxToneEnabled = 3,
            ContactIndex = 4,
            ZoneIndex = 5,
            groupID = 6,
            groupAlias = 7
        };

        public enum OtcItemIndex
        {
            /// <summary>
            /// Six items numbered 0 to 5 without gaps.
            /// </summary>
            ZoneIndex = 0,
            ContactIndex = 1,
            ContactType = 2,
            CallType = 3,
            ContactCallId = 4,
            TextMessageIndex = 5,
        };

        public enum ParadiseZoneItemIndex
        {
            /// <summary>
            /// Numbers 0 to 42 without gaps. Items 2 to 20 follow the zoneFlagsParadise bits in the
            /// same order with matching names, so item k lines up with bit 1 &lt;&lt; (k - 2). For
            /// example, HighPower at 6 gives 1 &lt;&lt; 4 = 0x0010 (highPower), and
            /// EnableVoiceAnnouncement at 20 gives 0x40000.
            /// </summary>
            Alias = 0,
            PreferredSiteId = 1,
            PreferLastRegistered = 2,
            DisableRoam = 3,
            EnableOtaFileTransfer = 4,
            OtaUpdateOnCompletion = 5,
            HighPower = 6,
            AlertTone = 7,
            CallIndication = 8,
            MovementAlertToneDisabled = 9,
            AntiMovementAlertToneDisabled = 10,
            ManDownAlertToneDisabled = 11,
            AudibleBeaconDisabled = 12,
            MaximumAudibleBeaconDisabled = 13,
            VisualBeaconDisabled = 14,
            EmergencyAlertIndicationDisabled = 15,
            FsSearchEnable = 16,
            PacketDataCallEnable = 17,
            ETCA_Enabled = 18,
            DisableHotMicPtt = 19,
            EnableVoiceAnnouncement = 20,
            CsbkRoamDelayTime = 21,
            RoamDwellTime = 22,
            ReacquireTime = 23,
            PttTimeOutTime = 24,
            BsiWaitTime = 25,
            RemoteMonitorDurationTime = 26,
            UnconfirmedFileXferDwellTime = 27,
            FileTransferAttemptIntervalTime = 28,
            RssiRoamDelayTime = 29,
            RssiPreferred = 30,
            RssiMinimum = 31,
            ContactCount = 32,
            Contacts = 33,
            KnobAssignmentCount = 34,
            KnobAssignments = 35,
            Emergency = 36,
            ScanCount = 37,
            Scan = 38,
            ZoneNetworkID = 39,
            FsSearchDelayTime = 40,
            FsDwellTime = 41,
            MinPacketDataReqInterval = 42,
        };

        /* paradise general */
        public enum paradiseGeneralSettingsFlags : int
        {
            /// <summary>
            /// Bit positions differ from generalSettingsFlags: enablePrivacySettings is 0x0001 here
            /// but 0x0004 there, and preTone is 0x0002 here but 0x0008 there. A mask of one type
            /// cast to the other sets different settings.
            /// </summary>
            enablePrivacySettings = 0x0001,
            preTone = 0x0002,
            enhancedGPS = 0x0004,
        };

        /* generalSettingsFlags */
        [System.Flags]
        public enum generalSettingsFlags : int
        {
            /// <summary>
            /// Single-bit members; for example, disableAllTones with preTone gives 0x0009.
            /// </summary>
            disableAllTones = 0x0001,
            talkPermit = 0x0002,
            enablePrivacySettings = 0x0004,
            preTone = 0x0008,
        };
        /* buttonFlags */
        [System.Flags]
        public enum buttonFlags : int
        {
            enableChnlUpDownViaKnob = 0x0001
        };

        /* menuFlags */
        [System.Flags]
        public enum menuFlags : int
        {
            /// <summary>
            /// One bit per member from 0x00001 up to 0x200000, 22 bits in all, with 0x00400 held by
            /// reservedBit. For example, textMessage with contactsEdit gives 0x00005.
            /// </summary>
            textMessage = 0x00001,

            contactsCallAlert = 0x00002,
            contactsEdit = 0x00004,
            contactsManualDial = 0x00008,
            contactsRadioCheck = 0x00010,
            contactsRemoteMonitor = 0x00020,

            callLogMissedCalls = 0x00040,
            callLogAnsweredCalls = 0x00080,
            callLogOutgoingCalls = 0x00100,
            utilitiesHornLights = 0x00200,
            reservedBit = 0x00400,

            utilitiesPrivacy = 0x00800,
            menuScan = 0x01000,
            menuEditList = 0x02000,
            contactsRadioEnable = 0x04000,
            contactsRadioDisable = 0x08000,

            utilitiesManDownAlarm = 0x010000,
            utilitiesBeacon = 0x020000,
            ringStyle = 0x040000,
            textMessageAlert = 0x080000,
            phoneManualDial = 0x100000,

            roamRequest = 0x00200000   
        };
    }
}
