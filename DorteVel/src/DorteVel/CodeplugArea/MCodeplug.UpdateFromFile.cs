/*
 * Loads a radio codeplug from XML text into this object's settings, zones, contacts, knob
 * assignments, scan lists and networks. One method parses the whole document with XPath lookups
 * from the Neptune_Option_Board_Codeplug root. Files of the version and model checked first are
 * passed to a fresh PCodeplug stored in Form1.Cp. For all other files, CodeplugVersion decides
 * which elements are read and which fields take fixed defaults. Every parse or lookup error is
 * caught, logged and reported as FAILURE, and fields set before the error keep their new values.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DorteVel.Util.Common.Config;
using Trident;
using DorteVel.Localization;


namespace DorteVel.CodeplugArea
{
    public partial class MCodeplug : ComCodeplug, ICloneable
    {
        #region Public Methods

        /// <summary>
        /// Returns SUCCESS or FAILURE from CommEnum.Result rather than throwing. Fields are
        /// overwritten in document order as they are parsed, so a failure partway leaves earlier
        /// fields updated and later ones as they were. Zones, TextMessages and Networks are cleared
        /// before they are refilled.
        /// </summary>
        public override CommEnum.Result UpdateFromFile(string xmlData)
        {
            // Only two things change ret: the PCodeplug reader's result in the hand-off branch,
            // and the catch block, which sets FAILURE.
            CommEnum.Result ret = CommEnum.Result.SUCCESS;

            // SelectSingleNode and XmlNodeList.Item return null when nothing matches, so a missing
            // required element shows up as a NullReferenceException on InnerText. Bad text gives a
            // FormatException, and a value out of range (for example "256" for a byte) gives an
            // OverflowException. All of these end in the catch block.
            try
            {
                XmlNode node;
                XmlNodeList zoneNodes;
                XmlNodeList zoneAttributeNodes;
                XmlNodeList zoneContactsNodes;
                XmlNodeList zoneKnobAttributeNodes;
                XmlNodeList zoneScanlistAttributeNodes;
                XmlNodeList textMessageNodes;
                XmlNodeList networkSites;
                XmlNodeList failsofts;
                // Taken from Text_Message_Count, not from the number of Text_Message elements, so
                // it bounds the message loop below.
                byte numOfTextMsg;
                int numNetIDs = 0;
                // Set true once a knob's registration group call ID matches a contact in the same
                // zone. While it is false, the Site All Call fallback block is checked for each
                // knob.
                bool new_knobs = false;

                var doc = new XmlDocument();
                // Malformed XML makes LoadXml throw an XmlException, which the catch block turns
                // into FAILURE before any field is touched.
                doc.LoadXml(xmlData);

                node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Codeplug_Version");
                // Read as hexadecimal with NumberStyles.HexNumber, so the text "2401" becomes
                // 0x2401. A "0x" prefix is not accepted by that style and would fail the load.
                CodeplugVersion = ushort.Parse(node.InnerText, System.Globalization.NumberStyles.HexNumber);

                // Files at version 0x2401 or above are handed to a new PCodeplug, which replaces
                // Form1.Cp, and that reader's result is returned. Of this object, only
                // CodeplugVersion is set in that case. A PCodeplug reads them itself.
                if (CodeplugVersion >= CODEPLUG_VERSION_PARADISE && GetModelType() == (int)CommEnum.ModelType.MATRIX)
                {
                    // Form1.Cp is replaced before the new object parses anything, so it stays
                    // replaced even when that parse fails. An exception thrown inside that call is
                    // still caught by the catch below.
                    Form1.Cp = new PCodeplug();
                    ret = Form1.Cp.UpdateFromFile(xmlData);
                }
                else
                {
                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Firmware_Version");
                    // Firmware and hardware versions are also hex text, the same as the codeplug
                    // version.
                    FirmwareVersion = ushort.Parse(node.InnerText, System.Globalization.NumberStyles.HexNumber);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Hardware_Version");
                    HardwareVersion = ushort.Parse(node.InnerText, System.Globalization.NumberStyles.HexNumber);

                    XmlElement root = doc.DocumentElement;
                    XmlNodeList rootNode = root.ChildNodes;

                    // The layout is told apart by position: if the root's fourth child is named
                    // ESN, only the ESN is read. Otherwise the bootloader and reserved values are
                    // read from their named elements and Esn is left unchanged.
                    if (rootNode[3].LocalName.Equals("ESN"))
                    {
                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/ESN");
                        // ESN is parsed as hexadecimal into a 32-bit value.
                        Esn = uint.Parse(node.InnerText, System.Globalization.NumberStyles.HexNumber);
                    }
                    else
                    {
                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Bootloader_Version");
                        // Unlike the version fields, the bootloader and reserved values are
                        // decimal text.
                        BootloaderVersion = ushort.Parse(node.InnerText);
                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Reserved_RadioWide");
                        ReservedRadioWide = ushort.Parse(node.InnerText);
                    }

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Network_ID");
                    // Decimal network ID. For files older than CODEPLUG_VERSION_ONE_DOT_THREE it
                    // is also copied into every zone's ZoneNetworkID further down.
                    NetworkId = ushort.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Subscriber_ID");
                    SubscriberId = uint.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Radio_Model_Number");
                    RadioModelNumber = node.InnerText;

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Radio_Serial_Number");
                    RadioSerialNumber = node.InnerText;

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/MultiGroup_ID");
                    MultiGroupId = uint.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Disable_All_Tones_Flag");
                    // The flags use bool.Parse, so only "True" or "False" in any letter case is
                    // accepted, with surrounding whitespace allowed. Text such as "1" fails the
                    // load.
                    DisableAllTones = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Talk_Permit_Flag");
                    TalkPermit = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Pre_Tone_Flag");
                    PreTone = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Hot_Mic_Resource");
                    // Hot_Mic_Resource is optional at every version. When it is absent, HmResource
                    // is false.
                    if (node == null)
                    {
                        HmResource = false;
                    }
                    else
                    {
                        HmResource = bool.Parse(node.InnerText);
                    }

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Long_Press_Duration");
                    // Every button below maps one short-press and one long-press element to a
                    // byte, so each action code must be a decimal from 0 to 255.
                    LongPressDuration = ushort.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Orange_Button_Short_Press");
                    OrangeButtonShortPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Orange_Button_Long_Press");
                    OrangeButtonLongPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/SideButton1_Button_Short_Press");
                    SideButton1ShortPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/SideButton1_Button_Long_Press");
                    SideButton1LongPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/SideButton2_Button_Short_Press");
                    SideButton2ShortPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/SideButton2_Button_Long_Press");
                    SideButton2LongPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/SideButton3_Button_Short_Press");
                    SideButton3ShortPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/SideButton3_Button_Long_Press");
                    SideButton3LongPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/FrontButton1_Button_Short_Press");
                    FrontButton1ShortPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/FrontButton1_Button_Long_Press");
                    FrontButton1LongPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/FrontButton2_Button_Short_Press");
                    FrontButton2ShortPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/FrontButton2_Button_Long_Press");
                    FrontButton2LongPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/FrontButton3_Button_Short_Press");
                    FrontButton3ShortPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/FrontButton3_Button_Long_Press");
                    FrontButton3LongPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/FrontButton4_Button_Short_Press");
                    FrontButton4ShortPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/FrontButton4_Button_Long_Press");
                    FrontButton4LongPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Accessory_Orange_Button_Short_Press");
                    AccessoryOrangeButtonShortPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Accessory_Orange_Button_Long_Press");
                    AccessoryOrangeButtonLongPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Accessory_No_Dot_Button_Short_Press");
                    AccessoryNoDotButtonShortPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Accessory_No_Dot_Button_Long_Press");
                    AccessoryNoDotButtonLongPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Accessory_1_Dot_Button_Short_Press");
                    Accessory1DotButtonShortPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Accessory_1_Dot_Button_Long_Press");
                    Accessory1DotButtonLongPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Accessory_2_Dot_Button_Short_Press");
                    Accessory2DotButtonShortPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Accessory_2_Dot_Button_Long_Press");
                    Accessory2DotButtonLongPress = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/One_Touch_Call_Buttons");
                    // The six one-touch call slots are read by child position, not by element
                    // name, so the order of children inside each slot is fixed.
                    XmlNodeList OTCNodes = node.ChildNodes;

                    // Exactly six slots are read into the existing OneTouchCalls entries. A file
                    // with fewer than six children fails on the missing one, and any extra
                    // children are ignored.
                    for (int i = 0; i < 6; i++)
                    {
                        node = OTCNodes[i].ChildNodes.Item(0);
                        OneTouchCalls[i].OneTouchCallZoneIndex = byte.Parse(node.InnerText);

                        node = OTCNodes[i].ChildNodes.Item(1);
                        OneTouchCalls[i].OneTouchCallContactIndex = byte.Parse(node.InnerText);

                        node = OTCNodes[i].ChildNodes.Item(2);
                        OneTouchCalls[i].OneTouchCallContactType = byte.Parse(node.InnerText);

                        node = OTCNodes[i].ChildNodes.Item(3);
                        OneTouchCalls[i].OneTouchCallType = byte.Parse(node.InnerText);

                        node = OTCNodes[i].ChildNodes.Item(4);
                        // The call ID is the only one-touch field read as a 32-bit unsigned value;
                        // the other five fields are bytes.
                        OneTouchCalls[i].OneTouchCallContactCallId = uint.Parse(node.InnerText);

                        node = OTCNodes[i].ChildNodes.Item(5);
                        OneTouchCalls[i].OneTouchCallTextMessageIndex = byte.Parse(node.InnerText);
                    }

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Text_Message_Count");
                    // The declared count, not the number of Text_Message elements, controls the
                    // loop. If the count is larger than the number of elements, Item returns null
                    // and the load fails.
                    numOfTextMsg = byte.Parse(node.InnerText);
                    textMessageNodes = doc.SelectNodes("/Neptune_Option_Board_Codeplug/Text_Message");
                    // Earlier messages are dropped so that the list holds only what this file
                    // supplies.
                    TextMessages.Clear();

                    for (int i = 0; i < numOfTextMsg; i++)
                    {
                        // Trailing characters in nulls are trimmed, and a message that ends up
                        // empty is skipped. Example: with a count of 3 and a blank second message,
                        // TextMessages ends with 2 entries, the first and third messages.
                        string msg = textMessageNodes.Item(i).InnerText.TrimEnd(nulls);
                        if (msg.Length > 0)
                        {
                            TextMessages.Add(msg);
                        }
                    }

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Menu_Hang_Time");
                    // The menu flags that follow have no version check and must exist in every
                    // file this branch reads.
                    MenuHangTime = byte.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Menu_Text_Message_Flag");
                    MenuTextMessage = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Contacts_Call_Alert_Flag");
                    ContactsCallAlert = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Contacts_Edit_Flag");
                    ContactsEdit = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Contacts_Manual_Dial_Flag");
                    ContactsManualDial = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Contacts_Radio_Check_Flag");
                    ContactsRadioCheck = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Contacts_Remote_Monitor_Flag");
                    ContactsRemoteMonitor = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Contacts_Radio_Enable_Flag");
                    ContactsRadioEnable = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Contacts_Radio_Disable_Flag");
                    ContactsRadioDisable = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Call_Log_Missed_Calls_Flag");
                    CallLogMissedCalls = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Call_Log_Answered_Calls_Flag");
                    CallLogAnsweredCalls = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Call_Log_Outgoing_Calls_Flag");
                    CallLogOutgoingCalls = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Utilities_Tones_Alerts_Flag");
                    UtilitiesTonesAlerts = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Utilities_Power_Flag");
                    UtilitiesPower = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Utilities_Backlight_Flag");
                    UtilitiesBacklight = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Utilities_Keypad_Lock_Flag");
                    UtilitiesKeypadLock = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Utilities_Led_Indicator_Flag");
                    UtilitiesLedIndicator = bool.Parse(node.InnerText);

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Zone_Count");
                    // Zone_Count must be present and parse as a byte, or the load fails. The zone
                    // list below takes its length from the children of the Zones element.
                    byte.Parse(node.InnerText);

                    // Scan and edit-list menu flags, emergency short-press timing and the revert
                    // target exist only from CODEPLUG_VERSION_1_0A on. Older files get the
                    // defaults in the else branch.
                    if (CodeplugVersion >= CODEPLUG_VERSION_1_0A)
                    {
                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Contacts_Scan_Flag");
                        MenuScan = bool.Parse(node.InnerText);

                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Contacts_Edit_List_Flag");
                        MenuEditList = bool.Parse(node.InnerText);

                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Emergency_Short_Press_Duration");
                        ErShortPressDuration = ushort.Parse(node.InnerText);

                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/RevertZone_Index");
                        RevertZoneIndex = byte.Parse(node.InnerText);

                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/RevertContact_Index");
                        RevertContactIndex = byte.Parse(node.InnerText);

                        // A stored revert contact index of 255 means no revert target. It is
                        // normalised to REVERT_ZONE_NONE with contact 0, the same pair that older
                        // files receive.
                        if (RevertContactIndex == 255)
                        {
                            RevertZoneIndex = REVERT_ZONE_NONE;
                            RevertContactIndex = 0;
                        }
                    }
                    else
                    {
                        // Defaults for files before CODEPLUG_VERSION_1_0A: both menu entries on, a
                        // short-press duration of 100 and no revert target.
                        MenuScan = true;
                        MenuEditList = true;
                        ErShortPressDuration = 100;
                        RevertZoneIndex = REVERT_ZONE_NONE;
                        RevertContactIndex = 0;
                    }

                    // Horn and lights settings and the six generic input and output pin
                    // assignments are read only from CODEPLUG_VERSION_GPIO on.
                    if (CodeplugVersion >= CODEPLUG_VERSION_GPIO)
                    {
                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Utilities_Horn_Lights_Flag");
                        // Within GPIO-era files the horn-lights and privacy flags are optional. A
                        // missing horn-lights flag defaults to true and a missing privacy flag to
                        // false.
                        if (node != null)
                        {
                            UtilitiesHornLights = bool.Parse(node.InnerText);
                        }
                        else
                        {
                            UtilitiesHornLights = true;
                        }

                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Utilities_Privacy_Flag");
                        if (node != null)
                        {
                            UtilitiesPrivacy = bool.Parse(node.InnerText);
                        }
                        else
                        {
                            UtilitiesPrivacy = false;
                        }

                        // SelectNodes returns every matching element in document order, and the
                        // first six are used. Fewer than six makes Item return null and the load
                        // fails.
                        zoneNodes = doc.SelectNodes("/Neptune_Option_Board_Codeplug/Generic_Input_Pin_Feature");
                        for (int i = 0; i < 6; i++)
                        {
                            string item = zoneNodes.Item(i).InnerText.TrimEnd(nulls);
                            // Input pin features are parsed as Int32, while output pin features at
                            // 341 are parsed as bytes.
                            GenericInputPins[i] = Int32.Parse(item);
                        }

                        zoneNodes = doc.SelectNodes("/Neptune_Option_Board_Codeplug/Generic_Output_Pin_Feature");
                        for (int i = 0; i < 6; i++)
                        {
                            string item = zoneNodes.Item(i).InnerText.TrimEnd(nulls);
                            GenericOutputPins[i] = byte.Parse(item);
                        }

                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Horn_Lights_Alarm");
                        HornLightsAlarm = byte.Parse(node.InnerText);

                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Horn_Lights_Duration");
                        HornLightsDuration = byte.Parse(node.InnerText);

                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Horn_Lights_Delay_Time");
                        HornLightsDelayTime = byte.Parse(node.InnerText);
                    }
                    else
                    {
                        UtilitiesHornLights = true;
                        // Older files get 255 in all six input and all six output pin slots, plus
                        // fixed horn-lights alarm, duration and delay values.
                        for (int i = 0; i < 6; i++)
                        {
                            GenericInputPins[i] = 255;
                        }
                        for (int i = 0; i < 6; i++)
                        {
                            GenericOutputPins[i] = 255;
                        }
                        HornLightsAlarm = 0;
                        HornLightsDuration = 5;
                        HornLightsDelayTime = 7;
                    }

                    // Man-down and beacon utility flags are required from
                    // CODEPLUG_VERSION_MAN_DOWN on. Earlier files have both turned off.
                    if (CodeplugVersion >= CODEPLUG_VERSION_MAN_DOWN)
                    {
                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Utilities_Man_Down_Alarm_Flag");
                        UtilitiesManDownAlarm = bool.Parse(node.InnerText);

                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Utilities_Beacon_Flag");
                        UtilitiesBeacon = bool.Parse(node.InnerText);
                    }
                    else
                    {
                        UtilitiesBeacon = false;
                        UtilitiesManDownAlarm = false;
                    }

                    // Enable_Privacy_Settings_Flag is optional at every version and defaults to
                    // false when absent.
                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Enable_Privacy_Settings_Flag");
                    if (node != null)
                    {
                        EnablePrivacySettings = bool.Parse(node.InnerText);
                    }
                    else
                    {
                        EnablePrivacySettings = false;
                    }

                    if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
                    {
                        // A new 16-entry array replaces the old one, so IDs not present in the
                        // file read as 0. Files before CODEPLUG_VERSION_ONE_DOT_THREE leave
                        // NetworkIDs as it was.
                        NetworkIDs = new int[16];
                        for (int i = 0; i < 16; i++)
                        {
                            // The element names are built by appending the index, Network_ID0
                            // through Network_ID15. The plain Network_ID element read earlier is a
                            // separate element.
                            node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Network_ID" + i.ToString());
                            if (node != null)
                            {
                                NetworkIDs[i] = ushort.Parse(node.InnerText);
                                if (NetworkIDs[i] > 0)
                                {
                                    numNetIDs++;
                                }
                            }
                        }
                    }

                    // Zones are rebuilt from scratch, so the zone count after loading equals the
                    // number of children under Zones.
                    Zones.Clear();

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Zones");
                    zoneNodes = node.ChildNodes;

                    for (int i = 0; i < zoneNodes.Count; i++)
                    {
                        CpZone tempZone = new CpZone();

                        // ZoneIndex is the zone's position among the Zones children, not a value
                        // stored in the file.
                        tempZone.ZoneIndex = (byte)i;
                        // Every zone field is found by child position inside the zone element, so
                        // inserting or reordering a child element shifts every later field.
                        node = zoneNodes[i].ChildNodes.Item(0);
                        tempZone.ZoneAlias = node.InnerText;

                        node = zoneNodes[i].ChildNodes.Item(1);
                        tempZone.PreferredSiteId = byte.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(2);
                        tempZone.PreferLastRegistered = bool.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(3);
                        tempZone.DisableRoam = bool.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(4);
                        tempZone.CsbkRoamDelayTime = ushort.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(5);
                        tempZone.RoamDwellTime = ushort.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(6);
                        tempZone.ReacquireTime = ushort.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(7);
                        tempZone.PttTimeoutTime = ushort.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(8);
                        tempZone.BsiWaitTime = byte.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(9);
                        tempZone.RemoteMonitorDurationTime = byte.Parse(node.InnerText);

                        // The position used here is taken from the MAX_TEXT_MESSAGES constant, so
                        // this read depends on that constant's value.
                        node = zoneNodes[i].ChildNodes.Item(MAX_TEXT_MESSAGES);
                        tempZone.UnconfirmedFileXferDwellTime = byte.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(11);
                        tempZone.FileTransferAttemptIntervalTime = byte.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(12);
                        // The two RSSI thresholds are signed bytes, so negative values from -128
                        // to 127 parse.
                        tempZone.RssiPreferred = sbyte.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(13);
                        tempZone.RssiMinimum = sbyte.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(14);
                        tempZone.RssiRoamDelayTime = ushort.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(15);
                        tempZone.EnableOtaFileTransfer = bool.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(16);
                        tempZone.OtaUpdateOnCompletion = bool.Parse(node.InnerText);

                        // HighPower is read from the position given by the ALIAS_SIZE constant.
                        node = zoneNodes[i].ChildNodes.Item(ALIAS_SIZE);
                        tempZone.HighPower = bool.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(18);
                        // This contact count must parse as a byte. The contact loop itself is
                        // driven by the child count of the next element.
                        byte numOfContacts = byte.Parse(node.InnerText);

                        // Read in contacts
                        node = zoneNodes[i].ChildNodes.Item(19);
                        zoneContactsNodes = node.ChildNodes;

                        // Each contact's ContactIndex is its position in the list. Its five fields
                        // are read by position: name, call ID, call type, ring style, receive
                        // tone.
                        for (int j = 0; j < zoneContactsNodes.Count; j++)
                        {
                            CpContact tempContact = new CpContact();
                            tempContact.ContactIndex = (byte)j;

                            node = zoneContactsNodes[j].ChildNodes.Item(0);
                            tempContact.ContactName = node.InnerText;

                            node = zoneContactsNodes[j].ChildNodes.Item(1);
                            tempContact.CallId = uint.Parse(node.InnerText);

                            node = zoneContactsNodes[j].ChildNodes.Item(2);
                            tempContact.CallType = ushort.Parse(node.InnerText);

                            node = zoneContactsNodes[j].ChildNodes.Item(3);
                            tempContact.RingStyle = ushort.Parse(node.InnerText);
                            // Called right after RingStyle is parsed, so it sees the value from
                            // the file before the contact is stored.
                            setRingStyleDefault(tempContact);

                            node = zoneContactsNodes[j].ChildNodes.Item(4);
                            tempContact.CallReceiveTone = bool.Parse(node.InnerText);

                            tempZone.Contacts.Add(tempContact);
                        }

                        node = zoneNodes[i].ChildNodes.Item(20);
                        // This knob count must parse as a byte. The knob loop runs over the child
                        // count of the next element, writing into the zone's existing
                        // KnobAssignments entries.
                        byte numOfKnobAssignments = byte.Parse(node.InnerText);

                        node = zoneNodes[i].ChildNodes.Item(21);
                        zoneKnobAttributeNodes = node.ChildNodes;

                        for (int j = 0; j < zoneKnobAttributeNodes.Count; j++)
                        {
                            // Knob positions are 1-based: the child at index 0 gets KnobPosition
                            // 1, the next gets 2, and so on.
                            tempZone.KnobAssignments[j].KnobPosition = (byte)(j + 1);

                            // From CODEPLUG_VERSION_1_0A on, a knob carries a ContactIndex at
                            // child 1, so its later fields sit one position further on than in the
                            // older layout at 591.
                            if (CodeplugVersion >= CODEPLUG_VERSION_1_0A)
                            {
                                node = zoneKnobAttributeNodes[j].ChildNodes.Item(0);
                                tempZone.KnobAssignments[j].ContactName = node.InnerText;

                                node = zoneKnobAttributeNodes[j].ChildNodes.Item(1);
                                tempZone.KnobAssignments[j].ContactIndex = byte.Parse(node.InnerText);

                                node = zoneKnobAttributeNodes[j].ChildNodes.Item(2);
                                tempZone.KnobAssignments[j].ContactCallId = UInt32.Parse(node.InnerText);

                                node = zoneKnobAttributeNodes[j].ChildNodes.Item(3);
                                tempZone.KnobAssignments[j].ContactCallType = UInt32.Parse(node.InnerText);

                                node = zoneKnobAttributeNodes[j].ChildNodes.Item(4);
                                tempZone.KnobAssignments[j].RegistrationGroupName = node.InnerText;

                                node = zoneKnobAttributeNodes[j].ChildNodes.Item(5);
                                tempZone.KnobAssignments[j].RegistrationGroupCallId = UInt32.Parse(node.InnerText);
                                // The registration group's call type is not stored on the knob. It
                                // is copied from the first contact in the same zone whose CallId
                                // matches, so the contact list must be filled before knobs are
                                // read.
                                foreach (CpContact c in tempZone.Contacts)
                                {
                                    if (c.CallId == tempZone.KnobAssignments[j].RegistrationGroupCallId)
                                    {
                                        tempZone.KnobAssignments[j].RegistrationGroupCallType = c.CallType;
                                        new_knobs = true;
                                        break;
                                    }
                                }

                                // When no contact was matched, an assigned knob whose contact call
                                // type is RXGROUPCALL or GROUPCALL gets SITE_ALL_CALL_VOICE_ID as
                                // its registration group, with call type RXGROUPCALL and the
                                // localised Site All Call name. Knobs named with the localised
                                // "@Unassigned" string are left unchanged.
                                if (!new_knobs)
                                {
                                    if (tempZone.KnobAssignments[j].ContactName != ProjResourceMgrFact.GetString("@Unassigned"))
                                    {
                                        if (tempZone.KnobAssignments[j].ContactCallType == (uint)TxCallType.RXGROUPCALL ||
                                            tempZone.KnobAssignments[j].ContactCallType == (uint)TxCallType.GROUPCALL)
                                        {
                                            tempZone.KnobAssignments[j].RegistrationGroupCallType = (uint)TxCallType.RXGROUPCALL;
                                            tempZone.KnobAssignments[j].RegistrationGroupCallId = SITE_ALL_CALL_VOICE_ID;
                                            tempZone.KnobAssignments[j].RegistrationGroupName = ProjResourceMgrFact.GetString("@Site_All_Call_Voice");
                                        }
                                    }
                                }

                                node = zoneKnobAttributeNodes[j].ChildNodes.Item(6);
                                tempZone.KnobAssignments[j].RxOnly = bool.Parse(node.InnerText);

                                // Privacy and key ID exist per knob only from
                                // CODEPLUG_VERSION_GPIO on. Both are optional within that layout.
                                if (CodeplugVersion >= CODEPLUG_VERSION_GPIO)
                                {
                                    node = zoneKnobAttributeNodes[j].ChildNodes.Item(7);
                                    if (node != null)
                                    {
                                        tempZone.KnobAssignments[j].Privacy = bool.Parse(node.InnerText);
                                    }
                                    else
                                    {
                                        tempZone.KnobAssignments[j].Privacy = false;
                                    }

                                    node = zoneKnobAttributeNodes[j].ChildNodes.Item(8);
                                    // A missing key ID or a stored 0 becomes 1, so KeyId is never
                                    // 0 after loading. For example "0" gives 1 and "3" gives 3,
                                    // but text outside 0 to 255 still fails the load because it is
                                    // parsed in the test.
                                    if (node != null && byte.Parse(node.InnerText) > 0)
                                    {
                                        tempZone.KnobAssignments[j].KeyId = byte.Parse(node.InnerText);
                                    }
                                    else
                                    {
                                        tempZone.KnobAssignments[j].KeyId = 1;
                                    }
                                }
                                else
                                {
                                    tempZone.KnobAssignments[j].Privacy = false;
                                    tempZone.KnobAssignments[j].KeyId = 1;
                                }
                            }
                            else
                            {
                                // Layout before CODEPLUG_VERSION_1_0A: name, call ID, call type,
                                // group name, group call ID, receive-only. ContactIndex is not
                                // set, and privacy and key ID take their defaults.
                                node = zoneKnobAttributeNodes[j].ChildNodes.Item(0);
                                tempZone.KnobAssignments[j].ContactName = node.InnerText;

                                node = zoneKnobAttributeNodes[j].ChildNodes.Item(1);
                                tempZone.KnobAssignments[j].ContactCallId = UInt32.Parse(node.InnerText);

                                node = zoneKnobAttributeNodes[j].ChildNodes.Item(2);
                                tempZone.KnobAssignments[j].ContactCallType = UInt32.Parse(node.InnerText);

                                node = zoneKnobAttributeNodes[j].ChildNodes.Item(3);
                                tempZone.KnobAssignments[j].RegistrationGroupName = node.InnerText;

                                node = zoneKnobAttributeNodes[j].ChildNodes.Item(4);
                                tempZone.KnobAssignments[j].RegistrationGroupCallId = UInt32.Parse(node.InnerText);

                                node = zoneKnobAttributeNodes[j].ChildNodes.Item(5);
                                tempZone.KnobAssignments[j].RxOnly = bool.Parse(node.InnerText);
                                tempZone.KnobAssignments[j].Privacy = false;
                                tempZone.KnobAssignments[j].KeyId = 1;
                            }
                        }

                        // From CODEPLUG_VERSION_1_0A on, a zone holds a nested element of
                        // emergency attributes at the position given by ZONE_WIDE_1_0A_BYTES,
                        // followed by a scan list count at child 23 and the scan list at child 24.
                        if (CodeplugVersion >= CODEPLUG_VERSION_1_0A)
                        {
                            node = zoneNodes[i].ChildNodes.Item(ZONE_WIDE_1_0A_BYTES);
                            zoneAttributeNodes = node.ChildNodes;

                            node = zoneAttributeNodes.Item(0);
                            // Items 0 to 6 of the nested element are the emergency settings. The
                            // man-down block below reads items 7 onward from the same element.
                            tempZone.EmergencyType = byte.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(1);
                            tempZone.EmergencyMode = byte.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(2);
                            tempZone.EmergencyRevertGroup = byte.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(3);
                            tempZone.EmergencyAttempts = byte.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(4);
                            tempZone.EmergencyHotMicDuration = byte.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(5);
                            tempZone.EmergencyAlertTone = bool.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(6);
                            tempZone.EmergencyCallIndication = bool.Parse(node.InnerText);

                            node = zoneNodes[i].ChildNodes.Item(23);
                            byte numOfScanListEntries = byte.Parse(node.InnerText);

                            // With a count of 0, the scan list element is not read and the zone's
                            // ScanList is left without new entries.
                            if (numOfScanListEntries > 0)
                            {
                                node = zoneNodes[i].ChildNodes.Item(24);
                                zoneScanlistAttributeNodes = node.ChildNodes;

                                // The declared count, not the child count, bounds this loop, so a
                                // count larger than the number of entries fails the load.
                                for (int k = 0; k < numOfScanListEntries; k++)
                                {
                                    CpChannelSelection tempSelection = new CpChannelSelection();
                                    node = zoneScanlistAttributeNodes[k].ChildNodes.Item(0);
                                    tempSelection.KnobPosition = byte.Parse(node.InnerText);

                                    // From CODEPLUG_VERSION_ONE_DOT_TWO on, each scan entry stores
                                    // all of its own fields. Older entries keep only a knob
                                    // position, and the other fields are filled from the zone and
                                    // its knob assignments.
                                    if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_TWO)
                                    {
                                        node = zoneScanlistAttributeNodes[k].ChildNodes.Item(1);
                                        tempSelection.ScanEnabled = bool.Parse(node.InnerText);

                                        node = zoneScanlistAttributeNodes[k].ChildNodes.Item(2);
                                        tempSelection.RxOnly = bool.Parse(node.InnerText);

                                        node = zoneScanlistAttributeNodes[k].ChildNodes.Item(3);
                                        tempSelection.RxToneEnabled = bool.Parse(node.InnerText);

                                        node = zoneScanlistAttributeNodes[k].ChildNodes.Item(4);
                                        tempSelection.ContactIndex = byte.Parse(node.InnerText);

                                        node = zoneScanlistAttributeNodes[k].ChildNodes.Item(5);
                                        tempSelection.ZoneIndex = byte.Parse(node.InnerText);

                                        node = zoneScanlistAttributeNodes[k].ChildNodes.Item(6);
                                        tempSelection.RegistrationGroupCallId = UInt32.Parse(node.InnerText);

                                        node = zoneScanlistAttributeNodes[k].ChildNodes.Item(7);
                                        tempSelection.ContactName = node.InnerText;
                                    }
                                    else
                                    {
                                        // preserve parity with knobs/channel numbers
                                        tempSelection.ZoneIndex = tempZone.ZoneIndex;

                                        // a knob position of 255 marks an unused scanlist entry
                                        if (tempSelection.KnobPosition != 255)
                                        {
                                            tempSelection.ContactName = tempZone.KnobAssignments[tempSelection.KnobPosition].ContactName;
                                            tempSelection.RegistrationGroupCallId = tempZone.KnobAssignments[tempSelection.KnobPosition].RegistrationGroupCallId;
                                            tempSelection.RxOnly = tempZone.KnobAssignments[tempSelection.KnobPosition].RxOnly;
                                            tempSelection.ScanEnabled = true;
                                            tempSelection.RxToneEnabled = tempZone.KnobAssignments[tempSelection.KnobPosition].RxToneEnabled;
                                        }
                                    }

                                    tempZone.ScanList.Add(tempSelection);
                                }
                            }
                        }
                        else
                        {
                            // Zones from files before CODEPLUG_VERSION_1_0A get fixed emergency
                            // defaults (20 attempts, hot-mic duration set to MAX_TEXT_MESSAGES)
                            // and a scan list of 16 unused entries.
                            tempZone.EmergencyType = 0;
                            tempZone.EmergencyMode = 0;
                            tempZone.EmergencyRevertGroup = 0;
                            tempZone.EmergencyAttempts = 20;
                            tempZone.EmergencyHotMicDuration = MAX_TEXT_MESSAGES;
                            tempZone.EmergencyAlertTone = false;
                            tempZone.EmergencyCallIndication = false;
                            tempZone.EmergencyAlertIndicationDisabled = false;
                            tempZone.ScanList.Clear();

                            for (int k = 0; k < 16; k++)
                            {
                                CpChannelSelection tempSelection = new CpChannelSelection();
                                // 255 is the knob position that marks an unused scan list entry.
                                tempSelection.KnobPosition = 255;
                                tempZone.ScanList.Add(tempSelection);
                            }
                        }

                        // Reads the same nested attribute element as the emergency block, so a
                        // file at this version must also contain that element.
                        if (CodeplugVersion >= CODEPLUG_VERSION_MAN_DOWN)
                        {
                            node = zoneNodes[i].ChildNodes.Item(ZONE_WIDE_1_0A_BYTES);
                            zoneAttributeNodes = node.ChildNodes;

                            node = zoneAttributeNodes.Item(7);
                            tempZone.MovementAlertToneDisabled = bool.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(8);
                            tempZone.AntiMovementAlertToneDisabled = bool.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(9);
                            tempZone.ManDownAlertToneDisabled = bool.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(MAX_TEXT_MESSAGES);
                            tempZone.AudibleBeaconDisabled = bool.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(11);
                            tempZone.MaximumAudibleBeaconDisabled = bool.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(12);
                            tempZone.VisualBeaconDisabled = bool.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(13);
                            tempZone.MovementType = byte.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(14);
                            tempZone.ActivationAngle = byte.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(15);
                            // The man-down, anti-movement and movement delay and activation times
                            // are 16-bit values, unlike the byte-sized emergency settings.
                            tempZone.ManDownAlarmToneDelayTime = UInt16.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(16);
                            tempZone.ManDownAlarmActivationTime = UInt16.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(17);
                            tempZone.AntiMovementAlarmToneDelayTime = UInt16.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(18);
                            tempZone.AntiMovementAlarmActivationTime = UInt16.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(19);
                            tempZone.MovementAlarmToneDelayTime = UInt16.Parse(node.InnerText);

                            node = zoneAttributeNodes.Item(20);
                            tempZone.MovementAlarmActivationTime = UInt16.Parse(node.InnerText);

                            if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_TWO)
                            {
                                // Item 21 is read only when the version also reaches
                                // CODEPLUG_VERSION_ONE_DOT_TWO. A man-down-era file below that
                                // version gets true instead.
                                node = zoneAttributeNodes.Item(21);
                                tempZone.EmergencyAlertIndicationDisabled = bool.Parse(node.InnerText);
                            }
                            else
                            {
                                tempZone.EmergencyAlertIndicationDisabled = true;
                            }
                        }
                        else
                        {
                            // Older zones have every movement and beacon tone disabled,
                            // MovementType 255, an activation angle of 60 and all six alarm times
                            // at 15.
                            tempZone.MovementAlertToneDisabled = true;
                            tempZone.AntiMovementAlertToneDisabled = true;
                            tempZone.ManDownAlertToneDisabled = true;
                            tempZone.AudibleBeaconDisabled = true;
                            tempZone.MaximumAudibleBeaconDisabled = true;
                            tempZone.VisualBeaconDisabled = true;
                            tempZone.MovementType = 255;
                            tempZone.ActivationAngle = (byte)60;
                            tempZone.ManDownAlarmToneDelayTime = (byte)15;
                            tempZone.AntiMovementAlarmToneDelayTime = (byte)15;
                            tempZone.MovementAlarmToneDelayTime = (byte)15;
                            tempZone.ManDownAlarmActivationTime = (byte)15;
                            tempZone.MovementAlarmActivationTime = (byte)15;
                            tempZone.AntiMovementAlarmActivationTime = (byte)15;
                        }

                        // From CODEPLUG_VERSION_ONE_DOT_THREE on, each zone carries its own
                        // network ID and failsoft settings at the positions given by
                        // EMERGENCY_OFF_BUTTON_INDEX, EMERGENCY_ON_BUTTON_INDEX and CONTACT_SIZE,
                        // then children 28 onward.
                        if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
                        {
                            node = zoneNodes[i].ChildNodes.Item(EMERGENCY_OFF_BUTTON_INDEX);
                            tempZone.ZoneNetworkID = UInt16.Parse(node.InnerText);

                            node = zoneNodes[i].ChildNodes.Item(EMERGENCY_ON_BUTTON_INDEX);
                            tempZone.FailsoftSearchEnable = bool.Parse(node.InnerText);

                            node = zoneNodes[i].ChildNodes.Item(CONTACT_SIZE);
                            tempZone.FsDelayTime = byte.Parse(node.InnerText);

                            node = zoneNodes[i].ChildNodes.Item(28);
                            tempZone.FsDwellTime = byte.Parse(node.InnerText);

                            // Children 29 to 32 (packet data, minimum request interval, ETCA and
                            // hot-mic PTT) are optional trailing elements. When one is missing, it
                            // takes the same default an older file gets.
                            node = zoneNodes[i].ChildNodes.Item(29);
                            if (node != null)
                            {
                                tempZone.PacketDataEnable = bool.Parse(node.InnerText);
                            }
                            else
                            {
                                tempZone.PacketDataEnable = false;
                            }

                            node = zoneNodes[i].ChildNodes.Item(30);
                            if (node != null)
                            {
                                tempZone.PacketDataMinReqInterval = byte.Parse(node.InnerText);
                            }
                            else
                            {
                                tempZone.PacketDataMinReqInterval = MAX_TEXT_MESSAGES;
                            }
                            node = zoneNodes[i].ChildNodes.Item(31);
                            if (node != null)
                            {
                                tempZone.EnableEtca = bool.Parse(node.InnerText);
                            }
                            else
                            {
                                tempZone.EnableEtca = false;
                            }
                            node = zoneNodes[i].ChildNodes.Item(32);
                            if (node != null)
                            {
                                tempZone.DisableHotMicPtt = bool.Parse(node.InnerText);
                            }
                            else
                            {
                                tempZone.DisableHotMicPtt = false;
                            }
                        }
                        else
                        {
                            // Without per-zone network IDs, every zone inherits the radio-wide
                            // NetworkId read earlier, round-tripped through its decimal text.
                            tempZone.ZoneNetworkID = UInt16.Parse(NetworkId.ToString());
                            tempZone.FailsoftSearchEnable = false;
                            tempZone.FsDelayTime = 30;
                            tempZone.FsDwellTime = 5;
                            tempZone.PacketDataEnable = false;
                            tempZone.PacketDataMinReqInterval = MAX_TEXT_MESSAGES;
                            tempZone.DisableHotMicPtt = false;

                            // Only at exactly CODEPLUG_VERSION_ONE_DOT_TWO is the ETCA flag
                            // stored, at the child position that newer layouts use for
                            // FailsoftSearchEnable. Every other older version leaves EnableEtca
                            // unset here.
                            if (CodeplugVersion == CODEPLUG_VERSION_ONE_DOT_TWO)
                            {
                                node = zoneNodes[i].ChildNodes.Item(EMERGENCY_ON_BUTTON_INDEX);
                                if (node == null)
                                {
                                    tempZone.EnableEtca = false;
                                }
                                else
                                {
                                    tempZone.EnableEtca = bool.Parse(node.InnerText);
                                }
                            }
                        }

                        // A zone is added only after all of its fields have been read, so a zone
                        // that fails partway is not added to Zones.
                        Zones.Add(tempZone);
                    }

                    // Runs after every zone is loaded and before networks are read; the failsoft
                    // loop below is bounded by curMaxSites.
                    SetupMaxNumSites();

                    // Networks is emptied before either branch refills it, so it never keeps
                    // entries from a previous load.
                    Networks.Clear();

                    if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
                    {
                        // Handle reading network data stored in the codeplug
                        node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/Networks");
                        networkSites = node.ChildNodes;

                        // An empty Networks element is handled like a file that predates network
                        // data: one starting entry is set up instead.
                        if (networkSites.Count > 0)
                        {
                            for (int i = 0; i < networkSites.Count; i++)
                            {
                                // A network's first four children are network ID, multigroup ID,
                                // revert zone index and revert contact index, read by position,
                                // followed by a child holding its failsoft sites.
                                var network = new CpNetwork();
                                node = networkSites[i].ChildNodes.Item(0);
                                network.NetworkID = UInt16.Parse(node.InnerText);

                                node = networkSites[i].ChildNodes.Item(1);
                                uint tmp = uint.Parse(node.InnerText);
                                network.MultiGroupId = tmp;

                                node = networkSites[i].ChildNodes.Item(2);
                                network.RevertZoneIndex = Byte.Parse(node.InnerText);

                                node = networkSites[i].ChildNodes.Item(3);
                                network.RevertContactIndex = Byte.Parse(node.InnerText);

                                // Exactly curMaxSites failsoft entries are read per network. That
                                // many children must exist under the network's fifth child, or
                                // indexing returns null and the load fails.
                                for (int j = 0; j < curMaxSites; j++)
                                {
                                    node = networkSites[i].ChildNodes.Item(4);
                                    failsofts = node.ChildNodes;

                                    CpFailsoft failsoft = new CpFailsoft();

                                    node = failsofts[j].ChildNodes.Item(0);
                                    failsoft.SiteID = Byte.Parse(node.InnerText);

                                    node = failsofts[j].ChildNodes.Item(1);
                                    failsoft.SlotID = Byte.Parse(node.InnerText);

                                    node = failsofts[j].ChildNodes.Item(2);
                                    failsoft.IsCntBeacon = bool.Parse(node.InnerText);

                                    node = failsofts[j].ChildNodes.Item(3);
                                    // double.Parse here uses the current culture's number format
                                    // for the transmit and receive frequencies.
                                    failsoft.TxFreq = double.Parse(node.InnerText);

                                    node = failsofts[j].ChildNodes.Item(4);
                                    failsoft.RxFreq = double.Parse(node.InnerText);

                                    node = failsofts[j].ChildNodes.Item(5);
                                    failsoft.ColorCode = byte.Parse(node.InnerText);

                                    node = failsofts[j].ChildNodes.Item(6);
                                    failsoft.IsFailsoft = bool.Parse(node.InnerText);

                                    // Each failsoft is stored at the same index j in the network's
                                    // FailsoftList as its position in the file.
                                    network.FailsoftList[j] = failsoft;
                                }
                                Networks.Add(network);
                            }
                        }
                        else
                        {
                            SetupFirstEntryNetworkList();
                        }
                    }
                    else
                    {
                        // Files before CODEPLUG_VERSION_ONE_DOT_THREE have no network section, so
                        // one starting entry is set up instead.
                        SetupFirstEntryNetworkList();
                    }

                    node = doc.SelectSingleNode("/Neptune_Option_Board_Codeplug/CRC-32");
                    // The CRC is read last as a decimal 32-bit value and stored as it is; this
                    // method does not recompute or compare it.
                    CodeplugCrc = UInt32.Parse(node.InnerText);
                }
            }
            catch (Exception ex)
            {
                // Every exception from any step above ends here. The full exception text goes to
                // ErrLg and the console, and the caller sees only FAILURE.
                ErrLg.Write("Error in UpdateFromFile: " + ex.ToString());
                ret = CommEnum.Result.FAILURE;
                Console.WriteLine("Error in UpdateFromFile: " + ex.ToString());
            }
            // Either SUCCESS, the PCodeplug reader's result, or FAILURE from the catch block.
            return ret;
        }
        #endregion
    }
}
