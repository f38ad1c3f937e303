/*
 * Holds the enums this codeplug class uses for item indexes and bit flags, and converts the
 * codeplug to and from the over-the-air file format. EncodeForOTA lays the streams from Encode end
 * to end in a buffer sized by GetByteLength. It takes a CRC32 of that clear text, XORs it with an
 * 8-byte key built from CodeplugVersion, and wraps it in a 16-byte codeplug header and a 16-byte
 * file header. UpdateFromOtaFile checks the same header fields at the offsets named in
 * OtaCodeplugFile, reverses the XOR, verifies the clear-text CRC and passes the result to Decode.
 * Both directions build the key with GetOtaEncryptionKey, so CodeplugVersion must hold the file's
 * version before the XOR step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using DorteVel.Util.Common.Config;

namespace DorteVel.CodeplugArea
{
    public partial class MCodeplug : ComCodeplug, ICloneable
    {

        #region Enums

        /// <summary>
        /// Three-state outcome; UpdateFromOtaFile in this file reports through CommEnum.Result
        /// instead, using members with the same names.
        /// </summary>
        public enum Result
        {
            IN_PROGRESS,
            SUCCESS,
            FAILURE
        }

        /// <summary>
        /// Byte offsets into the complete OTA file as EncodeForOTA lays it out. Bytes 0–15 are the
        /// file header and 16–31 the codeplug header, so encrypted parameters begin at 32. Gaps
        /// mark multi-byte fields: FileSize spans 5–8, EncryptedFileCrc 10–13, FileHeaderCrc 14–15,
        /// DestId 17–19 and ClearTextFileCrc 28–31, while 21–27 hold the zone byte and zero
        /// padding.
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
            Parameters = 32
        };

        #region Zone Item Index

        /// <summary>
        /// Positional indexes, so each value is its place in the list counting from 0; new hides
        /// the base class enum of the same name. Members up to Scan (24) match ZoneItemIndex12,
        /// after which the lists diverge: EnableETCA is 31 here but 26 there, so a value from one
        /// enum must not be used with the other.
        /// </summary>
        public new enum ZoneItemIndex
        {
            Alias
            ,PreferredSiteId
            ,PreferLastRegistered
            ,DisableRoam
            ,CsbkRoamDelayTime
            ,RoamDwellTime
            ,ReacquireTime
            ,PttTimeOutTime
            ,BsiWaitTime
            ,RemoteMonitorDurationTime
            ,UnconfirmedFileXferDwellTime
            ,FileTransferAttemptIntervalTime
            ,RssiPreferred
            ,RssiMinimum
            ,RssiRoamDelayTime
            ,EnableOtaFileTransfer
            ,OtaUpdateOnCompletion
            ,HighPower
			,ContactCount
			,Contacts
			,KnobAsignmentCount
			,KnobAssignments
			,Emergency
			,ScanCount
			,Scan
			,ZoneNetworkID
            ,FsSearchEnable
            ,FsSearchDelayTime
            ,FsDwellTime
            ,PacketDataCallEnable
            ,MinPacketDataReqInterval
            ,EnableETCA
            ,DisableHotMicPtt

        };

        /// <summary>
        /// Alternative zone layout in which position 25 is TrsmTrunking instead of ZoneNetworkID,
        /// and the list ends at EnableETCA (26).
        /// </summary>
        public enum ZoneItemIndex12
        {
            Alias
            ,PreferredSiteId
            ,PreferLastRegistered
            ,DisableRoam
            ,CsbkRoamDelayTime
            ,RoamDwellTime
            ,ReacquireTime
            ,PttTimeOutTime
            ,BsiWaitTime
            ,RemoteMonitorDurationTime
            ,UnconfirmedFileXferDwellTime
            ,FileTransferAttemptIntervalTime
            ,RssiPreferred
            ,RssiMinimum
            ,RssiRoamDelayTime
            ,EnableOtaFileTransfer
            ,OtaUpdateOnCompletion
            ,HighPower
			,ContactCount
			,Contacts
			,KnobAsignmentCount
			,KnobAssignments
			,Emergency
			,ScanCount
			,Scan
			,TrsmTrunking
            ,EnableETCA
        };

        #endregion Zone Item Index

        #region Contact Item Index

        public enum ContactItemIndex
        {
            ContactName,
            CallId,
            CallType,
            RingStyle,
            ReceiveTone
        }

        #endregion Contact Item Index

        #region Contact Flags

        /// <summary>
        /// Bit mask in which receiveTone is bit 0, so (flags &amp; receiveTone) != 0 reads it
        /// whatever other bits are set.
        /// </summary>
        [Flags]
        public enum contactFlags
        {
            receiveTone = 0x0001
        }

        #endregion Contact Flags

        #region ScanList Item Index

        public enum ScanItemIndex
        {
           KnobPosition,
           ScanEnbled,
           RxOnly,
           RxToneEnabled,
           ContactIndex,
           ZoneIndex,
           groupID,
           groupAlias
        }

        #endregion ScanList Item Index

        #region Emergency Item Index

        public enum EmergencyItemIndex
        {
            EmergencyType,
            EmergencyMode,
            RevertGroup,
            EmergencyAttempts,
            HotMicDuration,
            AlertTone,
            CallIndication,

            MovementAlertToneDisabled,
            AntiMovementAlertToneDisabled,
            ManDownAlertToneDisabled,
            AudibleBeaconDisabled,
            MaximumAudibleBeaconDisabled,
            VisualBeaconDisabled,
            MovementType,
            ManDownActivationAngle,
            ManDownAlarmToneDelayTime,
            AntiMovementAlarmToneDelayTime,
            MovementAlarmToneDelayTime,
            ManDownAlarmActivationTime,
            AntiMovementAlarmActivationTime,
            MovementAlarmActivationTime,
            EmergencyAlertIndicationDisabled
        }

        public enum EmergencyType
        {
			Disabled,
			Regular,
			Silent,
			SilentwithVoice
        };

        public enum EmergencyMode
        {
            EmergencyCall,
            EmergencyCallwithVoicetoFollow
        };
        #endregion Emergency Item Index

        #region Knob Item Index

        public enum KnobItemIndex
        {
            ContactName,
            ContactCallId,
            ContactCallType,            
            RegistrationGroupName,
            RegistrationGroupCallId,
            RxOnly
        }
        /// <summary>
        /// Same layout as KnobItemIndex with ContactIndex inserted at 1, which moves every later
        /// member up by one (ContactCallId is 1 there, 2 here) and adds Privacy and KeyId at 7 and
        /// 8.
        /// </summary>
        public enum KnobItemIndexA
        {
            ContactName,
            ContactIndex,
            ContactCallId,
            ContactCallType,            
            RegistrationGroupName,
            RegistrationGroupCallId,
            RxOnly,
            Privacy,
            KeyId

        }

        /// <summary>
        /// Bits for a knob entry; both can be set at once, e.g. rxOnly | privacy = 0x0003.
        /// </summary>
        [Flags]
        public enum knobFlags
        {
            rxOnly = 0x0001,
            privacy = 0x0002
        }

        #endregion

        #region Button Item Index

        /// <summary>
        /// Values run from 0 (Unassigned) to 35 (ChannelDown) in declaration order, so a stored
        /// number maps straight to a member.
        /// </summary>
        public enum ButtonItemIndex
        {
			Unassigned, 
			AllAlertTonesOnOff, 
			BacklightAutoOnOff, 
			BacklightIntensity,  
			BatteryIndicator, 
			BusyQueueCancellation,
			Contacts, 
			HighLowPower, 
			KeypadLock, 
			ManualDialForPrivate, 
			OneTouchCall1, 
			OneTouchCall2,
			OneTouchCall3, 
			OneTouchCall4, 
			OneTouchCall5, 
			OneTouchCall6, 
			RadioCheck, 
			RadioDisable,  
			RadioEnable, 
			RemoteMonitor, 
			RoamRequest, 
			SiteLockOnOff, 
			TextMessage, 
			ZoneSelection, 
			ZoneToggle, 
			EmergencyOff,
			EmergencyOn,
			ScanOnOff,
			HornLightsOnOff, 
            ManDownFeaturesOnOff,
            ManDownFeaturesReset,
            ManDownBeaconOnOff,
            ManDownBeaconReset,
            PrivacyOnOff,
            ChannelUp,
            ChannelDown
        }

        public static byte[] ButtonItemIndexAlphabetical = 
        {
          1,
	      2,
	      3,
	      4,
          29,
          30,
	      5,
	      35,
	      34,
	      6,
	      25,
	      26,
	      7,
	      28,
	      8,
	      31,
	      32,	
	      9,
	      10,
	      11,
	      12,
	      13,
	      14,
	      15,
	      33,
	      16,
	      17,
	      18,
	      19,
	      20,
          27,
	      21,
	      22,
	      0,
	      23,
	      24
        };
        #endregion Button Item Index

        #region Otc Index
        #region OTC Item Index offsets

        /// <summary>
        /// Positional field indexes 0 through 5.
        /// </summary>
        public enum OtcItemIndex
        {
            ZoneIndex,
            ContactIndex,
            ContactType,
            CallType,
            ContactCallId,
            TextMessageIndex
        }

        #endregion Otc Index
        #endregion Otc Item Index offsets

        #region General Settings Flags

        /// <summary>
        /// Each member is a distinct bit (bits 0–4), so settings combine with bitwise OR;
        /// talkPermit | preTone gives 0x000A.
        /// </summary>
        [Flags]
        public enum generalSettingsFlags
        {
            disableAllTones = 0x0001,
            talkPermit = 0x0002,
            enablePrivacySettings = 0x0004,
            preTone = 0x0008,
            hmResource = 0x0010
        }

        #endregion General Settings Flags

        #region Menu Flags

        /// <summary>
        /// Twenty-two single-bit members filling bits 0–21, more than 16 bits, so the combined
        /// value needs a wider field; e.g. textMessage | menuScan = 0x00010001.
        /// </summary>
        [Flags]
        public enum menuFlags
        {
            textMessage = 0x0001,
            contactsCallAlert = 0x0002,
            contactsEdit = 0x0004,
            contactsManualDial = 0x0008,
            contactsRadioCheck = 0x0010,
            contactsRemoteMonitor = 0x0020,
            callLogMissedCalls = 0x0040,
            callLogAnsweredCalls = 0x0080,
            callLogOutgoingCalls = 0x0100,
            utilitiesTonesAlerts = 0x0200,
            utilitiesPower = 0x0400,
            utilitiesBacklight = 0x0800,
            utilitiesHornLights = 0x1000,
            utilitiesKeypadLock = 0x2000,
            utilitiesLedIndicator = 0x4000,
            utilitiesPrivacy = 0x8000,
            menuScan = 0x00010000,
            menuEditList = 0x00020000,
            contactsRadioEnable = 0x00040000,
            contactsRadioDisable = 0x00080000,
            utilitiesManDownAlarm = 0x00100000,
            utilitiesBeacon = 0x00200000
        }

        #endregion Menu Flags

		#region GenIn Feature Selections

		/// <summary>
		/// The channel selections and ExternalPtt take 0 to 5, while None is 255 rather than the
		/// next value 6, keeping it outside that sequence.
		/// </summary>
		public enum GenInFeature
		{
			ChanSelect1,
			ChanSelect2,
			ChanSelect3,
			ChanSelect4,
			ChanSelect5,
			ExternalPtt,
			None = 255
		}

		public enum GenOutFeature
		{
			HornLights,
			None = 255
		}

		#endregion GenIn Feature Selections
        #endregion Enums

        /// <summary>
        /// Builds the complete OTA file, 32 header bytes followed by the encrypted parameters, and
        /// sets CodeplugCrc, fileCrc and fileHeaderCrc along the way.
        /// </summary>
        public override byte[] EncodeForOTA()
        {
            // Create the Code Plug data proper.  (i.e. encrypt with the OTA key)
            byte[] parametersArray = new byte[this.GetByteLength()];
            // Running write offset into parametersArray; later reused as the block offset in the
            // XOR loop.
            int listIndex = 0;
            // Note: The order of writing the Trunking Config, Zone, Contact, and General Settings structures must agree with the Encode() method.
            System.Collections.Generic.List<System.IO.MemoryStream> streamList = new System.Collections.Generic.List<System.IO.MemoryStream>();
            // The sections are copied end to end, so their combined length must not exceed
            // GetByteLength's value or CopyTo throws; a shortfall leaves zero bytes at the tail,
            // which the CRC and XOR still cover.
            streamList = Encode(false);
            SubscriberId = OtaSubscriberId;
            foreach (System.IO.MemoryStream ms in streamList)
            {
                byte[] sectionBytes = ms.ToArray();
                sectionBytes.CopyTo(parametersArray, listIndex);
                listIndex += sectionBytes.Length;
            }
            Console.WriteLine("parametersArray.Length : " + parametersArray.Length);
            // CRC must be calculated before encryption of parameter data
            CodeplugCrc = Form1.GetCrc32(parametersArray);
            // The key depends only on CodeplugVersion, so UpdateFromOtaFile rebuilds the same key
            // from the version bytes in the file header.
            byte[] key = GetOtaEncryptionKey();
            // XOR with the key repeated every 8 bytes; the inner loop touches eight bytes per
            // step, so the array length must be a multiple of 8. XOR is its own inverse, which is
            // why UpdateFromOtaFile decrypts with an identical loop.
            for (listIndex = 0; listIndex < parametersArray.Length; listIndex += 8)
                for (int i = 0; i < 8; i++) parametersArray[listIndex + i] ^= key[i];
            // Encryption should be done by this point.  Start doing all OTA codeplug file stuff.
            
            // Create the 32-byte OTA code plug, add the code plug data, and return a MemoryStream with it all.
            System.IO.MemoryStream destMs = null;
            destMs = new MemoryStream();
            // The 1 lands at file offset 16, where UpdateFromOtaFile requires it (DestIdType). The
            // next three bytes hold the 24-bit subscriber ID high byte first: 0x123456 writes
            // 0x12, 0x34, 0x56, and bits above 23 are dropped.
            destMs.WriteByte((byte)1);
            destMs.WriteByte((byte)((OtaSubscriberId & 0x00FF0000) >> 16));
            destMs.WriteByte((byte)((OtaSubscriberId & 0x0000FF00) >> 8));
            destMs.WriteByte((byte)(OtaSubscriberId & 0x000000FF));
            // Model index at offset 20; the cast keeps only the low 8 bits.
            destMs.WriteByte((byte)RadioModelNumberIndex);
            // For version 1.3 and later, offset 21 carries the highest zone index (Count − 1, or 0
            // with no zones, so 3 zones write 2) followed by six zeros; older versions write seven
            // zeros. Either way the header is 12 bytes long before the CRC.
            if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
            {
                if (Zones.Count > 0)
                {
                    destMs.WriteByte((byte)(Zones.Count - 1));
                }
                else
                {
                    destMs.WriteByte((byte)Zones.Count);
                }
                for (int i = 0; i < 6; i++)
                {
                    destMs.WriteByte(0);
                }
            }
            else
            {
                for (int i = 0; i < 7; i++)
                {
                    destMs.WriteByte(0);
                }
            }
            // The clear-text CRC at offsets 28–31 closes the 16-byte codeplug header, so the
            // encrypted parameters start at offset 32.
            Trident.ByteShift.PutUIntInBuff(CodeplugCrc, destMs, 0);
            destMs.Write(parametersArray, 0, parametersArray.Length);
            // UpdateFromOtaFile checks this against a CRC32 of everything from offset 16 to the
            // end, which is the codeplug header plus encrypted parameters held in destMs.
            fileCrc = Form1.GetCrc32(destMs);

            // File header stuff begins here:
            System.IO.MemoryStream headerMs = null;
            // File header begins with FileType 9 at offset 0, which UpdateFromOtaFile requires.
            headerMs = new MemoryStream();
            // Version bytes: major (bits 13-15), minor (bits 10-12), build bits 4-9, build bits 0-3.
            headerMs.WriteByte((byte)9);
            // E.g. version 0x2412 writes 1, 1, 1, 2, and UpdateFromOtaFile shifts these back into
            // place.
            headerMs.WriteByte((byte)((CodeplugVersion & 0xe000) >> 13));
            headerMs.WriteByte((byte)((CodeplugVersion & 0x1c00) >> 10));
            headerMs.WriteByte((byte)((CodeplugVersion & 0x03f0) >> 4));
            headerMs.WriteByte((byte)(CodeplugVersion & 0x000f));
            // FileSize at offsets 5–8 counts everything after the file header: 16 codeplug header
            // bytes plus the parameters, equal to the final length minus 16.
            Trident.ByteShift.PutUIntInBuff((uint)(16 + parametersArray.Length), headerMs, 0);
            // OtaFileType at offset 9.
            headerMs.WriteByte((byte)9);
            Trident.ByteShift.PutUIntInBuff(fileCrc, headerMs, 0);
            // Computed over the 14 bytes written so far and stored at offsets 14–15, completing
            // the 16-byte file header before the codeplug part is appended.
            fileHeaderCrc = (ushort)GetCrc16ForFileHeader(headerMs);
            Trident.ByteShift.PutUShortInBuff(fileHeaderCrc, headerMs, 0);
            destMs.WriteTo(headerMs);
            return headerMs.ToArray();
        }

        /// <summary>
        /// Buffer size for EncodeForOTA, chosen by version. From 1.4 on it is 2048 plus the
        /// per-zone length plus 1024 per network, and 1.3 uses NETWORK_WIDE_PARAMETERS_LENGTH per
        /// network instead. Before 1.3 it is the radio-wide length plus 2048 per zone, so 3 zones
        /// give RADIO_WIDE_PARAMETERS_LENGTH + 6144. The last condition negates the middle one's,
        /// so one branch always runs.
        /// </summary>
        private int GetByteLength()
        {
            int parametersArrayLength = 0;
			if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_FOUR)
			{
				parametersArrayLength = 2048 + (Zones.Count * ZONE_WIDE_PARAMETERS_LENGTH_ONEDOTTHREE) + (Networks.Count * 1024);
			}
            else if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
            {
                parametersArrayLength = 2048 + (Zones.Count * ZONE_WIDE_PARAMETERS_LENGTH_ONEDOTTHREE) + (Networks.Count * NETWORK_WIDE_PARAMETERS_LENGTH);
            }
            else if (CodeplugVersion < CODEPLUG_VERSION_ONE_DOT_THREE)
            {
                parametersArrayLength = RADIO_WIDE_PARAMETERS_LENGTH + (Zones.Count * 2048);
            }
            return parametersArrayLength;
        }

        public override CommEnum.Result UpdateFromOtaFile(byte[] otaArray)
        {
            // Stays IN_PROGRESS only if an exception is caught below, because every check sets
            // FAILURE or SUCCESS before leaving the loop. Callers therefore get IN_PROGRESS, not
            // FAILURE, when the array is too short or Decode throws.
            CommEnum.Result result = CommEnum.Result.IN_PROGRESS;

            try
            {
                // The loop runs once and serves as a block that each check can break out of.
                // Checks run in file order and assign fields such as CodeplugVersion,
                // OtaSubscriberId and RadioModelNumberIndex as they pass, so a later failure
                // leaves them changed.
                while (result == CommEnum.Result.IN_PROGRESS)
                {
                    if (otaArray[(int)OtaCodeplugFile.FileType] != 9)
                    {
                        result = CommEnum.Result.FAILURE;
                        break;
                    }
                    // Rebuilds the 16-bit version from four header bytes, masking each to its
                    // field width: 1, 1, 1, 2 gives 0x2412. This must come before decryption
                    // because GetOtaEncryptionKey reads CodeplugVersion.
                    CodeplugVersion = (ushort)((otaArray[(int)OtaCodeplugFile.MajorVer] & 7) << 13);
                    CodeplugVersion |= (ushort)((otaArray[(int)OtaCodeplugFile.MinorVer] & 7) << 10);
                    CodeplugVersion |= (ushort)((otaArray[(int)OtaCodeplugFile.BuildVerHi] & 0x3f) << 4);
                    CodeplugVersion |= (ushort)(otaArray[(int)OtaCodeplugFile.BuildVerLo] & 0x0f);
                    if (CodeplugVersion < CODEPLUG_VERSION_1_0)  // Codeplug version must be at least 1.0a
                    {
                        result = CommEnum.Result.FAILURE;
                        break;
                    }
                    // The declared size must equal the bytes after the 16-byte file header,
                    // matching the 16 + parameters length that EncodeForOTA writes.
                    if (Trident.ByteShift.GetUIntFromBuff(otaArray, (int)OtaCodeplugFile.FileSize, 0) != otaArray.Length - 16)	// Check if file size is valid
                    {
                        result = CommEnum.Result.FAILURE;
                        break;
                    }
                    if (otaArray[(int)OtaCodeplugFile.OtaFileType] != 9)	// Check Ota file type is Unencrypted
                    {
                        result = CommEnum.Result.FAILURE;
                        break;
                    }

                    byte[] encryptedFileArray = new byte[otaArray.Length - 16];	// Create new buffer without the main header
                    Array.Copy(otaArray, 16, encryptedFileArray, 0, encryptedFileArray.Length);
                    fileCrc = Form1.GetCrc32(encryptedFileArray);	// Check Encrypted parameters File CRC
                    if (Trident.ByteShift.GetUIntFromBuff(otaArray, (int)OtaCodeplugFile.EncryptedFileCrc, 0) != fileCrc)
                    {
                        result = CommEnum.Result.FAILURE;
                        break;
                    }
                    // Length 14 stops before the stored header CRC at offsets 14–15, matching the
                    // bytes EncodeForOTA hashed.
                    MemoryStream ms = new MemoryStream(otaArray, 0, 14);	// Create new buffer for just the main header up to the header crc
                    fileHeaderCrc = (ushort)GetCrc16ForFileHeader(ms);	// Compute File Header Crc
                    if (Trident.ByteShift.GetUShortFromBuff(otaArray, (int)OtaCodeplugFile.FileHeaderCrc, 0) != fileHeaderCrc)
                    {
                        result = CommEnum.Result.FAILURE;
                        break;
                    }
                    if (otaArray[(int)OtaCodeplugFile.DestIdType] != 1)	// Check if Destination ID Type is 24-bit
                    {
                        result = CommEnum.Result.FAILURE;
                        break;
                    }
                    // Reassembles the 24-bit ID high byte first from offsets 17–19.
                    OtaSubscriberId = (uint)otaArray[(int)OtaCodeplugFile.DestId] << 16;
                    OtaSubscriberId |= (uint)otaArray[(int)OtaCodeplugFile.DestId + 1] << 8;
                    OtaSubscriberId |= otaArray[(int)OtaCodeplugFile.DestId + 2];
                    // The check below always rejects 0, and rejects indexes above
                    // ZONE_WIDE_1_0A_BYTES only when GetModelType reports MATRIX.
                    RadioModelNumberIndex = otaArray[(int)OtaCodeplugFile.RadioModelNumberIndex];
                    // Model indexes above 22 belong to the Paradise models (PCodeplug).
                    if (RadioModelNumberIndex < 1 || (RadioModelNumberIndex > ZONE_WIDE_1_0A_BYTES && GetModelType() == (int)CommEnum.ModelType.MATRIX))
                    {
                        result = CommEnum.Result.FAILURE;
                        break;
                    }
                    // Parameters start after both 16-byte headers, and their length must be a
                    // multiple of 8 for the XOR loop below.
                    byte[] encryptedParametersArray = new byte[otaArray.Length - 32];	// Create new array for encrypted parameters without main and codeplug headers
                    Array.Copy(otaArray, 32, encryptedParametersArray, 0, encryptedParametersArray.Length);
                    byte[] key = GetOtaEncryptionKey();	// Decrypt parameters
                    // Same repeating-key XOR as EncodeForOTA, which restores the clear text.
                    for (int i = 0; i < encryptedParametersArray.Length; i += 8)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            encryptedParametersArray[i + j] ^= key[j];
                        }
                    }
                    // Compared with the clear-text CRC stored at offsets 28–31.
                    CodeplugCrc = Form1.GetCrc32(encryptedParametersArray);	// Compute Crc on decrypted parameters
                    if (Trident.ByteShift.GetUIntFromBuff(otaArray, (int)OtaCodeplugFile.ClearTextFileCrc, 0) != CodeplugCrc)
                    {
                        result = CommEnum.Result.FAILURE;
                        break;
                    }
                    MemoryStream parametersInputStream = new MemoryStream(encryptedParametersArray); // decryptedParams 

                    Form1.ConnectedRadioSerialNumber = "";
                    Decode(parametersInputStream, true);
                    // Indexes 1 to 22 map to a fixed display string; any other index leaves
                    // RadioModelNumber empty.
                    switch (RadioModelNumberIndex)
                    {
                        case 1: RadioModelNumber = "M27UMC9JB1AN, M27UMC9LB1AN"; break;
                        case 2: RadioModelNumber = "M27QNC9JA1AN, M27QPC9LA1AN"; break;
                        case 3: RadioModelNumber = "M27TNC9JA1AN, M27TPC9LA1AN"; break;
                        case 4: RadioModelNumber = "M27JNC9JA1AN, M27JPC9LA1AN"; break;
                        case 5: RadioModelNumber = "M27UMH9JB1AN, M27UMH9LB1AN"; break;
                        case 6: RadioModelNumber = "M27QPH9JA1AN, M27QNH9LA1AN"; break;
                        case 7: RadioModelNumber = "M27TPH9JA1AN, M27TNH9LA1AN"; break;
                        case 8: RadioModelNumber = "M27JPH9JA1AN, M27JPH9LA1AN"; break;
                        case 9: RadioModelNumber = "H55UCC9JB1AN, H55UCC9LB1AN"; break;
                        case 10: RadioModelNumber = "H55QDC9JA1AN, H55QDC9LA1AN"; break;
                        case 11: RadioModelNumber = "H55TDC9JA1AN, H55TDC9LA1AN"; break;
                        case 12: RadioModelNumber = "H55JDC9JA1AN, H55JDC9LA1AN"; break;
                        case 13: RadioModelNumber = "H55UCH9JB1AN, H55UCH9LB1AN"; break;
                        case 14: RadioModelNumber = "H55QDH9JA1AN, H55QDH9LA1AN"; break;
                        case 15: RadioModelNumber = "H55TDH9JA1AN, H55TDH9LA1AN"; break;
                        case 16: RadioModelNumber = "H55JDH9JA1AN, H55JDH9LA1AN"; break;
                        case 17: RadioModelNumber = "H55XDC9JA1AN, H55XDC9LA1AN"; break;
                        case 18: RadioModelNumber = "H55XDH9JA1AN, H55XDH9LA1AN"; break;
                        case 19: RadioModelNumber = "M28QNC9KA1AN, M28QPC9KA1AN, M28QNC9MA1AN, M28QPC9MA1AN, M28QNC9JA2AN"; break;
                        case 20: RadioModelNumber = "M28JNC9KA1AN, M28JQC9KA1AN, M28JNC9MA1AN, M28JQC9MA1AN"; break;
                        case 21: RadioModelNumber = "H56RDC9KA1AN, H56RDC9MA1AN, H56RDC9JA1AN, H56RCC9KA4AN"; break;
                        case 22: RadioModelNumber = "H56JDC9KA1AN, H56JDC9MA1AN, H56JDC9JA1AN, H56JCC9KA4AN"; break;
                        default: RadioModelNumber = ""; break;
                    }
                    result = CommEnum.Result.SUCCESS;
                    break;	// Success
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown; result is left unchanged here.
                Trident.ErrLg.Write("Error in UpdateFromOtaFile: " + e.ToString());
                Console.WriteLine("Error in UpdateFromOtaFile: " + e.ToString()); 
            }

            return result;
        }

        /// <summary>
        /// Eight-byte key in which bytes 1, 2, 4 and 5 come from the version nibbles and the rest
        /// are 0. For version 0x1234 it yields 00 10 02 00 30 04 00 00.
        /// </summary>
        private byte[] GetOtaEncryptionKey()
        {
            return new byte[] { 0x00,
                    (byte)((CodeplugVersion & 0xf000) >> 8 | 0x00), 
                    (byte)((CodeplugVersion & 0x0f00) >> 8 | 0x00), 0x00, 
                    (byte)(CodeplugVersion & 0x00f0 | 0x00), 
                    (byte)(CodeplugVersion & 0x000f | 0x00), 0x00, 0x00 
            };
        }
        

        /// <summary>
        /// Hashes every byte the stream holds regardless of its Position, since ToArray copies the
        /// whole contents.
        /// </summary>
        public static int GetCrc16ForFileHeader(MemoryStream ms)
        {
            byte[] array = ms.ToArray();
            return GetCrc16CCITT(array);
        }

        public static int GetCrc16CCITT(byte[] bytes)
        {
            return GetCrc16CCITT(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Bitwise CRC-16 with polynomial 0x1021 and initial value 0, taking bits most significant
        /// first and inverting the result. Each step shifts in one bit and XORs the polynomial when
        /// the outgoing bit 15 differs from the input bit. The int is not masked inside the loop,
        /// so bits above 15 build up, but they never reach the low 16 bits and the final mask drops
        /// them. Empty input returns 0xFFFF.
        /// </summary>
        public static int GetCrc16CCITT(byte[] buf, long start, long len)
        {
            int crc = 0;
            int poly = 0x1021;
            for (int pos = 0; pos < len; pos++)
            {
                byte b = buf[start + pos];
                for (int i = 0; i < 8; i++)
                {
                    bool bit = (((b >> (7 - i)) & 1) == 1);
                    bool c15 = (((crc >> 15) & 1) == 1);
                    crc <<= 1;
                    if (c15 ^ bit)
                        crc ^= poly;
                }
            }
            crc ^= 0xffff;
            crc &= 0xffff;
            return crc;
        }

        /// <summary>
        /// Builds one network entry from the class-level NetworkId, MultiGroupId and revert indexes
        /// and appends it; Networks is not cleared first, so each call adds another entry.
        /// </summary>
        private void SetupFirstEntryNetworkList()
        {
            CpNetwork network = new CpNetwork();
            network.NetworkID = NetworkId;
            network.MultiGroupId = MultiGroupId;
            network.RevertZoneIndex = RevertZoneIndex;
            network.RevertContactIndex = RevertContactIndex;
            Networks.Add(network);
        }

        /// <summary>
        /// Site limit by version: 1.4 and later give 70, 1.3 gives 35, 1.2 gives 20, and anything
        /// older falls through to 70.
        /// </summary>
        private void SetupMaxNumSites()
        {
            if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_FOUR)
            {
                curMaxSites = 70;
            }
            else if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
            {
                curMaxSites = 35;
            }
            else if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_TWO)
            {
                curMaxSites = 20;
            }
            else
            {
                curMaxSites = 70;
            }
        }

        /// <summary>
        /// Any positive ring style becomes 0; zero and negative values are left as they are.
        /// </summary>
        protected override void setRingStyleDefault(CpContact contact)
        {
            if (contact.RingStyle > 0) contact.RingStyle = 0;
        }

        /// <summary>
        /// Fixed at 0; UpdateFromOtaFile compares this with CommEnum.ModelType.MATRIX when bounding
        /// the model index.
        /// </summary>
        public override int GetModelType()
        {
            return 0;
        }

        /// <summary>
        /// Deep copy made by serializing the whole object graph with BinaryFormatter and reading it
        /// back, so every reachable field type must be serializable or Serialize throws. UndoEngine
        /// stores these copies through ICloneable.
        /// </summary>
        public object Clone()
        {
            IFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, this);
            stream.Position = 0;
            return formatter.Deserialize(stream);
        }

    }
}
