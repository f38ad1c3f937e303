/*
 * Converts an M radio codeplug between its binary image and this object's properties. Decode reads
 * one stream from front to back: the radio-wide section, then one section per zone (the count
 * comes from a byte in the radio-wide section), then from 1.3 on one network block per nonzero
 * entry in the sixteen NetworkIDs, or else a single default network. The CodeplugVersion in the
 * first two bytes decides which fields each later section holds. Encode writes the same fields in
 * the same order and widths, but puts each section in its own stream padded with 0xFF.
 * SetupMaxNumSites must run before network blocks are read or written, because curMaxSites sets
 * how many failsoft records each block holds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Trident;

namespace DorteVel.CodeplugArea
{
    /// <summary>
    /// This class holds the instance variables that pertain to a M radio codeplug.
    /// </summary>
    [Serializable]
    public partial class MCodeplug : ComCodeplug, ICloneable
    {
        /// <summary>
        /// Number of failsoft records in each network block; set by SetupMaxNumSites from the
        /// codeplug version.
        /// </summary>
        private int curMaxSites;
        /// <summary>
        /// Padding trimmed from the fixed-width strings of the image and the XML.
        /// </summary>
        private char[] nulls = new char[] { '\0' };

        /// <summary>
        /// Fills the six one-touch call slots and sets the newest version this board writes.
        /// </summary>
        public MCodeplug()
        {
            CodeplugVersionNewest = CODEPLUG_VERSION_ONE_DOT_FOUR;
            for (int i = 0; i < OneTouchCalls.Length; i++)
            {
                OneTouchCalls[i] = new CpOneTouchCall();
            }
        }

        /// <summary>
        /// Rebuilds the whole object from an image positioned at its first byte, replacing Zones,
        /// Networks and TextMessages. CodeplugVersion is read first and steers every later branch,
        /// so a field that a version lacks gets a fixed default instead of stream bytes. When
        /// padding is set, or the version or firmware reaches the OTA thresholds, the position
        /// jumps to each section's fixed end after it is read; otherwise sections are read back to
        /// back. Every multi-byte field is big-endian.
        /// </summary>
        public override void Decode(MemoryStream ms, Boolean padding)
        {
            Byte fill = 0;
            // Counts the nonzero NetworkIDs read below and decides how many network blocks are
            // read at the end. It stays 0 below 1.3, which selects the single default network.
            int UsedNetworkWidesCount = 0; // Actual Networks List Size in Codeplug
            UInt32 i, k;

            // When providing Radio-Wide Decode & Set, set ComCodeplug.RadioModelNumber and ComCodeplug.RadioSerialNumber.
            RadioModelNumber = Form1.ConnectedRadioModelNumber;
            RadioSerialNumber = Form1.ConnectedRadioSerialNumber;

            // Ten header bytes hold five 16-bit values. CodeplugVersion must be decoded here,
            // before any of the version tests below.
            CodeplugVersion = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
            FirmwareVersion = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
            HardwareVersion = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
            BootloaderVersion = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
            ReservedRadioWide = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);

            NetworkId = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
            // The subscriber and multi-group IDs are 32-bit, so the identity block spans 2 + 4 + 4
            // = 10 bytes.
            SubscriberId = ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN);
            MultiGroupId = ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN);

            // Radio-wide option bits: bit 0 turns all tones off, bit 1 is talk permit, bit 2
            // privacy, bit 3 pre-tone and bit 4 HM resource. For example, 0x0000000A sets
            // TalkPermit and PreTone and clears the others.
            UInt32 cpflags = ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN);
            DisableAllTones = ((cpflags & 0x00000001u) == 0x00000001u) ? true : false;
            TalkPermit = ((cpflags & 0x00000002u) == 0x00000002u) ? true : false;
            if (CodeplugVersionNewest >= ComCodeplug.CODEPLUG_VERSION_OTA_CP)
            {
            EnablePrivacySettings = ((cpflags & 0x00000004u) == 0x00000004u) ? true : false;
            }
            else
            { 
                EnablePrivacySettings = false;
            }
            PreTone = ((cpflags & 0x00000008u) == 0x00000008u) ? true : false;
            HmResource = ((cpflags & 0x00000010u) == 0x00000010u) ? true : false;
            LongPressDuration = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);

            // Twenty-four button bytes, a short-press byte then a long-press byte for each button,
            // in the same fixed order that Encode writes them.
            OrangeButtonShortPress = (Byte)ms.ReadByte();
            OrangeButtonLongPress = (Byte)ms.ReadByte();
            SideButton1ShortPress = (Byte)ms.ReadByte();
            SideButton1LongPress = (Byte)ms.ReadByte();
            SideButton2ShortPress = (Byte)ms.ReadByte();
            SideButton2LongPress = (Byte)ms.ReadByte();
            SideButton3ShortPress = (Byte)ms.ReadByte();
            SideButton3LongPress = (Byte)ms.ReadByte();
            FrontButton1ShortPress = (Byte)ms.ReadByte();
            FrontButton1LongPress = (Byte)ms.ReadByte();
            FrontButton2ShortPress = (Byte)ms.ReadByte();
            FrontButton2LongPress = (Byte)ms.ReadByte();
            FrontButton3ShortPress = (Byte)ms.ReadByte();
            FrontButton3LongPress = (Byte)ms.ReadByte();
            FrontButton4ShortPress = (Byte)ms.ReadByte();
            FrontButton4LongPress = (Byte)ms.ReadByte();
            AccessoryOrangeButtonShortPress = (Byte)ms.ReadByte();
            AccessoryOrangeButtonLongPress = (Byte)ms.ReadByte();
            AccessoryNoDotButtonShortPress = (Byte)ms.ReadByte();
            AccessoryNoDotButtonLongPress = (Byte)ms.ReadByte();
            Accessory1DotButtonShortPress = (Byte)ms.ReadByte();
            Accessory1DotButtonLongPress = (Byte)ms.ReadByte();
            Accessory2DotButtonShortPress = (Byte)ms.ReadByte();
            Accessory2DotButtonLongPress = (Byte)ms.ReadByte();

            // Six one-touch records of 9 bytes each: four single bytes, a 32-bit call ID and a
            // text message index, 54 bytes in all.
            for (int btnIndex = 0; btnIndex < 6; btnIndex++)
            {
                OneTouchCalls[btnIndex].OneTouchCallZoneIndex = (Byte)ms.ReadByte();
                OneTouchCalls[btnIndex].OneTouchCallContactIndex = (Byte)ms.ReadByte();
                OneTouchCalls[btnIndex].OneTouchCallContactType = (Byte)ms.ReadByte();
                OneTouchCalls[btnIndex].OneTouchCallType = (Byte)ms.ReadByte();
                OneTouchCalls[btnIndex].OneTouchCallContactCallId = ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN);
                OneTouchCalls[btnIndex].OneTouchCallTextMessageIndex = (Byte)ms.ReadByte();
            }
            // The five bytes after the one-touch records are read and discarded; Encode writes
            // them as zeros.
            ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN);
            ms.ReadByte();

            // Text message slots have a fixed width. Trailing '\0' is trimmed and empty slots are
            // dropped, so a blank slot between two messages closes up and the later message moves
            // down one slot.
            TextMessages.Clear();
            for (int i2 = 0; i2 < MAX_TEXT_MESSAGES; i2++)
            {
              String s = ByteShift.GetStringFromBuf(ms, 0, TEXT_MESSAGE_SIZE, false).TrimEnd(nulls);
              if (s.Length > 0) TextMessages.Add(s);
            }


            // Four bytes between the messages and the menu hang time are skipped.
            ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN);

            MenuHangTime = (Byte)ms.ReadByte();

            // Menu item bits 0-21; any bit a version lacks is replaced by a fixed value. For
            // example, a pre-GPIO codeplug decodes UtilitiesHornLights as true whatever bit 12
            // holds, and before 1.0A MenuScan and MenuEditList are both true.
            UInt32 menuitems = ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN);
            MenuTextMessage = ((menuitems & 0x00000001u) == 0x00000001u) ? true : false;
            ContactsCallAlert = ((menuitems & 0x00000002u) == 0x00000002u) ? true : false;
            ContactsEdit = ((menuitems & 0x00000004u) == 0x00000004u) ? true : false;
            ContactsManualDial = ((menuitems & 0x00000008u) == 0x00000008u) ? true : false;
            ContactsRadioCheck = ((menuitems & 0x00000010u) == 0x00000010u) ? true : false;
            ContactsRemoteMonitor = ((menuitems & 0x00000020u) == 0x00000020u) ? true : false;
            CallLogMissedCalls = ((menuitems & 0x00000040u) == 0x00000040u) ? true : false;
            CallLogAnsweredCalls = ((menuitems & 0x00000080u) == 0x00000080u) ? true : false;
            CallLogOutgoingCalls = ((menuitems & 0x00000100u) == 0x00000100u) ? true : false;
            UtilitiesTonesAlerts = ((menuitems & 0x00000200u) == 0x00000200u) ? true : false;
            UtilitiesPower = ((menuitems & 0x00000400u) == 0x00000400u) ? true : false;
            UtilitiesBacklight = ((menuitems & 0x00000800u) == 0x00000800u) ? true : false;
            if (CodeplugVersion >= CODEPLUG_VERSION_GPIO)
            { 
                UtilitiesHornLights = ((menuitems & 0x00001000u) == 0x00001000u) ? true : false;
            }
            else
            {
                UtilitiesHornLights = true;
            }
            if (CodeplugVersion >= CODEPLUG_VERSION_OTA_CP)
            {
            UtilitiesPrivacy = ((menuitems & 0x00008000u) == 0x00008000u) ? true : false;
            }
            else
            {
               UtilitiesPrivacy = false;
            }
            UtilitiesKeypadLock = ((menuitems & 0x00002000u) == 0x00002000u) ? true : false;
            UtilitiesLedIndicator = ((menuitems & 0x00004000u) == 0x00004000u) ? true : false;
            // Below MAN_DOWN these two properties keep whatever values they held before Decode was
            // called.
            if (CodeplugVersion >= CODEPLUG_VERSION_MAN_DOWN)
            {
            UtilitiesManDownAlarm = ((menuitems & 0x00100000u) == 0x00100000u) ? true : false;
            UtilitiesBeacon = ((menuitems & 0x00200000u) == 0x00200000u) ? true : false;
            }
            if (CodeplugVersion >= CODEPLUG_VERSION_1_0A)
            {
            MenuScan = ((menuitems & 0x00010000u) == 0x00010000u) ? true : false;
            MenuEditList = ((menuitems & 0x00020000u) == 0x00020000u) ? true : false;
            }
            else
            {
                MenuScan = true;
                MenuEditList = true;
            }
            ContactsRadioEnable = ((menuitems & 0x00040000u) == 0x00040000u) ? true : false;
            ContactsRadioDisable = ((menuitems & 0x00080000u) == 0x00080000u) ? true : false;

            // The zone count is stored here but used only after the rest of the radio-wide
            // section, where it drives the zone loop. A value of 0 leaves Zones empty.
            Byte howmanyzones = (Byte)ms.ReadByte();

            // From 1.0A on, 8 bytes hold the emergency short-press time, the revert zone and
            // contact, and the error count. Older images skip the same 8 bytes and take defaults.
            if (CodeplugVersion >= CODEPLUG_VERSION_1_0A)
            {
                ErShortPressDuration = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                RevertZoneIndex = (Byte)ms.ReadByte();
                RevertContactIndex = (Byte)ms.ReadByte();
                // From 1.3 on the stored contact byte is replaced by 255, so the test below always
                // sets RevertZoneIndex to REVERT_ZONE_NONE and RevertContactIndex to 0. Below 1.3
                // only a stored 255 does that.
                if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
                {
                    RevertContactIndex = 255;
                }
                if (RevertContactIndex == 255)
                {
                    RevertZoneIndex = REVERT_ZONE_NONE;
                    RevertContactIndex = 0;
                }
                ErrorCount = ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN);
            }
            else
            {
                // Skips 2 + 1 + 1 + 4 bytes, the width of the four fields read in the branch
                // above, so later offsets still match.
                ms.Position += 8;
                ErShortPressDuration = 100;
                RevertZoneIndex = REVERT_ZONE_NONE;
                RevertContactIndex = 0;
                ErrorCount = 0;
            }                                   
            
            // Six input-pin bytes, six output-pin bytes and three horn-lights bytes, 15 in all.
            // Below GPIO none of them is in the stream: the pins default to 255 and the
            // horn-lights values to 0, 5 and 7.
            if (CodeplugVersion >= CODEPLUG_VERSION_GPIO)
            {
                for (int i2 = 0; i2 < 6; i2++)
                {
                    // Input pins are widened to Int16 while output pins stay bytes; Encode casts
                    // both back to a single byte.
                    GenericInputPins[i2] = (Int16)ms.ReadByte();
                }
                for (int i2 = 0; i2 < 6; i2++)
                {
                    GenericOutputPins[i2] = (Byte)ms.ReadByte();
                }
                HornLightsAlarm = (Byte)ms.ReadByte();
                HornLightsDuration = (Byte)ms.ReadByte();
                HornLightsDelayTime = (Byte)ms.ReadByte();
            }
            else
            {
                for (int i2 = 0; i2 < 6; i2++)
                {
                    GenericInputPins[i2] = (Int16)255;
                }
                for (int i2 = 0; i2 < 6; i2++)
                {
                    GenericOutputPins[i2] = (Byte)255;
                }
                HornLightsAlarm = 0;
                HornLightsDuration = 5;
                HornLightsDelayTime = 7;                
            }
         

            // Sixteen 16-bit network IDs, 32 bytes. The array is replaced on each decode; below
            // 1.3 it keeps its earlier contents. Example: IDs 5, 0, 9 and thirteen zeros give a
            // count of 2, so two network blocks are read later.
            if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
            {
                NetworkIDs = new int[16];
                for (int i2 = 0; i2 < 16; i2++)
                {
                    NetworkIDs[i2] = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                    if (NetworkIDs[i2] > 0)
                    {
                        UsedNetworkWidesCount++;
                    }
                }
            }

            // IAW host protocol spec Radio-Wide Decode, the remainder of the Radio-wide section is now decoded by;
            //    While position < 0x5FF, read FFh (also consuming each byte read), until position equals 0x5FFh.

            if (padding || 
                CodeplugVersion >= CODEPLUG_VERSION_OTA_CP ||
                FirmwareVersion >= FIRMWARE_VERSION_MINIMUM_OTA_CP) 
              if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
              {
                  // Moves to byte 2048, the fixed end of the 1.3 radio-wide section where the
                  // first zone starts, however many bytes the fields above consumed.
                  UInt32 padlen = (UInt32)(2048 - ms.Position);
                  ms.Position += padlen;
              }
              else
              {
                  // Older radio-wide sections end at byte 1536. For example, if the fields above
                  // stopped at byte 300, 1236 pad bytes are skipped.
                  UInt32 padlen = (UInt32)(1536 - ms.Position);
                  ms.Position += padlen;
              }

            Console.WriteLine("Radio wide decode - ms.position : " + ms.Position);

            // per-Zone data
            Zones.Clear();
            // Zone sections follow in order. Each zone's ZoneIndex is its position in the list,
            // not a value read from the stream.
            for (int ZoneIndex = 0; ZoneIndex < howmanyzones; ZoneIndex++)
            {
                CpZone tmpZone = new CpZone();
                Zones.Add(tmpZone);

                // Decode THIS Zone definition
                Zones[ZoneIndex].ZoneIndex = (Byte)ZoneIndex;
                // The alias is ALIAS_SIZE bytes with trailing '\0' trimmed; a one-byte preferred
                // site ID follows.
                Zones[ZoneIndex].ZoneAlias = ByteShift.GetStringFromBuf(ms, 0, ALIAS_SIZE, false).TrimEnd(nulls);
                Zones[ZoneIndex].PreferredSiteId = (Byte)ms.ReadByte();

                // Per-zone flag word, reusing cpflags. Bits 0-4 are always read, 5-6 from 1.0A,
                // 7-12 from MAN_DOWN, 13 from 1.2 and 14-17 from 1.3; below those versions the
                // branches assign fixed defaults.
                cpflags = ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN);
                Zones[ZoneIndex].PreferLastRegistered = ((cpflags & 0x00000001u) == 0x00000001u) ? true : false;
                Zones[ZoneIndex].DisableRoam = ((cpflags & 0x00000002u) == 0x00000002u) ? true : false;
                Zones[ZoneIndex].EnableOtaFileTransfer = ((cpflags & 0x00000004u) == 0x00000004u) ? true : false;
                Zones[ZoneIndex].OtaUpdateOnCompletion = ((cpflags & 0x00000008u) == 0x00000008u) ? true : false;
                Zones[ZoneIndex].HighPower = ((cpflags & 0x00000010u) == 0x00000010u) ? true : false;
                if (CodeplugVersion >= CODEPLUG_VERSION_1_0A)
                {
                Zones[ZoneIndex].EmergencyAlertTone = ((cpflags & 0x00000020u) == 0x00000020u) ? true : false;
                Zones[ZoneIndex].EmergencyCallIndication = ((cpflags & 0x00000040u) == 0x00000040u) ? true : false;
                }
                else
                {
                    Zones[ZoneIndex].EmergencyAlertTone = false;
                    Zones[ZoneIndex].EmergencyCallIndication = false;
                }
                if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_TWO)
                {
                    Zones[ZoneIndex].EmergencyAlertIndicationDisabled = ((cpflags & 0x00002000u) == 0x00002000u) ? true : false;
                }
                else
                {
                    Zones[ZoneIndex].EmergencyAlertIndicationDisabled = true;
                }

                if (CodeplugVersion >= CODEPLUG_VERSION_MAN_DOWN)
                {
                    Zones[ZoneIndex].MovementAlertToneDisabled = ((cpflags & 0x00000080u) == 0x00000080u) ? true : false;
                    Zones[ZoneIndex].AntiMovementAlertToneDisabled = ((cpflags & 0x00000100u) == 0x00000100u) ? true : false;
                    Zones[ZoneIndex].ManDownAlertToneDisabled = ((cpflags & 0x00000200u) == 0x00000200u) ? true : false;
                    Zones[ZoneIndex].AudibleBeaconDisabled = ((cpflags & 0x00000400u) == 0x00000400u) ? true : false;
                    Zones[ZoneIndex].MaximumAudibleBeaconDisabled = ((cpflags & 0x00000800u) == 0x00000800u) ? true : false;
                    Zones[ZoneIndex].VisualBeaconDisabled = ((cpflags & 0x00001000u) == 0x00001000u) ? true : false;
                }
                else
                {
                    Zones[ZoneIndex].MovementAlertToneDisabled = true;
                    Zones[ZoneIndex].AntiMovementAlertToneDisabled = true;
                    Zones[ZoneIndex].ManDownAlertToneDisabled = true;
                    Zones[ZoneIndex].AudibleBeaconDisabled = true;
                    Zones[ZoneIndex].MaximumAudibleBeaconDisabled = true;
                    Zones[ZoneIndex].VisualBeaconDisabled = true;
                }                
                if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_TWO)
                {
                    Zones[ZoneIndex].EmergencyAlertIndicationDisabled = ((cpflags & 0x00002000u) == 0x00002000u) ? true : false;
                }
                else
                {
                    Zones[ZoneIndex].EmergencyAlertIndicationDisabled = true;
                }                
                

                if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
                {
                    Zones[ZoneIndex].FailsoftSearchEnable = ((cpflags & 0x00004000u) == 0x00004000u) ? true : false;
                    Zones[ZoneIndex].PacketDataEnable = ((cpflags & 0x00008000u) == 0x00008000u) ? true : false;
                    Zones[ZoneIndex].EnableEtca = ((cpflags & 0x00010000u) == 0x00010000u) ? true : false;
                    Zones[ZoneIndex].DisableHotMicPtt = ((cpflags & 0x00020000u) == 0x00020000u) ? true : false;
                }
                else 
                {
                    Zones[ZoneIndex].FailsoftSearchEnable = false;
                    Zones[ZoneIndex].PacketDataEnable = false;
                    // In version 1.2 exactly, ETCA is bit 15 (0x8000); from 1.3 on it is bit 16
                    // and bit 15 means packet data. Any other older version gets false.
                    if (CodeplugVersion == CODEPLUG_VERSION_ONE_DOT_TWO)
                    {
                        Zones[ZoneIndex].EnableEtca = ((cpflags & 0x00008000u) == 0x00008000u) ? true : false;
                    }
                    else
                    {
                        Zones[ZoneIndex].EnableEtca = false;
                    }
                    Zones[ZoneIndex].DisableHotMicPtt = false;
                }
  
                // Four 16-bit timers and one byte, 9 bytes in all, followed by three single-byte
                // times and the two RSSI levels.
                Zones[ZoneIndex].CsbkRoamDelayTime = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                Zones[ZoneIndex].RoamDwellTime = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                Zones[ZoneIndex].ReacquireTime = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                Zones[ZoneIndex].PttTimeoutTime = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                Zones[ZoneIndex].BsiWaitTime = (Byte)ms.ReadByte();

                Zones[ZoneIndex].RemoteMonitorDurationTime = (Byte)ms.ReadByte();
                Zones[ZoneIndex].UnconfirmedFileXferDwellTime = (Byte)ms.ReadByte();
                Zones[ZoneIndex].FileTransferAttemptIntervalTime = (Byte)ms.ReadByte();
                Zones[ZoneIndex].RssiRoamDelayTime = (Byte)ms.ReadByte();
                // RSSI levels are signed, so a stored byte 0xB0 (176) becomes -80.
                Zones[ZoneIndex].RssiPreferred = (sbyte)ms.ReadByte();
                Zones[ZoneIndex].RssiMinimum = (sbyte)ms.ReadByte();

                //Begin of Contact List
                Byte howmanycontacts = (Byte)ms.ReadByte();
                // The count byte just read drives both the contact loop and the skip over unused
                // contact slots below.
                Zones[ZoneIndex].Contacts.Clear();

                bool voiceGroupMatched = false;
                // Each contact takes ALIAS_SIZE + 10 bytes: the name, a 32-bit call ID, and three
                // 16-bit words for call type, ring style and flags. ContactIndex is the contact's
                // position in the list.
                for (Byte contactIndex = 0; contactIndex < howmanycontacts; contactIndex++)
                {
                    CpContact tmpContact = new CpContact();
                    tmpContact.ContactIndex = contactIndex;
                    tmpContact.ContactName = ByteShift.GetStringFromBuf(ms, 0, ALIAS_SIZE, false).TrimEnd(nulls);
                    tmpContact.CallId = ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN); // Decode
                    tmpContact.CallType = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN); // Decode & Set
                    tmpContact.RingStyle = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN); // Decode & Set
                    setRingStyleDefault(tmpContact);
                    UInt16 cbits = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                    // Only bit 0 of the flag word is kept, as CallReceiveTone; Encode writes the
                    // word back as 0 or 1.
                    tmpContact.CallReceiveTone = (((cbits & UInt16.Parse("1")) == UInt16.Parse("1")) ? true : false);
                    Zones[ZoneIndex].Contacts.Add(tmpContact);
                }
                // Contact slots are fixed: 100 from 1.3 on, 50 before. The unused slots are
                // skipped so the knob list starts at its fixed offset; for example, 30 contacts in
                // a 1.3 zone skip 70 * CONTACT_SIZE bytes.
                if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
                {
                    ms.Position += (100 - howmanycontacts) * CONTACT_SIZE;
                }
                else
                {
                    ms.Position += (50 - howmanycontacts) * CONTACT_SIZE;
                }
                //End of Contact List
                
                //Begin of Knob Assignment List                
                for (int knobindex = 0; knobindex < 16; knobindex++)
                {
                   // Each of the 16 knob records is 7 bytes: a contact index, a 32-bit
                   // registration group ID and a 16-bit flag word. KnobPosition is 1-based, so
                   // knob 0 gets position 1.
                   Zones[ZoneIndex].KnobAssignments[knobindex].KnobPosition = (Byte)(knobindex+1);
                   Zones[ZoneIndex].KnobAssignments[knobindex].ContactIndex = (Byte)ms.ReadByte();
                   // A contact index of 0xFF, or a zone with no contacts, means the knob is
                   // unassigned. The group ID and flag word are still read, and the flag word
                   // discarded, so the next knob starts at the right byte.
                   if (Zones[ZoneIndex].KnobAssignments[knobindex].ContactIndex == 0xFF || howmanycontacts == 0)
                   {
                       Zones[ZoneIndex].KnobAssignments[knobindex].ContactName = DorteVel.Localization.ProjResourceMgrFact.GetString("@Unassigned");
                       Zones[ZoneIndex].KnobAssignments[knobindex].ContactCallId = 0;
                       Zones[ZoneIndex].KnobAssignments[knobindex].ContactCallType = 0xFF;
                       Zones[ZoneIndex].KnobAssignments[knobindex].RegistrationGroupCallId = ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN);
                       Zones[ZoneIndex].KnobAssignments[knobindex].RegistrationGroupName = "";
                       Zones[ZoneIndex].KnobAssignments[knobindex].RegistrationGroupCallType = 0xFF;
                       ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                       Zones[ZoneIndex].KnobAssignments[knobindex].RxOnly = false;
                       Zones[ZoneIndex].KnobAssignments[knobindex].Privacy = false;
                   }
                   else
                   {                      
                       // An assigned knob copies its name, call ID and call type from the contact
                       // at its stored index, so Contacts must already be filled for this zone.
                       Zones[ZoneIndex].KnobAssignments[knobindex].ContactName = Zones[ZoneIndex].Contacts[(Int32)Zones[ZoneIndex].KnobAssignments[knobindex].ContactIndex].ContactName;
                       Zones[ZoneIndex].KnobAssignments[knobindex].ContactCallId = Zones[ZoneIndex].Contacts[(Int32)Zones[ZoneIndex].KnobAssignments[knobindex].ContactIndex].CallId;
                       Zones[ZoneIndex].KnobAssignments[knobindex].ContactCallType = Zones[ZoneIndex].Contacts[(Int32)Zones[ZoneIndex].KnobAssignments[knobindex].ContactIndex].CallType;
                       Zones[ZoneIndex].KnobAssignments[knobindex].RegistrationGroupCallId = ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN);
                       // The registration group name comes from the first contact whose call ID
                       // matches and whose call type is 0, 2 or 4. If no contact matches, the name
                       // and type keep their earlier values unless the fallback below applies.
                       foreach (CpContact curContact in Zones[ZoneIndex].Contacts)
                       {
                           if (curContact.CallId == Zones[ZoneIndex].KnobAssignments[knobindex].RegistrationGroupCallId)
                           {
                               if (curContact.CallType == 0 || curContact.CallType == 2 || curContact.CallType == 4)
                               {                                                                                                 
                                   Zones[ZoneIndex].KnobAssignments[knobindex].RegistrationGroupName = curContact.ContactName;
                                   Zones[ZoneIndex].KnobAssignments[knobindex].RegistrationGroupCallType = curContact.CallType;
                                   if (curContact.CallType == 4)  //voice call type
                                   {
                                       // voiceGroupMatched is set per zone and never reset between
                                       // knobs, so after one knob matches a type-4 contact, the
                                       // fallback below is skipped for every later knob in the zone.
                                       voiceGroupMatched = true;   //If using voice type contact, set a flag for decoding
                                   }
                                   break;                                   
                               }
                           }
                       }
                       // Fallback to default if group call doesn't exists in the contact.
                       if((voiceGroupMatched == false) && Zones[ZoneIndex].KnobAssignments[knobindex].RegistrationGroupCallId == SITE_ALL_CALL_VOICE_ID)
                       {
                           Zones[ZoneIndex].KnobAssignments[knobindex].RegistrationGroupName = DorteVel.Localization.ProjResourceMgrFact.GetString("@Site_All_Call_Voice");
                           Zones[ZoneIndex].KnobAssignments[knobindex].RegistrationGroupCallType = 4;
                       }
                       // Bit 0 of the flag word is receive-only and, from OTA_CP on, bit 1 is
                       // privacy. For example, 0x0003 in an OTA_CP image makes both RxOnly and
                       // Privacy true.
                       UInt16 knobFlags = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                       Zones[ZoneIndex].KnobAssignments[knobindex].RxOnly = (((knobFlags & UInt16.Parse("1")) == UInt16.Parse("1")) ? true : false);
                       if (CodeplugVersion >= CODEPLUG_VERSION_OTA_CP)
                       {
                       Zones[ZoneIndex].KnobAssignments[knobindex].Privacy = (((knobFlags & UInt16.Parse("2")) == UInt16.Parse("2")) ? true : false);
                       }
                       else
                       {
                           Zones[ZoneIndex].KnobAssignments[knobindex].Privacy = false;
                       }
                   }
                }
                Console.WriteLine("Here position : " + ms.Position);
                //End of Knob Assignment List

                Zones[ZoneIndex].ScanList.Clear();
                // Begin of Scanlist
                // Assume List_Count of 16, verified correct by observing a written CP.
                if (CodeplugVersion >= CODEPLUG_VERSION_1_0A)
                {
                    // From 1.0A on: five emergency bytes, one discarded byte, then sixteen scan
                    // knob bytes, 22 bytes in all.
                    Zones[ZoneIndex].EmergencyType = (Byte)ms.ReadByte();
                    Zones[ZoneIndex].EmergencyMode = (Byte)ms.ReadByte();
                    Zones[ZoneIndex].EmergencyRevertGroup = (Byte)ms.ReadByte();
                    Zones[ZoneIndex].EmergencyAttempts = (Byte)ms.ReadByte();
                    Zones[ZoneIndex].EmergencyHotMicDuration = (Byte)ms.ReadByte();
                    ms.ReadByte(); 

                    //Position the Stream to read contents of Scanlist.
                    for (int index = 0; index < 16; index++)
                    {
                        CpChannelSelection sitem = new CpChannelSelection();
                        // Below 1.2 each byte names a knob by its low 5 bits, and 255 means an
                        // empty slot. From 1.2 on these bytes are read and ignored, because the
                        // scan list has full records further on.
                        Int32 kbits = ms.ReadByte();

                        // CPS cannot create Scan List items below CP version 1.2.
                        if ((CodeplugVersion < CODEPLUG_VERSION_ONE_DOT_TWO) && !kbits.Equals(255))
                        {
                            // For example, byte 0x23 gives position 3. The entry then copies knob
                            // 3's contact name, group and flags, with ScanEnabled forced to true.
                            sitem.KnobPosition = (Byte)(kbits & 0x1F);
                            sitem.ZoneIndex = Zones[ZoneIndex].ZoneIndex;
                            // The low 5 bits can reach 31, past the 16 knob entries, so only
                            // positions within KnobAssignments are looked up.
                            if (sitem.KnobPosition < Zones[ZoneIndex].KnobAssignments.Length && Zones[ZoneIndex].KnobAssignments[sitem.KnobPosition] != null)
                            {   
                                sitem.ContactName = Zones[ZoneIndex].KnobAssignments[sitem.KnobPosition].ContactName;
                                sitem.RegistrationGroupCallId = Zones[ZoneIndex].KnobAssignments[sitem.KnobPosition].RegistrationGroupCallId;                                
                                sitem.RxOnly = Zones[ZoneIndex].KnobAssignments[sitem.KnobPosition].RxOnly;
                                sitem.ScanEnabled = true;
                                sitem.RxToneEnabled = Zones[ZoneIndex].KnobAssignments[sitem.KnobPosition].RxToneEnabled;
                            }
                            Zones[ZoneIndex].ScanList.Add(sitem);
                        }
                    }
                }
                else
                {
                    // Skips the same 22 bytes (6 emergency, 16 knob) that 1.0A and later read,
                    // then sets the emergency defaults.
                    ms.Position += 6 + (16 * 1);

                    // populate these variables to be saved later
                    Zones[ZoneIndex].EmergencyType = 0;
                    Zones[ZoneIndex].EmergencyMode = 0;
                    Zones[ZoneIndex].EmergencyRevertGroup = 0;
                    Zones[ZoneIndex].EmergencyAttempts = 20;
                    Zones[ZoneIndex].EmergencyHotMicDuration = MAX_TEXT_MESSAGES;
                }              

                // Sixteen key ID bytes, one per knob. A stored 0 is raised to 1, so KeyId is never
                // 0 after this block.
                if (CodeplugVersion >= CODEPLUG_VERSION_OTA_CP)
                {
                    for (int i2 = 0; i2 < 16; i2++)
                    {
                       Zones[ZoneIndex].KnobAssignments[i2].KeyId = (Byte)ms.ReadByte();
                       if (Zones[ZoneIndex].KnobAssignments[i2].KeyId == 0)
                       {
                           Zones[ZoneIndex].KnobAssignments[i2].KeyId = (Byte)1;
                       }
                    }
                }


                // Two single bytes and six 16-bit times, 14 bytes in all. Older images have none
                // of them and get type 255, angle 60 and 15 for every time.
                if (CodeplugVersion >= CODEPLUG_VERSION_MAN_DOWN)
                {
                    tmpZone.MovementType = (Byte)ms.ReadByte();
                    tmpZone.ActivationAngle = (Byte)ms.ReadByte();

                    tmpZone.ManDownAlarmToneDelayTime = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                    tmpZone.ManDownAlarmActivationTime = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                    tmpZone.AntiMovementAlarmToneDelayTime = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                    tmpZone.AntiMovementAlarmActivationTime = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                    tmpZone.MovementAlarmToneDelayTime = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                    tmpZone.MovementAlarmActivationTime = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                }
                else
                {
                    tmpZone.MovementType = 255;
                    tmpZone.ActivationAngle = 60;
                    tmpZone.ManDownAlarmToneDelayTime = 15;
                    tmpZone.ManDownAlarmActivationTime = 15;
                    tmpZone.AntiMovementAlarmToneDelayTime = 15;
                    tmpZone.AntiMovementAlarmActivationTime = 15;
                    tmpZone.MovementAlarmToneDelayTime = 15;
                    tmpZone.MovementAlarmActivationTime = 15;
                }

                // From 1.2 on: one discarded byte, then sixteen scan records of ALIAS_SIZE + 10
                // bytes each (group ID, name, zone and contact index, three discarded bytes, knob
                // byte).
                if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_TWO)
                {
                    ms.ReadByte();

                    for (int list_index = 0; list_index < 16; list_index++)
                    {
                        CpChannelSelection sitem = new CpChannelSelection();
                        sitem.RegistrationGroupCallId = ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN);
                        sitem.ContactName = ByteShift.GetStringFromBuf(ms, 0, ALIAS_SIZE, false).TrimEnd(nulls);
                        sitem.ZoneIndex = (Byte)ms.ReadByte();
                        sitem.ContactIndex = (Byte)ms.ReadByte();                    
                        ms.ReadByte();
                        ms.ReadByte();
                        ms.ReadByte();
                        Int32 kbits = ms.ReadByte();

                        // Knob byte layout: bits 0-4 are the position, bit 5 scan, bit 6
                        // receive-only, bit 7 receive tone, and 255 marks an empty slot. For
                        // example, 0xA3 gives position 3 with scan and receive tone on and
                        // receive-only off.
                        if (!kbits.Equals(255))
                        {
                            sitem.KnobPosition = (Byte)(kbits & 0x1F);
                            if (((Byte)(kbits & 0x20)) > 0)
                            {
                                sitem.ScanEnabled = true;
                            }
                            if (((Byte)(kbits & 0x40)) > 0)
                            {
                                sitem.RxOnly = true;
                            }
                            if (((Byte)(kbits & 0x80)) > 0)
                            {
                                sitem.RxToneEnabled = true;
                            }
                            // A record with group ID 0 or an empty name is dropped. Encode fills
                            // unused slots with exactly that, so those slots do not come back as
                            // entries.
                            if ((sitem.RegistrationGroupCallId != 0) && (!sitem.ContactName.Equals(String.Empty)))
                            {
                                Zones[ZoneIndex].ScanList.Add(sitem);
                            }
                        }
                    }
                }

                // From 1.3 on the zone ends with a 2-byte network ID and three single-byte
                // settings. A 255 in any of the three, as in an unprogrammed image, is replaced by
                // its default.
                if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
                {
                    Zones[ZoneIndex].ZoneNetworkID = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                    
                    Zones[ZoneIndex].FsDelayTime = (Byte)ms.ReadByte();
                    if (Zones[ZoneIndex].FsDelayTime == 255)
                    {
                        Zones[ZoneIndex].FsDelayTime = 30; //Set default incase this is a fresh codeplug.
                    }
                    
                    Zones[ZoneIndex].FsDwellTime = (Byte)ms.ReadByte();
                    if (Zones[ZoneIndex].FsDwellTime == 255)
                    {
                        Zones[ZoneIndex].FsDwellTime = 5;  //Set default incase this is a fresh codeplug.
                    }

                    Zones[ZoneIndex].PacketDataMinReqInterval = (Byte)ms.ReadByte();
                    if (Zones[ZoneIndex].PacketDataMinReqInterval == 255)
                    {
                        Zones[ZoneIndex].PacketDataMinReqInterval = MAX_TEXT_MESSAGES;  //Set default incase this is a fresh codeplug.
                    }
                }
                else
                {
                    // Older zones have no network ID of their own and take the radio-wide
                    // NetworkId.
                    Zones[ZoneIndex].ZoneNetworkID = NetworkId;
                    Zones[ZoneIndex].FsDelayTime = 30;
                    Zones[ZoneIndex].FsDwellTime = 5;
                    Zones[ZoneIndex].PacketDataMinReqInterval = MAX_TEXT_MESSAGES; //Set default incase this is a fresh codeplug.
                }

                if (padding || 
                    CodeplugVersion >= CODEPLUG_VERSION_OTA_CP ||
                    FirmwareVersion >= FIRMWARE_VERSION_MINIMUM_OTA_CP)
                {
                  UInt32 padlen = 0;


                 // ZoneIndex + 1 is used because the zone just read ends where the next one
                 // begins. For example, the second zone of a 1.3 image ends at 2048 + 2 *
                 // ZONE_WIDE_PARAMETERS_LENGTH_ONEDOTTHREE.
                 if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
                 {
                     padlen = (UInt32)((2048 + (ZoneIndex + 1) * ZONE_WIDE_PARAMETERS_LENGTH_ONEDOTTHREE) - ms.Position);
                  }
                 else 
                 {
                     // Older zones are 2048 bytes each and follow a RADIO_WIDE_PARAMETERS_LENGTH
                     // radio-wide section.
                     padlen = (UInt32)((RADIO_WIDE_PARAMETERS_LENGTH + (ZoneIndex + 1) * 2048) - ms.Position);
                 }
                  ms.Position += padlen;
                }
            }

            // curMaxSites must be set before the network loop, which reads that many failsoft
            // records per network. It depends on the CodeplugVersion decoded above.
            SetupMaxNumSites();

            Console.WriteLine("ms.Position : " + ms.Position);
            // per-Network data
            // We should get full Networks List which has LCH_MAX_NETWORK_ID number of items ..
            // But the orginal design expects only actual number of Network widess to be sent by the CPS in codeplug,
            // Host software to reconstruct it considering that CPS will not duplicate FIFTEEN cells of Networks

            Networks.Clear();

            // Network blocks are read only when NetworkIDs held a nonzero entry. Their count ends
            // the loop, not any byte inside the blocks.
            if (UsedNetworkWidesCount > 0)
            {
                //Begin of Network List                 
                for (int networkIndex = 0; networkIndex < UsedNetworkWidesCount; networkIndex++)
                {
                    Console.WriteLine("Decode Network Wide Start - ms.Position : " + ms.Position);
                    CpNetwork tmpNetwork = new CpNetwork();
                    // The block header is a 16-bit network ID, a 32-bit multi-group ID and revert
                    // zone and contact bytes, 8 bytes in all. It is followed by curMaxSites
                    // failsoft records of 9 bytes each.
                    tmpNetwork.NetworkID = ByteShift.GetUShortFromBuff(ms, ProcType.BIG_ENDIAN);
                    tmpNetwork.MultiGroupId = ByteShift.GetUIntFromBuff(ms, ProcType.BIG_ENDIAN);
                    tmpNetwork.RevertZoneIndex = (Byte)ms.ReadByte();
                    tmpNetwork.RevertContactIndex = (Byte)ms.ReadByte();
                    tmpNetwork.FailsoftList.Clear();

                    for (int sitesIndex = 0; sitesIndex < curMaxSites; sitesIndex++)
                    {
                        CpFailsoft tmpFailsoft = new CpFailsoft();

                        tmpFailsoft.SiteID = (Byte)ms.ReadByte();

                        // An unprogrammed site ID of 255 becomes the record's 1-based position;
                        // for example, the third record gets SiteID 3.
                        if (tmpFailsoft.SiteID == 255)
                        {
                            tmpFailsoft.SiteID = Convert.ToByte(sitesIndex + 1);
                        }

                        fill = (Byte)ms.ReadByte();

                        // A second byte of 0xFF marks an unused record. Its remaining 7 bytes are
                        // read and dropped, so the record still consumes 9 bytes. In a programmed
                        // record this byte is at most 0x0F, so it cannot be mistaken for 0xFF.
                        if (fill == 0xFF)
                        {
                            tmpFailsoft.IsFailsoft = false;
                            for (int cntX = 2; cntX < 9; cntX++)
                            {
                                fill = (Byte)ms.ReadByte();
                            }
                        }
                        else
                        {
                            tmpFailsoft.IsFailsoft = true;

                            // Transmit value: the low 3 bits of this byte become bits 24-26 and
                            // bit 3 is the beacon flag; three more bytes follow. Example: 0x09
                            // 0x00 0x27 0x10 gives beacon true and i = 16787216, so TxFreq =
                            // 167872160.
                            i = (fill & 0x7u) << 24;

                            tmpFailsoft.IsCntBeacon = false;
                            fill = (Byte)(fill & 0x8u);

                            if (fill != 0)
                            {
                                tmpFailsoft.IsCntBeacon = true;
                            }

                            fill = (Byte)ms.ReadByte();
                            i += ((UInt32)fill << 16);
                            fill = (Byte)ms.ReadByte();
                            i += ((UInt32)fill << 8);
                            fill = (Byte)ms.ReadByte();
                            i += (UInt32)fill;

                            // Receive value: this byte's high nibble is the color code, bit 3
                            // selects slot 2 over slot 1, and the low 3 bits start k. Example:
                            // 0x3A gives color 3, slot 2 and top bits 2 for k.
                            fill = (Byte)ms.ReadByte();
                            tmpFailsoft.ColorCode = (Byte)((fill & 0xF0) >> 4);

                            k = (fill & 0x7u) << 24;

                            tmpFailsoft.SlotID = 1;
                            fill = (Byte)(fill & 0x8u);

                            if (fill != 0)
                            {
                                tmpFailsoft.SlotID = 2;
                            }

                            fill = (Byte)ms.ReadByte();
                            k += ((UInt32)fill << 16);
                            fill = (Byte)ms.ReadByte();
                            k += ((UInt32)fill << 8);
                            fill = (Byte)ms.ReadByte();
                            k += (UInt32)fill;

                            // Stored values are in units of 10, so the 27-bit fields cap each
                            // frequency at 134217727 * 10 = 1342177270.
                            tmpFailsoft.TxFreq = i * 10;
                            tmpFailsoft.RxFreq = k * 10;
                        }
                        tmpNetwork.FailsoftList.Add(tmpFailsoft);
                    }

                    // The network is added before padding because the number of networks read so
                    // far, this one included, sets the block's end. For example, the second
                    // network of a 3-zone 1.4 image ends at 2048 + 3 *
                    // ZONE_WIDE_PARAMETERS_LENGTH_ONEDOTTHREE + 2048.
                    Networks.Add(tmpNetwork);

                    if (padding ||
                        FirmwareVersion >= FIRMWARE_VERSION_MINIMUM_OTA_CP)
                    {
                        UInt32 padlen = 0;
                        if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_FOUR)
                        {
                            padlen = (UInt32)((2048 + Zones.Count * ZONE_WIDE_PARAMETERS_LENGTH_ONEDOTTHREE + 1024 * Networks.Count) - ms.Position);
                        }
                        else
                        {
                            padlen = (UInt32)((2048 + Zones.Count * ZONE_WIDE_PARAMETERS_LENGTH_ONEDOTTHREE + NETWORK_WIDE_PARAMETERS_LENGTH * Networks.Count) - ms.Position);
                        }
                        ms.Position += padlen;
                    }

                    Console.WriteLine("After Decode a network ms.Position : " + ms.Position);
                }
                // End of Network List                 
            }
            else
            {
                // IAW old spec.  Networks List has LCH_MAX_NETWORK_ID number of items .. but CPS should send only zero (initial thought)
                // decision to force down default network wide
                CpNetwork tmpNetwork = new CpNetwork();
                // With no network blocks, a single network is built from the radio-wide NetworkId,
                // MultiGroupId and revert settings, so Networks is never empty after Decode.
                tmpNetwork.NetworkID = NetworkId;
                tmpNetwork.MultiGroupId = MultiGroupId;
                tmpNetwork.RevertZoneIndex = RevertZoneIndex;
                tmpNetwork.RevertContactIndex = RevertContactIndex;
                tmpNetwork.FailsoftList.Clear();

                // Field II Begin
                // initilize 32 failsoft items to zero ... Caution "curMaxSites = 0" may cause network cell overlap issues.
                for (int sitesIndex = 0; sitesIndex < curMaxSites; sitesIndex++)
                {
                    // Each placeholder site is unprogrammed, numbered 1 to curMaxSites, with zero
                    // frequencies and slot 1.
                    CpFailsoft tmpFailsoft = new CpFailsoft();
                    tmpFailsoft.SiteID = Convert.ToByte(sitesIndex + 1);
                    tmpFailsoft.TxFreq = 0;
                    tmpFailsoft.IsCntBeacon = false;
                    tmpFailsoft.ColorCode = 0;
                    tmpFailsoft.RxFreq = 0;
                    tmpFailsoft.SlotID = 0x01;
                    tmpFailsoft.IsFailsoft = false;
                    tmpNetwork.FailsoftList.Add(tmpFailsoft);
                }
                // Field II End
                Networks.Add(tmpNetwork);
            }
        }

        /// <summary>
        /// Encodes this object into the image that Decode reads: the radio-wide section, one
        /// section per zone and, from 1.3 on, one section per network with a nonzero NetworkID,
        /// each its own stream. Fields are written in Decode's order and width, multi-byte fields
        /// big-endian, and every section is padded with 0xFF to its fixed length (radio-wide
        /// 2048 from 1.3 on, else 1536; zone ZONE_WIDE_PARAMETERS_LENGTH_ONEDOTTHREE from 1.3 on,
        /// else 2048; network 1024 from 8205 on, else NETWORK_WIDE_PARAMETERS_LENGTH), so the
        /// image decodes with padding set. Skipped bytes are written as 0. The cloning flag does
        /// not change the image.
        /// </summary>
        public override List<MemoryStream> Encode(bool cloning)
        {
            List<MemoryStream> streamList = new List<MemoryStream>();
            // Each section goes in its own stream, so PadSection lengths count from the start of
            // that section, while Decode's padding positions count from the start of the whole
            // image.
            MemoryStream ms = new MemoryStream();

            // Radio-wide
            ByteShift.PutUShortInBuff(CodeplugVersion, ms, ProcType.BIG_ENDIAN);
            ByteShift.PutUShortInBuff(FirmwareVersion, ms, ProcType.BIG_ENDIAN);
            ByteShift.PutUShortInBuff(HardwareVersion, ms, ProcType.BIG_ENDIAN);
            ByteShift.PutUShortInBuff(BootloaderVersion, ms, ProcType.BIG_ENDIAN);
            ByteShift.PutUShortInBuff(ReservedRadioWide, ms, ProcType.BIG_ENDIAN);

            ByteShift.PutUShortInBuff(NetworkId, ms, ProcType.BIG_ENDIAN);
            ByteShift.PutUIntInBuff(SubscriberId, ms, ProcType.BIG_ENDIAN);
            ByteShift.PutUIntInBuff(MultiGroupId, ms, ProcType.BIG_ENDIAN);

            // These flag bits mirror Decode's. EnablePrivacySettings is written as held, whatever
            // the version.
            UInt32 cpflags = 0;
            if (DisableAllTones) cpflags |= 0x00000001u;
            if (TalkPermit) cpflags |= 0x00000002u;
            if (EnablePrivacySettings) cpflags |= 0x00000004u;
            if (PreTone) cpflags |= 0x00000008u;
            if (HmResource) cpflags |= 0x00000010u;
            ByteShift.PutUIntInBuff(cpflags, ms, ProcType.BIG_ENDIAN);
            ByteShift.PutUShortInBuff(LongPressDuration, ms, ProcType.BIG_ENDIAN);

            ms.WriteByte(OrangeButtonShortPress);
            ms.WriteByte(OrangeButtonLongPress);
            ms.WriteByte(SideButton1ShortPress);
            ms.WriteByte(SideButton1LongPress);
            ms.WriteByte(SideButton2ShortPress);
            ms.WriteByte(SideButton2LongPress);
            ms.WriteByte(SideButton3ShortPress);
            ms.WriteByte(SideButton3LongPress);
            ms.WriteByte(FrontButton1ShortPress);
            ms.WriteByte(FrontButton1LongPress);
            ms.WriteByte(FrontButton2ShortPress);
            ms.WriteByte(FrontButton2LongPress);
            ms.WriteByte(FrontButton3ShortPress);
            ms.WriteByte(FrontButton3LongPress);
            ms.WriteByte(FrontButton4ShortPress);
            ms.WriteByte(FrontButton4LongPress);
            ms.WriteByte(AccessoryOrangeButtonShortPress);
            ms.WriteByte(AccessoryOrangeButtonLongPress);
            ms.WriteByte(AccessoryNoDotButtonShortPress);
            ms.WriteByte(AccessoryNoDotButtonLongPress);
            ms.WriteByte(Accessory1DotButtonShortPress);
            ms.WriteByte(Accessory1DotButtonLongPress);
            ms.WriteByte(Accessory2DotButtonShortPress);
            ms.WriteByte(Accessory2DotButtonLongPress);

            for (int btnIndex = 0; btnIndex < 6; btnIndex++)
            {
                ms.WriteByte(OneTouchCalls[btnIndex].OneTouchCallZoneIndex);
                ms.WriteByte(OneTouchCalls[btnIndex].OneTouchCallContactIndex);
                ms.WriteByte(OneTouchCalls[btnIndex].OneTouchCallContactType);
                ms.WriteByte(OneTouchCalls[btnIndex].OneTouchCallType);
                ByteShift.PutUIntInBuff(OneTouchCalls[btnIndex].OneTouchCallContactCallId, ms, ProcType.BIG_ENDIAN);
                ms.WriteByte(OneTouchCalls[btnIndex].OneTouchCallTextMessageIndex);
            }
            // Five zero bytes fill the gap that Decode reads and discards after the one-touch
            // records.
            ByteShift.PutUIntInBuff(0, ms, ProcType.BIG_ENDIAN);
            ms.WriteByte(0);

            // Messages fill the first slots; the remaining slots are empty.
            for (int i2 = 0; i2 < MAX_TEXT_MESSAGES; i2++)
            {
                // Slots past TextMessages.Count are written empty, and messages beyond
                // MAX_TEXT_MESSAGES are not written.
                PutStringInBuf(ms, (i2 < TextMessages.Count) ? TextMessages[i2] : String.Empty, TEXT_MESSAGE_SIZE);
            }

            // Four zero bytes fill the field that Decode skips before MenuHangTime.
            ByteShift.PutUIntInBuff(0, ms, ProcType.BIG_ENDIAN);

            ms.WriteByte(MenuHangTime);

            // All 22 menu bits are written whatever the version; Decode ignores the bits that a
            // version lacks.
            UInt32 menuitems = 0;
            if (MenuTextMessage) menuitems |= 0x00000001u;
            if (ContactsCallAlert) menuitems |= 0x00000002u;
            if (ContactsEdit) menuitems |= 0x00000004u;
            if (ContactsManualDial) menuitems |= 0x00000008u;
            if (ContactsRadioCheck) menuitems |= 0x00000010u;
            if (ContactsRemoteMonitor) menuitems |= 0x00000020u;
            if (CallLogMissedCalls) menuitems |= 0x00000040u;
            if (CallLogAnsweredCalls) menuitems |= 0x00000080u;
            if (CallLogOutgoingCalls) menuitems |= 0x00000100u;
            if (UtilitiesTonesAlerts) menuitems |= 0x00000200u;
            if (UtilitiesPower) menuitems |= 0x00000400u;
            if (UtilitiesBacklight) menuitems |= 0x00000800u;
            if (UtilitiesHornLights) menuitems |= 0x00001000u;
            if (UtilitiesKeypadLock) menuitems |= 0x00002000u;
            if (UtilitiesLedIndicator) menuitems |= 0x00004000u;
            if (UtilitiesPrivacy) menuitems |= 0x00008000u;
            if (MenuScan) menuitems |= 0x00010000u;
            if (MenuEditList) menuitems |= 0x00020000u;
            if (ContactsRadioEnable) menuitems |= 0x00040000u;
            if (ContactsRadioDisable) menuitems |= 0x00080000u;
            if (UtilitiesManDownAlarm) menuitems |= 0x00100000u;
            if (UtilitiesBeacon) menuitems |= 0x00200000u;
            ByteShift.PutUIntInBuff(menuitems, ms, ProcType.BIG_ENDIAN);

            // Only the low byte of the zone count is written, so 256 zones would store 0. Decode
            // reads exactly this many zone sections.
            ms.WriteByte((Byte)Zones.Count);

            if (CodeplugVersion >= CODEPLUG_VERSION_1_0A)
            {
                ByteShift.PutUShortInBuff(ErShortPressDuration, ms, ProcType.BIG_ENDIAN);
                ms.WriteByte(RevertZoneIndex);
                ms.WriteByte(RevertContactIndex);
                ByteShift.PutUIntInBuff(ErrorCount, ms, ProcType.BIG_ENDIAN);
            }
            else
            {
                // Keeps the 8-byte slot that Decode skips for older versions, so the later fields
                // stay at Decode's offsets.
                ms.Position += 8;
            }

            // Below GPIO nothing is written here, which matches Decode: it reads these 15 bytes
            // only from GPIO on.
            if (CodeplugVersion >= CODEPLUG_VERSION_GPIO)
            {
                for (int i2 = 0; i2 < 6; i2++)
                {
                    ms.WriteByte((Byte)GenericInputPins[i2]);
                }
                for (int i2 = 0; i2 < 6; i2++)
                {
                    ms.WriteByte((Byte)GenericOutputPins[i2]);
                }
                ms.WriteByte(HornLightsAlarm);
                ms.WriteByte(HornLightsDuration);
                ms.WriteByte(HornLightsDelayTime);
            }

            // NetworkIDs must hold at least 16 entries, and each one is cut to 16 bits. Decode
            // counts the nonzero IDs here to know how many network blocks follow.
            if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
            {
                for (int i2 = 0; i2 < 16; i2++)
                {
                    ByteShift.PutUShortInBuff((UInt16)NetworkIDs[i2], ms, ProcType.BIG_ENDIAN);
                }
                // If the fields already reach or pass the section length, PadSection writes
                // nothing.
                PadSection(ms, 2048);
            }
            else
            {
                PadSection(ms, 1536);
            }
            streamList.Add(ms);

            // per-Zone data
            for (int ZoneIndex = 0; ZoneIndex < Zones.Count; ZoneIndex++)
            {
                CpZone tmpZone = Zones[ZoneIndex];
                // Each zone gets a new stream. The zone index is not stored, because Decode takes
                // it from the order of the sections.
                ms = new MemoryStream();

                PutStringInBuf(ms, tmpZone.ZoneAlias, ALIAS_SIZE);
                ms.WriteByte(tmpZone.PreferredSiteId);

                cpflags = 0;
                if (tmpZone.PreferLastRegistered) cpflags |= 0x00000001u;
                if (tmpZone.DisableRoam) cpflags |= 0x00000002u;
                if (tmpZone.EnableOtaFileTransfer) cpflags |= 0x00000004u;
                if (tmpZone.OtaUpdateOnCompletion) cpflags |= 0x00000008u;
                if (tmpZone.HighPower) cpflags |= 0x00000010u;
                if (tmpZone.EmergencyAlertTone) cpflags |= 0x00000020u;
                if (tmpZone.EmergencyCallIndication) cpflags |= 0x00000040u;
                if (tmpZone.MovementAlertToneDisabled) cpflags |= 0x00000080u;
                if (tmpZone.AntiMovementAlertToneDisabled) cpflags |= 0x00000100u;
                if (tmpZone.ManDownAlertToneDisabled) cpflags |= 0x00000200u;
                if (tmpZone.AudibleBeaconDisabled) cpflags |= 0x00000400u;
                if (tmpZone.MaximumAudibleBeaconDisabled) cpflags |= 0x00000800u;
                if (tmpZone.VisualBeaconDisabled) cpflags |= 0x00001000u;
                if (tmpZone.EmergencyAlertIndicationDisabled) cpflags |= 0x00002000u;
                // Bits 14-17 are set only from 1.3 on; in 1.2 exactly ETCA is bit 15, and below
                // 1.2 none of these bits is set.
                if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
                {
                    if (tmpZone.FailsoftSearchEnable) cpflags |= 0x00004000u;
                    if (tmpZone.PacketDataEnable) cpflags |= 0x00008000u;
                    if (tmpZone.EnableEtca) cpflags |= 0x00010000u;
                    if (tmpZone.DisableHotMicPtt) cpflags |= 0x00020000u;
                }
                else if (CodeplugVersion == CODEPLUG_VERSION_ONE_DOT_TWO)
                {
                    // In version 1.2 exactly, ETCA is bit 15.
                    if (tmpZone.EnableEtca) cpflags |= 0x00008000u;
                }
                ByteShift.PutUIntInBuff(cpflags, ms, ProcType.BIG_ENDIAN);

                ByteShift.PutUShortInBuff(tmpZone.CsbkRoamDelayTime, ms, ProcType.BIG_ENDIAN);
                ByteShift.PutUShortInBuff(tmpZone.RoamDwellTime, ms, ProcType.BIG_ENDIAN);
                ByteShift.PutUShortInBuff(tmpZone.ReacquireTime, ms, ProcType.BIG_ENDIAN);
                ByteShift.PutUShortInBuff(tmpZone.PttTimeoutTime, ms, ProcType.BIG_ENDIAN);
                ms.WriteByte(tmpZone.BsiWaitTime);

                ms.WriteByte(tmpZone.RemoteMonitorDurationTime);
                ms.WriteByte(tmpZone.UnconfirmedFileXferDwellTime);
                ms.WriteByte(tmpZone.FileTransferAttemptIntervalTime);
                // The casts keep the low byte, so a preferred RSSI of -80 is written as 0xB0,
                // which Decode reads back as -80.
                ms.WriteByte((Byte)tmpZone.RssiRoamDelayTime);
                ms.WriteByte((Byte)tmpZone.RssiPreferred);
                ms.WriteByte((Byte)tmpZone.RssiMinimum);

                //Begin of Contact List
                ms.WriteByte((Byte)tmpZone.Contacts.Count);
                // Each contact writes ALIAS_SIZE + 10 bytes in Decode's order, and its flag word
                // is 1 or 0 from CallReceiveTone.
                foreach (CpContact tmpContact in tmpZone.Contacts)
                {
                    PutStringInBuf(ms, tmpContact.ContactName, ALIAS_SIZE);
                    ByteShift.PutUIntInBuff(tmpContact.CallId, ms, ProcType.BIG_ENDIAN);
                    ByteShift.PutUShortInBuff(tmpContact.CallType, ms, ProcType.BIG_ENDIAN);
                    ByteShift.PutUShortInBuff(tmpContact.RingStyle, ms, ProcType.BIG_ENDIAN);
                    ByteShift.PutUShortInBuff((UInt16)(tmpContact.CallReceiveTone ? 1 : 0), ms, ProcType.BIG_ENDIAN);
                }
                // Unused contact slots are left as a gap so the knob list starts at the fixed
                // offset Decode expects. For example, 30 contacts at 1.3 leave 70 * CONTACT_SIZE
                // bytes.
                if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
                {
                    ms.Position += (100 - tmpZone.Contacts.Count) * CONTACT_SIZE;
                }
                else
                {
                    ms.Position += (50 - tmpZone.Contacts.Count) * CONTACT_SIZE;
                }
                //End of Contact List

                //Begin of Knob Assignment List
                // Decode takes the knob's contact from the stored list position, so the position is
                // looked up by the knob's contact name; a name not in the list writes 0xFF
                // (unassigned).
                for (int knobindex = 0; knobindex < 16; knobindex++)
                {
                    CpChannelSelection knob = tmpZone.KnobAssignments[knobindex];
                    ms.WriteByte((Byte)tmpZone.Contacts.IndexOf(tmpZone.GetContact(knob.ContactName ?? String.Empty)));
                    // The group ID and flag word are written even for an unassigned knob, because
                    // Decode reads them in both cases. The flags are bit 0 receive-only and bit 1
                    // privacy.
                    ByteShift.PutUIntInBuff(knob.RegistrationGroupCallId, ms, ProcType.BIG_ENDIAN);
                    ByteShift.PutUShortInBuff((UInt16)((knob.RxOnly ? 1 : 0) | (knob.Privacy ? 2 : 0)), ms, ProcType.BIG_ENDIAN);
                }
                //End of Knob Assignment List

                // Emergency bytes, one skipped byte, then one knob byte per scan entry (read back
                // only below 1.2, where the scan list has no records of its own).
                if (CodeplugVersion >= CODEPLUG_VERSION_1_0A)
                {
                    ms.WriteByte(tmpZone.EmergencyType);
                    ms.WriteByte(tmpZone.EmergencyMode);
                    ms.WriteByte(tmpZone.EmergencyRevertGroup);
                    ms.WriteByte(tmpZone.EmergencyAttempts);
                    ms.WriteByte(tmpZone.EmergencyHotMicDuration);
                    ms.WriteByte(0);

                    for (int index = 0; index < 16; index++)
                    {
                        // The first 16 scan entries give the knob bytes and unused slots get 255;
                        // entries past the sixteenth are not written.
                        ms.WriteByte((index < tmpZone.ScanList.Count) ? GetScanKnobBits(tmpZone.ScanList[index]) : (Byte)255);
                    }
                }
                else
                {
                    // Older versions leave the 22-byte emergency and scan-knob gap that Decode
                    // skips.
                    ms.Position += 6 + (16 * 1);
                }

                if (CodeplugVersion >= CODEPLUG_VERSION_OTA_CP)
                {
                    for (int i2 = 0; i2 < 16; i2++)
                    {
                        // A KeyId of 0 is written as 0, but Decode turns it into 1.
                        ms.WriteByte((Byte)tmpZone.KnobAssignments[i2].KeyId);
                    }
                }

                if (CodeplugVersion >= CODEPLUG_VERSION_MAN_DOWN)
                {
                    ms.WriteByte(tmpZone.MovementType);
                    ms.WriteByte(tmpZone.ActivationAngle);

                    ByteShift.PutUShortInBuff(tmpZone.ManDownAlarmToneDelayTime, ms, ProcType.BIG_ENDIAN);
                    ByteShift.PutUShortInBuff(tmpZone.ManDownAlarmActivationTime, ms, ProcType.BIG_ENDIAN);
                    ByteShift.PutUShortInBuff(tmpZone.AntiMovementAlarmToneDelayTime, ms, ProcType.BIG_ENDIAN);
                    ByteShift.PutUShortInBuff(tmpZone.AntiMovementAlarmActivationTime, ms, ProcType.BIG_ENDIAN);
                    ByteShift.PutUShortInBuff(tmpZone.MovementAlarmToneDelayTime, ms, ProcType.BIG_ENDIAN);
                    ByteShift.PutUShortInBuff(tmpZone.MovementAlarmActivationTime, ms, ProcType.BIG_ENDIAN);
                }

                if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_TWO)
                {
                    ms.WriteByte(0);

                    for (int list_index = 0; list_index < 16; list_index++)
                    {
                        // A missing entry writes group ID 0 and an empty name, which Decode drops,
                        // and knob byte 255.
                        CpChannelSelection sitem = (list_index < tmpZone.ScanList.Count) ? tmpZone.ScanList[list_index] : null;
                        ByteShift.PutUIntInBuff((sitem != null) ? sitem.RegistrationGroupCallId : 0, ms, ProcType.BIG_ENDIAN);
                        PutStringInBuf(ms, (sitem != null) ? sitem.ContactName : String.Empty, ALIAS_SIZE);
                        ms.WriteByte((sitem != null) ? sitem.ZoneIndex : (Byte)0);
                        ms.WriteByte((sitem != null) ? sitem.ContactIndex : (Byte)0);
                        ms.WriteByte(0);
                        ms.WriteByte(0);
                        ms.WriteByte(0);
                        ms.WriteByte((sitem != null) ? GetScanKnobBits(sitem) : (Byte)255);
                    }
                }

                // From 1.3 on the zone ends with its network ID and the three single-byte
                // settings, which Decode reads in that order.
                if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
                {
                    ByteShift.PutUShortInBuff(tmpZone.ZoneNetworkID, ms, ProcType.BIG_ENDIAN);
                    ms.WriteByte(tmpZone.FsDelayTime);
                    ms.WriteByte(tmpZone.FsDwellTime);
                    ms.WriteByte(tmpZone.PacketDataMinReqInterval);
                    PadSection(ms, ZONE_WIDE_PARAMETERS_LENGTH_ONEDOTTHREE);
                }
                else
                {
                    PadSection(ms, 2048);
                }
                streamList.Add(ms);
            }

            // per-Network data, one block per network whose NetworkID is nonzero, in list order.
            // NetworkIDs must list the same nonzero IDs, since Decode counts the blocks there.
            SetupMaxNumSites();
            // Network blocks are written only from 1.3 on; older images end after the zones.
            if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
            {
                foreach (CpNetwork tmpNetwork in Networks)
                {
                    // A network with ID 0 gets no stream and takes no space in the image.
                    if (tmpNetwork.NetworkID == 0)
                    {
                        continue;
                    }
                    ms = new MemoryStream();
                    // The header mirrors Decode's: 2 + 4 + 1 + 1 bytes.
                    ByteShift.PutUShortInBuff(tmpNetwork.NetworkID, ms, ProcType.BIG_ENDIAN);
                    ByteShift.PutUIntInBuff(tmpNetwork.MultiGroupId, ms, ProcType.BIG_ENDIAN);
                    ms.WriteByte(tmpNetwork.RevertZoneIndex);
                    ms.WriteByte(tmpNetwork.RevertContactIndex);

                    // A site the list does not hold (e.g. after an upgrade to 70 sites) is written
                    // unprogrammed: site id 255 and 0xFF filler.
                    for (int sitesIndex = 0; sitesIndex < curMaxSites; sitesIndex++)
                    {
                        CpFailsoft tmpFailsoft = (sitesIndex < tmpNetwork.FailsoftList.Count) ? tmpNetwork.FailsoftList[sitesIndex] : null;
                        // Each record is a site ID followed by 8 bytes, 9 per record, as Decode
                        // reads them.
                        ms.WriteByte((tmpFailsoft != null) ? tmpFailsoft.SiteID : (Byte)255);
                        if (tmpFailsoft == null || !tmpFailsoft.IsFailsoft)
                        {
                            for (int cntX = 1; cntX < 9; cntX++)
                            {
                                ms.WriteByte(0xFF);
                            }
                        }
                        else
                        {
                            // Frequencies are stored divided by 10, which drops the units digit,
                            // and only bits 0-26 survive. Example: TxFreq 167872160 with beacon
                            // set writes 0x09 0x00 0x27 0x10.
                            UInt32 i = (UInt32)(tmpFailsoft.TxFreq / 10);
                            UInt32 k = (UInt32)(tmpFailsoft.RxFreq / 10);
                            ms.WriteByte((Byte)(((i >> 24) & 0x7u) | (tmpFailsoft.IsCntBeacon ? 0x8u : 0u)));
                            ms.WriteByte((Byte)(i >> 16));
                            ms.WriteByte((Byte)(i >> 8));
                            ms.WriteByte((Byte)i);
                            // The color code goes in the high nibble, slot 2 sets bit 3, and k's
                            // bits 24-26 fill the low 3 bits. For example, color 3, slot 2 and top
                            // bits 2 give 0x3A.
                            ms.WriteByte((Byte)((tmpFailsoft.ColorCode << 4) | ((k >> 24) & 0x7u) | ((tmpFailsoft.SlotID == 2) ? 0x8u : 0u)));
                            ms.WriteByte((Byte)(k >> 16));
                            ms.WriteByte((Byte)(k >> 8));
                            ms.WriteByte((Byte)k);
                        }
                    }

                    if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_FOUR)
                    {
                        PadSection(ms, 1024);
                    }
                    else
                    {
                        PadSection(ms, NETWORK_WIDE_PARAMETERS_LENGTH);
                    }
                    streamList.Add(ms);
                }
            }

            // The streams are in order: radio-wide first, then each zone, then each network that
            // was written.
            return streamList;
        }

        /// <summary>
        /// Knob byte of a scan entry: bits 0-4 the position, bit 5 scan, bit 6 receive-only, bit 7
        /// receive tone.
        /// </summary>
        private static Byte GetScanKnobBits(CpChannelSelection sitem)
        {
            // Example: position 3 with scan and receive tone on and receive-only off gives 0x03 |
            // 0x20 | 0x80 = 0xA3. Positions above 31 lose their high bits.
            return (Byte)((sitem.KnobPosition & 0x1F) | (sitem.ScanEnabled ? 0x20 : 0) | (sitem.RxOnly ? 0x40 : 0) | (sitem.RxToneEnabled ? 0x80 : 0));
        }

        /// <summary>
        /// Writes s as len single-byte characters, cut or padded with '\0'; the inverse of
        /// GetStringFromBuf(ms, 0, len, false).TrimEnd(nulls).
        /// </summary>
        private static void PutStringInBuf(MemoryStream ms, String s, int len)
        {
            for (int i = 0; i < len; i++)
            {
                // Each char is cut to its low 8 bits. A null s writes len zero bytes, and a string
                // of len or more characters leaves no trailing '\0'.
                ms.WriteByte((s != null && i < s.Length) ? (Byte)s[i] : (Byte)0);
            }
        }

        /// <summary>
        /// Fills the section with 0xFF up to len bytes.
        /// </summary>
        private static void PadSection(MemoryStream ms, int len)
        {
            // Position is taken as the end of the data written so far, counted from the stream's
            // start. A section already at or beyond len gets no padding.
            while (ms.Position < len)
            {
                ms.WriteByte(0xFF);
            }
        }
    }
}
