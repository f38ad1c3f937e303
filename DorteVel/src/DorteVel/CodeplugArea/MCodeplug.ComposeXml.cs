/*
 * Serializes the codeplug object's settings into one XML string by building an XmlDocument in
 * memory, one child element per setting, in a fixed order. Radio-wide scalar settings come first,
 * then one-touch calls and text messages, then groups that appear only when CodeplugVersion
 * reaches certain thresholds. After those come every zone with its contacts, knob assignments,
 * emergency and scan settings, then networks with their failsoft sites, and finally the CRC value.
 * The same CodeplugVersion comparisons are repeated inside the zone loop, so a lower version
 * produces a shorter document with whole element groups missing. Any exception discards the
 * partial document, is logged, and yields an empty string.
 */
using System;
using System.Xml;
using Trident;

namespace DorteVel.CodeplugArea
{
    public partial class MCodeplug : ComCodeplug, ICloneable
    {
        // ..........................................................................................................
        // ............COMPOSE XML.............................................................
        // ..........................................................................................................
        public override String ComposeXml()
        {
            // xmlStr is assigned only at the very end of the try block, after the last element has
            // been appended. A failure part way through therefore leaves it empty, and the caller
            // receives an empty string rather than a truncated document.
            String xmlStr = "";
            // u16, u32 and the byte x declared further down are scratch variables reused for every
            // numeric field. Assigning a property to one of them fixes the width of the value
            // before it is printed, and such an assignment only compiles if the property converts
            // implicitly to that width.
            ushort u16;
            uint u32;

            // Every step from creating the document to reading OuterXml sits inside this single
            // try, so a failure in any property getter, collection access or ToString call aborts
            // the whole composition.
            try
            {
                // The document gets no XML declaration and no whitespace nodes, so OuterXml later
                // yields one unindented line that starts directly with the root element.
                XmlDocument xDoc = new XmlDocument();
                // The root receives all radio-wide settings, counts and text messages, plus the
                // Zones, Networks and CRC-32 elements, as direct children; this variable holds
                // that root for the rest of the method.
                XmlElement xNeptune1dot1 = xDoc.CreateElement("Neptune_Option_Board_Codeplug");
                // The root must be attached to the document before OuterXml is read; every later
                // element hangs off it or off one of its descendants.
                xDoc.AppendChild(xNeptune1dot1);

                // VERSION
                XmlElement xCodeplugVersion;
                xCodeplugVersion = xDoc.CreateElement("Codeplug_Version");
                u16 = CodeplugVersion;
                // The codeplug version is printed in uppercase hexadecimal with no prefix or
                // padding: a value of 266 becomes 10A, and 16 becomes 10. Code that reads this
                // element back has to parse it as hex.
                xCodeplugVersion.InnerText = u16.ToString("X");
                // Each setting follows the same three steps: create the element from xDoc, set its
                // text, then append it to a parent. An element that is created but never appended
                // does not appear in OuterXml.
                xNeptune1dot1.AppendChild(xCodeplugVersion);

                XmlElement xFirmwareVersion;
                xFirmwareVersion = xDoc.CreateElement("Firmware_Version");
                u16 = FirmwareVersion;
                // Firmware and hardware versions use the same hex format as the codeplug version,
                // so 4096 is written as 1000.
                xFirmwareVersion.InnerText = u16.ToString("X");
                xNeptune1dot1.AppendChild(xFirmwareVersion);

                XmlElement xHardwareVersion;
                xHardwareVersion = xDoc.CreateElement("Hardware_Version");
                u16 = HardwareVersion;
                xHardwareVersion.InnerText = u16.ToString("X");
                xNeptune1dot1.AppendChild(xHardwareVersion);

                XmlElement xBootloaderVersion;
                xBootloaderVersion = xDoc.CreateElement("Bootloader_Version");
                u16 = BootloaderVersion;
                // Unlike the three versions above, the bootloader version is printed in decimal,
                // so 266 is written as 266, not 10A.
                xBootloaderVersion.InnerText = u16.ToString();
                xNeptune1dot1.AppendChild(xBootloaderVersion);

                XmlElement xReservedRadioWide;
                xReservedRadioWide = xDoc.CreateElement("Reserved_RadioWide");
                // The reserved radio-wide value is written in decimal through the 16-bit scratch
                // variable, like the identifiers that follow.
                u16 = ReservedRadioWide;
                xReservedRadioWide.InnerText = u16.ToString();
                xNeptune1dot1.AppendChild(xReservedRadioWide);

                XmlElement xNetworkId;
                xNetworkId = xDoc.CreateElement("Network_ID");
                u16 = NetworkId;
                // This single radio-wide network ID is separate from the sixteen numbered
                // Network_ID0 to Network_ID15 elements that newer versions add further down.
                xNetworkId.InnerText = u16.ToString();
                xNeptune1dot1.AppendChild(xNetworkId);

                XmlElement xSubscriberId;
                xSubscriberId = xDoc.CreateElement("Subscriber_ID");
                u32 = SubscriberId;
                // The subscriber ID goes through the 32-bit scratch variable and is printed in
                // decimal, so values up to 4294967295 are written in full.
                xSubscriberId.InnerText = u32.ToString();
                xNeptune1dot1.AppendChild(xSubscriberId);

                XmlElement xRadioModelNumber;
                xRadioModelNumber = xDoc.CreateElement("Radio_Model_Number");
                // Model and serial numbers are plain strings. Setting InnerText escapes characters
                // such as ampersand and less-than, so they are stored as text, not as markup.
                xRadioModelNumber.InnerText = RadioModelNumber; 
                xNeptune1dot1.AppendChild(xRadioModelNumber);

                XmlElement xRadioSerialNumber;
                xRadioSerialNumber = xDoc.CreateElement("Radio_Serial_Number");
                xRadioSerialNumber.InnerText = RadioSerialNumber;
                xNeptune1dot1.AppendChild(xRadioSerialNumber);

                XmlElement xMultiGroupId;
                xMultiGroupId = xDoc.CreateElement("MultiGroup_ID");
                // MultiGroup_ID at the root is 32-bit. Each network under Networks later carries
                // its own MultigroupID element as well.
                u32 = MultiGroupId;
                xMultiGroupId.InnerText = u32.ToString();
                xNeptune1dot1.AppendChild(xMultiGroupId);

                XmlElement xDisableAllTones;
                xDisableAllTones = xDoc.CreateElement("Disable_All_Tones_Flag");
                // Flag properties are printed with their own ToString. The element text is
                // whatever that type produces; it is not converted to 0 or 1 here.
                xDisableAllTones.InnerText = DisableAllTones.ToString();
                xNeptune1dot1.AppendChild(xDisableAllTones);

                XmlElement xTalkPermit;
                xTalkPermit = xDoc.CreateElement("Talk_Permit_Flag");
                xTalkPermit.InnerText = TalkPermit.ToString();
                xNeptune1dot1.AppendChild(xTalkPermit);

                XmlElement xPreTone;
                xPreTone = xDoc.CreateElement("Pre_Tone_Flag");
                xPreTone.InnerText = PreTone.ToString();
                xNeptune1dot1.AppendChild(xPreTone);

                XmlElement xHmResource;
                // The hot mic resource is printed with its own ToString rather than through a
                // scratch variable, so its text depends on the property's type.
                xHmResource = xDoc.CreateElement("Hot_Mic_Resource");
                xHmResource.InnerText = HmResource.ToString();
                xNeptune1dot1.AppendChild(xHmResource);

                XmlElement xLongPressDuration;
                xLongPressDuration = xDoc.CreateElement("Long_Press_Duration");
                u16 = LongPressDuration;
                // The long press duration is a 16-bit value printed in decimal.
                xLongPressDuration.InnerText = u16.ToString();
                xNeptune1dot1.AppendChild(xLongPressDuration);                

                XmlElement xOrangeButtonShortPress;
                xOrangeButtonShortPress = xDoc.CreateElement("Orange_Button_Short_Press");
                // x is declared here and reused for every byte-sized field from this point on,
                // including those inside the one-touch call, zone, scan, network and failsoft
                // loops.
                byte x = OrangeButtonShortPress;
                // Each button action is written as the decimal value of a single byte, so the
                // element text ranges from 0 to 255.
                xOrangeButtonShortPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xOrangeButtonShortPress);

                XmlElement xOrangeButtonLongPress;
                xOrangeButtonLongPress = xDoc.CreateElement("Orange_Button_Long_Press");
                x = OrangeButtonLongPress;
                xOrangeButtonLongPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xOrangeButtonLongPress);

                // The side, front and accessory buttons repeat the same pattern. Each button's
                // pair is written short press first, then long press, and button numbers ascend.
                XmlElement xSideButton1ButtonShortPress;
                xSideButton1ButtonShortPress = xDoc.CreateElement("SideButton1_Button_Short_Press");
                x = SideButton1ShortPress;
                xSideButton1ButtonShortPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xSideButton1ButtonShortPress);

                XmlElement xSideButton1ButtonLongPress;
                xSideButton1ButtonLongPress = xDoc.CreateElement("SideButton1_Button_Long_Press");
                x = SideButton1LongPress;
                xSideButton1ButtonLongPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xSideButton1ButtonLongPress);

                XmlElement xSideButton2ButtonShortPress;
                xSideButton2ButtonShortPress = xDoc.CreateElement("SideButton2_Button_Short_Press");
                x = SideButton2ShortPress;
                xSideButton2ButtonShortPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xSideButton2ButtonShortPress);

                XmlElement xSideButton2ButtonLongPress;
                xSideButton2ButtonLongPress = xDoc.CreateElement("SideButton2_Button_Long_Press");
                x = SideButton2LongPress;
                xSideButton2ButtonLongPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xSideButton2ButtonLongPress);

                XmlElement xSideButton3ButtonShortPress;
                xSideButton3ButtonShortPress = xDoc.CreateElement("SideButton3_Button_Short_Press");
                x = SideButton3ShortPress;
                xSideButton3ButtonShortPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xSideButton3ButtonShortPress);

                XmlElement xSideButton3ButtonLongPress;
                xSideButton3ButtonLongPress = xDoc.CreateElement("SideButton3_Button_Long_Press");
                x = SideButton3LongPress;
                xSideButton3ButtonLongPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xSideButton3ButtonLongPress);

                XmlElement xFrontButton1ButtonShortPress;
                xFrontButton1ButtonShortPress = xDoc.CreateElement("FrontButton1_Button_Short_Press");
                x = FrontButton1ShortPress;
                xFrontButton1ButtonShortPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xFrontButton1ButtonShortPress);

                XmlElement xFrontButton1ButtonLongPress;
                xFrontButton1ButtonLongPress = xDoc.CreateElement("FrontButton1_Button_Long_Press");
                x = FrontButton1LongPress;
                xFrontButton1ButtonLongPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xFrontButton1ButtonLongPress);

                XmlElement xFrontButton2ButtonShortPress;
                xFrontButton2ButtonShortPress = xDoc.CreateElement("FrontButton2_Button_Short_Press");
                x = FrontButton2ShortPress;
                xFrontButton2ButtonShortPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xFrontButton2ButtonShortPress);

                XmlElement xFrontButton2ButtonLongPress;
                xFrontButton2ButtonLongPress = xDoc.CreateElement("FrontButton2_Button_Long_Press");
                x = FrontButton2LongPress;
                xFrontButton2ButtonLongPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xFrontButton2ButtonLongPress);

                XmlElement xFrontButton3ButtonShortPress;
                xFrontButton3ButtonShortPress = xDoc.CreateElement("FrontButton3_Button_Short_Press");
                x = FrontButton3ShortPress;
                xFrontButton3ButtonShortPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xFrontButton3ButtonShortPress);

                XmlElement xFrontButton3ButtonLongPress;
                xFrontButton3ButtonLongPress = xDoc.CreateElement("FrontButton3_Button_Long_Press");
                x = FrontButton3LongPress;
                xFrontButton3ButtonLongPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xFrontButton3ButtonLongPress);

                XmlElement xFrontButton4ButtonShortPress;
                xFrontButton4ButtonShortPress = xDoc.CreateElement("FrontButton4_Button_Short_Press");
                x = FrontButton4ShortPress;
                xFrontButton4ButtonShortPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xFrontButton4ButtonShortPress);

                XmlElement xFrontButton4ButtonLongPress;
                xFrontButton4ButtonLongPress = xDoc.CreateElement("FrontButton4_Button_Long_Press");
                x = FrontButton4LongPress;
                xFrontButton4ButtonLongPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xFrontButton4ButtonLongPress);

                // Accessory buttons follow all built-in buttons, in the same short-then-long pair
                // order.
                XmlElement xAccessoryOrangeButtonShortPress;
                xAccessoryOrangeButtonShortPress = xDoc.CreateElement("Accessory_Orange_Button_Short_Press");
                x = AccessoryOrangeButtonShortPress;
                xAccessoryOrangeButtonShortPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xAccessoryOrangeButtonShortPress);

                XmlElement xAccessoryOrangeButtonLongPress;
                xAccessoryOrangeButtonLongPress = xDoc.CreateElement("Accessory_Orange_Button_Long_Press");
                x = AccessoryOrangeButtonLongPress;
                xAccessoryOrangeButtonLongPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xAccessoryOrangeButtonLongPress);

                XmlElement xAccessoryNoDotButtonShortPress;
                xAccessoryNoDotButtonShortPress = xDoc.CreateElement("Accessory_No_Dot_Button_Short_Press");
                x = AccessoryNoDotButtonShortPress;
                xAccessoryNoDotButtonShortPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xAccessoryNoDotButtonShortPress);

                XmlElement xAccessoryNoDotButtonLongPress;
                xAccessoryNoDotButtonLongPress = xDoc.CreateElement("Accessory_No_Dot_Button_Long_Press");
                x = AccessoryNoDotButtonLongPress;
                xAccessoryNoDotButtonLongPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xAccessoryNoDotButtonLongPress);

                XmlElement xAccessory1DotButtonShortPress;
                xAccessory1DotButtonShortPress = xDoc.CreateElement("Accessory_1_Dot_Button_Short_Press");
                x = Accessory1DotButtonShortPress;
                xAccessory1DotButtonShortPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xAccessory1DotButtonShortPress);

                XmlElement xAccessory1DotButtonLongPress;
                xAccessory1DotButtonLongPress = xDoc.CreateElement("Accessory_1_Dot_Button_Long_Press");
                x = Accessory1DotButtonLongPress;
                xAccessory1DotButtonLongPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xAccessory1DotButtonLongPress);

                XmlElement xAccessory2DotButtonShortPress;
                xAccessory2DotButtonShortPress = xDoc.CreateElement("Accessory_2_Dot_Button_Short_Press");
                x = Accessory2DotButtonShortPress;
                xAccessory2DotButtonShortPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xAccessory2DotButtonShortPress);

                XmlElement xAccessory2DotButtonLongPress;
                xAccessory2DotButtonLongPress = xDoc.CreateElement("Accessory_2_Dot_Button_Long_Press");
                x = Accessory2DotButtonLongPress;
                xAccessory2DotButtonLongPress.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xAccessory2DotButtonLongPress);

                XmlElement xOneTouchCallButtons;
                // The container is appended to the root before its children are filled in. Later
                // AppendChild calls on it still add to the same tree, so attaching it early does
                // not change the output.
                xOneTouchCallButtons = xDoc.CreateElement("One_Touch_Call_Buttons");
                xNeptune1dot1.AppendChild(xOneTouchCallButtons);
                // One One_Touch_Call_Button child is written per entry in OneTouchCalls, in
                // enumeration order. An empty collection leaves an empty container, and no count
                // element is written for this list.
                foreach (CpOneTouchCall  tmpOtc in OneTouchCalls)
                {
                    XmlElement xOneTouchCallButton;
                    xOneTouchCallButton = xDoc.CreateElement("One_Touch_Call_Button");
                    // Each button element is attached to the container before its own children are
                    // added.
                    xOneTouchCallButtons.AppendChild(xOneTouchCallButton);

                    XmlElement xOtcZoneIndex;
                    xOtcZoneIndex = xDoc.CreateElement("OTC_Zone_Index");
                    // Zone index, contact index, contact type, call type and text message index
                    // all go through the byte scratch variable. Only the contact call ID below
                    // goes through the 32-bit one.
                    x = tmpOtc.OneTouchCallZoneIndex;
                    xOtcZoneIndex.InnerText = x.ToString();
                    xOneTouchCallButton.AppendChild(xOtcZoneIndex);

                    XmlElement xOtcIndex;
                    xOtcIndex = xDoc.CreateElement("OTC_Contact_Index");
                    x = tmpOtc.OneTouchCallContactIndex;
                    xOtcIndex.InnerText = x.ToString();
                    xOneTouchCallButton.AppendChild(xOtcIndex);

                    XmlElement xOtcContactType;
                    xOtcContactType = xDoc.CreateElement("OTC_Contact_Type");
                    x = tmpOtc.OneTouchCallContactType;
                    xOtcContactType.InnerText = x.ToString();
                    xOneTouchCallButton.AppendChild(xOtcContactType);

                    XmlElement xOtcCallType;
                    xOtcCallType = xDoc.CreateElement("OTC_Call_Type");
                    x = tmpOtc.OneTouchCallType;
                    xOtcCallType.InnerText = x.ToString();
                    xOneTouchCallButton.AppendChild(xOtcCallType);

                    XmlElement xOtcContactCallId;
                    xOtcContactCallId = xDoc.CreateElement("OTC_Contact_Call_Id");
                    u32 = tmpOtc.OneTouchCallContactCallId;
                    xOtcContactCallId.InnerText = u32.ToString();
                    xOneTouchCallButton.AppendChild(xOtcContactCallId);

                    XmlElement xOtcTextMessageIndex;
                    xOtcTextMessageIndex = xDoc.CreateElement("OTC_Text_Message_Index");
                    x = tmpOtc.OneTouchCallTextMessageIndex;
                    xOtcTextMessageIndex.InnerText = x.ToString();
                    xOneTouchCallButton.AppendChild(xOtcTextMessageIndex);
                }

                // Unlike the one-touch calls, text messages have an explicit count element that
                // comes before them. The messages are appended straight to the root, with no
                // wrapper element. With three messages the output is Text_Message_Count 3 followed
                // by three sibling Text_Message elements.
                XmlElement xTextMessageCount;
                xTextMessageCount = xDoc.CreateElement("Text_Message_Count");
                xTextMessageCount.InnerText = TextMessages.Count.ToString();
                xNeptune1dot1.AppendChild(xTextMessageCount);
                foreach (String tmpStr in TextMessages)
                {
                    XmlElement xTextMessage;
                    xTextMessage = xDoc.CreateElement("Text_Message");
                    // Calling ToString on a null entry throws. The exception lands in the catch
                    // block, and the whole method then returns an empty string.
                    xTextMessage.InnerText = tmpStr.ToString();
                    xNeptune1dot1.AppendChild(xTextMessage);
                }

                XmlElement xMenuHangTime;
                xMenuHangTime = xDoc.CreateElement("Menu_Hang_Time");
                // The menu hang time is stored as a byte.
                x = MenuHangTime;
                xMenuHangTime.InnerText = x.ToString();
                xNeptune1dot1.AppendChild(xMenuHangTime);

                XmlElement xMenuTextMessage;
                xMenuTextMessage = xDoc.CreateElement("Menu_Text_Message_Flag");
                // The run of menu, contacts, call log and utility flags that follows is printed
                // with each flag's own ToString, in the same way as the flags above.
                xMenuTextMessage.InnerText = MenuTextMessage.ToString();
                xNeptune1dot1.AppendChild(xMenuTextMessage);

                XmlElement xContactsCallAlert;
                xContactsCallAlert = xDoc.CreateElement("Contacts_Call_Alert_Flag");
                xContactsCallAlert.InnerText = ContactsCallAlert.ToString();
                xNeptune1dot1.AppendChild(xContactsCallAlert);

                XmlElement xContactsEdit;
                xContactsEdit = xDoc.CreateElement("Contacts_Edit_Flag");
                xContactsEdit.InnerText = ContactsEdit.ToString();
                xNeptune1dot1.AppendChild(xContactsEdit); 

                XmlElement xContactsManualDial;
                xContactsManualDial = xDoc.CreateElement("Contacts_Manual_Dial_Flag");
                xContactsManualDial.InnerText = ContactsManualDial.ToString();
                xNeptune1dot1.AppendChild(xContactsManualDial);

                XmlElement xContactsRadioCheck;
                xContactsRadioCheck = xDoc.CreateElement("Contacts_Radio_Check_Flag");
                xContactsRadioCheck.InnerText = ContactsRadioCheck.ToString();
                xNeptune1dot1.AppendChild(xContactsRadioCheck);

                XmlElement xContactsRemoteMonitor;
                xContactsRemoteMonitor = xDoc.CreateElement("Contacts_Remote_Monitor_Flag");
                xContactsRemoteMonitor.InnerText = ContactsRemoteMonitor.ToString();
                xNeptune1dot1.AppendChild(xContactsRemoteMonitor);

                XmlElement xContactsRadioEnable;
                xContactsRadioEnable = xDoc.CreateElement("Contacts_Radio_Enable_Flag");
                xContactsRadioEnable.InnerText = ContactsRadioEnable.ToString();
                xNeptune1dot1.AppendChild(xContactsRadioEnable);

                XmlElement xContactsRadioDisable;
                xContactsRadioDisable = xDoc.CreateElement("Contacts_Radio_Disable_Flag");
                xContactsRadioDisable.InnerText = ContactsRadioDisable.ToString();
                xNeptune1dot1.AppendChild(xContactsRadioDisable);

                XmlElement xCallLogMissedCalls;
                xCallLogMissedCalls = xDoc.CreateElement("Call_Log_Missed_Calls_Flag");
                xCallLogMissedCalls.InnerText = CallLogMissedCalls.ToString();
                xNeptune1dot1.AppendChild(xCallLogMissedCalls);

                XmlElement xCallLogAnsweredCalls;
                xCallLogAnsweredCalls = xDoc.CreateElement("Call_Log_Answered_Calls_Flag");
                xCallLogAnsweredCalls.InnerText = CallLogAnsweredCalls.ToString();
                xNeptune1dot1.AppendChild(xCallLogAnsweredCalls);

                XmlElement xCallLogOutgoingCalls;
                xCallLogOutgoingCalls = xDoc.CreateElement("Call_Log_Outgoing_Calls_Flag");
                xCallLogOutgoingCalls.InnerText = CallLogOutgoingCalls.ToString();
                xNeptune1dot1.AppendChild(xCallLogOutgoingCalls);

                XmlElement xUtilitiesTonesAlerts;
                xUtilitiesTonesAlerts = xDoc.CreateElement("Utilities_Tones_Alerts_Flag");
                // The tones, power, backlight, keypad lock and LED indicator utility flags are
                // written for every version. The horn lights, man-down and beacon flags come
                // later, under version tests.
                xUtilitiesTonesAlerts.InnerText = UtilitiesTonesAlerts.ToString();
                xNeptune1dot1.AppendChild(xUtilitiesTonesAlerts);

                XmlElement xUtilitiesPower;
                xUtilitiesPower = xDoc.CreateElement("Utilities_Power_Flag");
                xUtilitiesPower.InnerText = UtilitiesPower.ToString();
                xNeptune1dot1.AppendChild(xUtilitiesPower);

                XmlElement xUtilitiesBacklight;
                xUtilitiesBacklight = xDoc.CreateElement("Utilities_Backlight_Flag");
                xUtilitiesBacklight.InnerText = UtilitiesBacklight.ToString();
                xNeptune1dot1.AppendChild(xUtilitiesBacklight);

                XmlElement xUtilitiesKeypadLock;
                xUtilitiesKeypadLock = xDoc.CreateElement("Utilities_Keypad_Lock_Flag");
                xUtilitiesKeypadLock.InnerText = UtilitiesKeypadLock.ToString();
                xNeptune1dot1.AppendChild(xUtilitiesKeypadLock);

                XmlElement xUtilitiesLedindicator;
                xUtilitiesLedindicator = xDoc.CreateElement("Utilities_Led_Indicator_Flag");
                xUtilitiesLedindicator.InnerText = UtilitiesLedIndicator.ToString();
                xNeptune1dot1.AppendChild(xUtilitiesLedindicator);

                // Zone_Count is written here, ahead of the version-gated radio-wide fields,
                // although the Zone elements appear much later under Zones. It comes from the same
                // Zones collection the zone loop enumerates, so it matches the number of Zone
                // elements.
                XmlElement xZoneCount;
                xZoneCount = xDoc.CreateElement("Zone_Count");
                xZoneCount.InnerText = Zones.Count.ToString();
                xNeptune1dot1.AppendChild(xZoneCount);

                // 1.0a fields:
                if (CodeplugVersion >= CODEPLUG_VERSION_1_0A)
                {
                    // This block runs only when CodeplugVersion is at least CODEPLUG_VERSION_1_0A.
                    // Below that, the else branch writes the intro screen flag instead, so exactly
                    // one of the two groups appears in any output.
                    XmlElement xScan2;
                    xScan2 = xDoc.CreateElement("Contacts_Scan_Flag");
                    // The element named Contacts_Scan_Flag is filled from MenuScan, and the next
                    // one from MenuEditList. The element names and property names differ, so keep
                    // each pair together when renaming.
                    xScan2.InnerText = MenuScan.ToString();
                    xNeptune1dot1.AppendChild(xScan2);

                    XmlElement xEditList;
                    xEditList = xDoc.CreateElement("Contacts_Edit_List_Flag");
                    xEditList.InnerText = MenuEditList.ToString();
                    xNeptune1dot1.AppendChild(xEditList);

                    XmlElement xEmergencyShortPressDuration;
                    xEmergencyShortPressDuration = xDoc.CreateElement("Emergency_Short_Press_Duration");
                    // The emergency short press duration is a 16-bit value printed in decimal.
                    u16 = ErShortPressDuration;
                    xEmergencyShortPressDuration.InnerText = u16.ToString();
                    xNeptune1dot1.AppendChild(xEmergencyShortPressDuration);    

                    XmlElement xRevertZoneIndex;
                    xRevertZoneIndex = xDoc.CreateElement("RevertZone_Index");
                    // The radio-wide revert zone and revert contact indexes are bytes. For
                    // ONE_DOT_THREE and later, each Network element repeats revert indexes of its
                    // own.
                    x = RevertZoneIndex;
                    xRevertZoneIndex.InnerText = x.ToString();
                    xNeptune1dot1.AppendChild(xRevertZoneIndex);

                    XmlElement xRevertContactIndex;
                    xRevertContactIndex = xDoc.CreateElement("RevertContact_Index");
                    x = RevertContactIndex;
                    xRevertContactIndex.InnerText = x.ToString();
                    xNeptune1dot1.AppendChild(xRevertContactIndex);

                    // GPIO pins mapping
                    if (CodeplugVersion >= CODEPLUG_VERSION_GPIO)
                    {
                        // The GPIO group is nested inside the 1.0a block, so it is written only
                        // when CodeplugVersion meets both CODEPLUG_VERSION_1_0A and
                        // CODEPLUG_VERSION_GPIO.
                        XmlElement xUtilitiesHornlights;
                        xUtilitiesHornlights = xDoc.CreateElement("Utilities_Horn_Lights_Flag");
                        xUtilitiesHornlights.InnerText = UtilitiesHornLights.ToString();
                        xNeptune1dot1.AppendChild(xUtilitiesHornlights);

                        // GenericInputPins
                        foreach(int tmpInt in GenericInputPins)
                        {
                            // One Generic_Input_Pin_Feature element is written per entry in
                            // GenericInputPins, printed as a full int. The pins carry no number in
                            // the XML, so their position among the sibling elements is the only
                            // thing that ties a value to a pin.
                            XmlElement xGenericInputPinFeature;
                            xGenericInputPinFeature = xDoc.CreateElement("Generic_Input_Pin_Feature");
                            xGenericInputPinFeature.InnerText = tmpInt.ToString();
                            xNeptune1dot1.AppendChild(xGenericInputPinFeature);
                        }

                        // GenericOutputPins
                        foreach (int tmpInt in GenericOutputPins)
                        {
                            XmlElement xGenericOutputPinFeature;
                            // Output pin values are cast to byte before printing, so only the low
                            // eight bits survive: 7 stays 7, while 300 would be written as 44.
                            // Input pins above are printed without this cast.
                            x = (byte)tmpInt;
                            xGenericOutputPinFeature = xDoc.CreateElement("Generic_Output_Pin_Feature");
                            xGenericOutputPinFeature.InnerText = x.ToString();
                            xNeptune1dot1.AppendChild(xGenericOutputPinFeature);
                        }

                        // HornLightsAlarm
                        XmlElement xHornLightsAlarm;
                        xHornLightsAlarm = xDoc.CreateElement("Horn_Lights_Alarm");
                        // The horn and lights alarm, duration and delay time are byte values
                        // printed in decimal.
                        x = HornLightsAlarm;
                        xHornLightsAlarm.InnerText = x.ToString();
                        xNeptune1dot1.AppendChild(xHornLightsAlarm);

                        // HornLightsDuration
                        XmlElement xHornLightsDuration;
                        xHornLightsDuration = xDoc.CreateElement("Horn_Lights_Duration");
                        x = HornLightsDuration;
                        xHornLightsDuration.InnerText = x.ToString();
                        xNeptune1dot1.AppendChild(xHornLightsDuration);

                        // HornLightsDelayTime
                        XmlElement xHornLightsDelayTime;
                        xHornLightsDelayTime = xDoc.CreateElement("Horn_Lights_Delay_Time");
                        x = HornLightsDelayTime;
                        xHornLightsDelayTime.InnerText = x.ToString();
                        xNeptune1dot1.AppendChild(xHornLightsDelayTime);

                        // EnablePrivacySettings
                        XmlElement xEnablePrivacySettings;
                        xEnablePrivacySettings = xDoc.CreateElement("Enable_Privacy_Settings_Flag");
                        // The privacy enable flag and the privacy utility flag are two separate
                        // elements, written from two separate properties.
                        xEnablePrivacySettings.InnerText = EnablePrivacySettings.ToString();
                        xNeptune1dot1.AppendChild(xEnablePrivacySettings);

                        // UtilitiesPrivacy
                        XmlElement xUtilitiesPrivacy;
                        xUtilitiesPrivacy = xDoc.CreateElement("Utilities_Privacy_Flag");
                        xUtilitiesPrivacy.InnerText = UtilitiesPrivacy.ToString();
                        xNeptune1dot1.AppendChild(xUtilitiesPrivacy);
                    }
                }
                else
                {
                    // versions prior to 1.0a: keep intro screen flag
                    XmlElement xIntroScreen;
                    // For versions below CODEPLUG_VERSION_1_0A only the intro screen flag is
                    // written here; none of the 1.0a or GPIO elements above appear.
                    xIntroScreen = xDoc.CreateElement("Utilities_Intro_Screen_Flag");
                    xIntroScreen.InnerText = UtilitiesIntroScreen.ToString();
                    xNeptune1dot1.AppendChild(xIntroScreen);
                }

                // The man-down group is tested on its own and is not nested in the 1.0a block, so
                // it depends only on CodeplugVersion reaching CODEPLUG_VERSION_MAN_DOWN.
                if (CodeplugVersion >= CODEPLUG_VERSION_MAN_DOWN)
                {
                    // Utilities Man Down Alarm
                    XmlElement xUtilitiesManDownAlarm;
                    xUtilitiesManDownAlarm = xDoc.CreateElement("Utilities_Man_Down_Alarm_Flag");
                    xUtilitiesManDownAlarm.InnerText = UtilitiesManDownAlarm.ToString();
                    xNeptune1dot1.AppendChild(xUtilitiesManDownAlarm);

                    // Utilities Beacon Flag
                    XmlElement xUtilitiesBeaconFlag;
                    xUtilitiesBeaconFlag = xDoc.CreateElement("Utilities_Beacon_Flag");
                    xUtilitiesBeaconFlag.InnerText = UtilitiesBeacon.ToString();
                    xNeptune1dot1.AppendChild(xUtilitiesBeaconFlag);
                }

                if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
                {
                    // For ONE_DOT_THREE and later, sixteen numbered elements are written.
                    // NetworkIDs must hold at least sixteen entries; a shorter collection throws
                    // on the index, the catch below handles it, and the result is an empty string.
                    for (int c = 0; c < 16; c++)
                    {
                        XmlElement xNetworkIDs;
                        // The index is appended to the element name with no separator, so c = 3
                        // gives Network_ID3. This keeps each name distinct from the single
                        // radio-wide Network_ID written earlier.
                        xNetworkIDs = xDoc.CreateElement("Network_ID" + c.ToString());
                        xNetworkIDs.InnerText = NetworkIDs[c].ToString();
                        // Each numbered element is a direct child of the root, placed after the
                        // man-down group and before Zones.
                        xNeptune1dot1.AppendChild(xNetworkIDs);
                    }
                }

                // ZONE ***************************************
                XmlElement xZones;
                // The Zones container comes after all radio-wide fields, well after the Zone_Count
                // element that gives its size.
                xZones = xDoc.CreateElement("Zones");
                xNeptune1dot1.AppendChild(xZones);

                // Each zone produces one Zone element with its children in the fixed order below.
                // The same version thresholds used at the top level decide which groups a zone
                // includes.
                foreach (CpZone tmpZone in Zones)
                {

                    XmlElement xZone;
                    xZone = xDoc.CreateElement("Zone");
                    xZones.AppendChild(xZone);

                    XmlElement xZoneName;
                    xZoneName = xDoc.CreateElement("Zone_Alias");
                    // The alias is set as text, so markup characters in it are escaped.
                    xZoneName.InnerText = tmpZone.ZoneAlias;
                    xZone.AppendChild(xZoneName);

                    // Site
                    XmlElement xSite;
                    xSite = xDoc.CreateElement("Preferred_Site_ID");
                    // The preferred site ID goes through the byte scratch variable.
                    x = tmpZone.PreferredSiteId;
                    xSite.InnerText = x.ToString();
                    xZone.AppendChild(xSite);

                    // PreferLastRegistered
                    XmlElement xPreferLastRegistered;
                    xPreferLastRegistered = xDoc.CreateElement("Prefer_Last_Registered_Flag");
                    // The prefer-last-registered and disable-roam flags are printed with their own
                    // ToString.
                    xPreferLastRegistered.InnerText = tmpZone.PreferLastRegistered.ToString();
                    xZone.AppendChild(xPreferLastRegistered);

                    // DisableRoam
                    XmlElement xDisableRoam;
                    xDisableRoam = xDoc.CreateElement("Disable_Roam_Flag");
                    xDisableRoam.InnerText = tmpZone.DisableRoam.ToString();
                    xZone.AppendChild(xDisableRoam);

                    // CsbkRoamDelayTime
                    XmlElement xCsbkRoamDelayTime;
                    xCsbkRoamDelayTime = xDoc.CreateElement("CSBK_Roam_Delay_Time");
                    // CSBK roam delay, roam dwell, reacquire and PTT timeout times are 16-bit
                    // values. BSI wait, remote monitor duration and the two file transfer times
                    // after them are bytes.
                    u16 = tmpZone.CsbkRoamDelayTime;
                    xCsbkRoamDelayTime.InnerText = u16.ToString();
                    xZone.AppendChild(xCsbkRoamDelayTime);

                    // DwellTimer
                    XmlElement xDwellTimer;
                    xDwellTimer = xDoc.CreateElement("Roam_Dwell_Time");
                    u16 = tmpZone.RoamDwellTime;
                    xDwellTimer.InnerText = u16.ToString();
                    xZone.AppendChild(xDwellTimer);

                    // ReacquireTime
                    XmlElement xReacquireTime;
                    xReacquireTime = xDoc.CreateElement("Reacquire_Time");
                    u16 = tmpZone.ReacquireTime;
                    xReacquireTime.InnerText = u16.ToString();
                    xZone.AppendChild(xReacquireTime);

                    // PttTimeoutTime
                    XmlElement xPttTimeoutTime;
                    xPttTimeoutTime = xDoc.CreateElement("PTT_Timeout_Time");
                    u16 = tmpZone.PttTimeoutTime;
                    xPttTimeoutTime.InnerText = u16.ToString();
                    xZone.AppendChild(xPttTimeoutTime);

                    // BsiWaitTime
                    XmlElement xBsiWaitTime;
                    xBsiWaitTime = xDoc.CreateElement("BSI_Wait_Time");
                    x = tmpZone.BsiWaitTime;
                    xBsiWaitTime.InnerText = x.ToString();
                    xZone.AppendChild(xBsiWaitTime);

                    // RemoteMonitorDurationTime
                    XmlElement xRemoteMonitorDurationTimer;
                    xRemoteMonitorDurationTimer = xDoc.CreateElement("Remote_Monitor_Duration_Time");
                    x = tmpZone.RemoteMonitorDurationTime;
                    xRemoteMonitorDurationTimer.InnerText = x.ToString();
                    xZone.AppendChild(xRemoteMonitorDurationTimer);

                    // UnconfirmedFileXferDwellTime
                    XmlElement xUnconfirmedFileXferDwellTime;
                    xUnconfirmedFileXferDwellTime = xDoc.CreateElement("Unconfirmed_File_Xfer_Dwell_Time");
                    x = tmpZone.UnconfirmedFileXferDwellTime;
                    xUnconfirmedFileXferDwellTime.InnerText = x.ToString();
                    xZone.AppendChild(xUnconfirmedFileXferDwellTime);

                    // FileTransferAttemptIntervalTime
                    XmlElement xFileTransferAttemptIntervalTime;
                    xFileTransferAttemptIntervalTime = xDoc.CreateElement("File_Xfer_Attempt_Interval_Time");
                    x = tmpZone.FileTransferAttemptIntervalTime;
                    xFileTransferAttemptIntervalTime.InnerText = x.ToString();
                    xZone.AppendChild(xFileTransferAttemptIntervalTime);

                    // RssiPreferred
                    XmlElement xRssiPreferred;
                    xRssiPreferred = xDoc.CreateElement("RSSI_Preferred");
                    // RSSI preferred and minimum are printed with their property type's own
                    // ToString rather than through a scratch variable, so their sign and width are
                    // kept as the properties hold them.
                    xRssiPreferred.InnerText = tmpZone.RssiPreferred.ToString();
                    xZone.AppendChild(xRssiPreferred);

                    // RssiMinimum
                    XmlElement xRssiMinimum;
                    xRssiMinimum = xDoc.CreateElement("RSSI_Minimum");
                    xRssiMinimum.InnerText = tmpZone.RssiMinimum.ToString();
                    xZone.AppendChild(xRssiMinimum);

                    // RssiRoamDelayTime
                    XmlElement xRssiRoamDelayTime;
                    xRssiRoamDelayTime = xDoc.CreateElement("RSSI_Roam_Delay_Time");
                    u16 = tmpZone.RssiRoamDelayTime;
                    xRssiRoamDelayTime.InnerText = u16.ToString();
                    xZone.AppendChild(xRssiRoamDelayTime);

                    // File Transfer enable
                    XmlElement xFileTransferEnable;
                    xFileTransferEnable = xDoc.CreateElement("Ignore_OTA_Updates_Flag");
                    xFileTransferEnable.InnerText = tmpZone.EnableOtaFileTransfer.ToString();
                    xZone.AppendChild(xFileTransferEnable);

                    // File transfer update on completion
                    XmlElement xUpdateOnCompletion;
                    xUpdateOnCompletion = xDoc.CreateElement("OTA_Update_On_Completion_Flag");
                    xUpdateOnCompletion.InnerText = tmpZone.OtaUpdateOnCompletion.ToString();
                    xZone.AppendChild(xUpdateOnCompletion);
                    
                    // HighPower
                    XmlElement xHighPowerFlag;
                    xHighPowerFlag = xDoc.CreateElement("High_Power_Flag");
                    xHighPowerFlag.InnerText = tmpZone.HighPower.ToString();
                    xZone.AppendChild(xHighPowerFlag);

                    // ContactCount
                    XmlElement xContactCount;
                    xContactCount = xDoc.CreateElement("Contact_Count");
                    // Contact_Count comes from the zone's byte-sized ContactCount property, not
                    // from counting tmpZone.Contacts. The number written here and the number of
                    // Contact elements below each follow their own source.
                    x = tmpZone.ContactCount;
                    xContactCount.InnerText = x.ToString();
                    xZone.AppendChild(xContactCount);

                    // Contacts
                    XmlElement xContacts;
                    xContacts = xDoc.CreateElement("Contacts");
                    // The Contacts container is appended even when the zone has no contacts, which
                    // gives an empty element.
                    xZone.AppendChild(xContacts);

                    // Each contact writes its name, 32-bit call ID, 16-bit call type, 16-bit ring
                    // style and receive tone, in that order. A null ContactName makes ToString
                    // throw, and the method then returns an empty string.
                    foreach (CpContact tmpContact in tmpZone.Contacts)
                    {
                        XmlElement xContact;
                        xContact = xDoc.CreateElement("Contact");
                        xContacts.AppendChild(xContact);

                        XmlElement xContactName;
                        xContactName = xDoc.CreateElement("Contact_Name");
                        xContactName.InnerText = tmpContact.ContactName.ToString();
                        xContact.AppendChild(xContactName);

                        XmlElement xContactCallId;
                        xContactCallId = xDoc.CreateElement("Contact_Call_ID");
                        u32 = tmpContact.CallId;
                        xContactCallId.InnerText = u32.ToString();
                        xContact.AppendChild(xContactCallId);

                        XmlElement xContactCallType;
                        xContactCallType = xDoc.CreateElement("Contact_Call_Type");
                        u16 = tmpContact.CallType;
                        xContactCallType.InnerText = u16.ToString();
                        xContact.AppendChild(xContactCallType);

                        XmlElement xContactRingStyle;
                        xContactRingStyle = xDoc.CreateElement("Contact_Ring_Style");
                        u16 = tmpContact.RingStyle;
                        xContactRingStyle.InnerText = u16.ToString();
                        xContact.AppendChild(xContactRingStyle);

                        XmlElement xContactReceiveTone;
                        xContactReceiveTone = xDoc.CreateElement("Contact_Receive_Tone");
                        xContactReceiveTone.InnerText = tmpContact.CallReceiveTone.ToString();
                        xContact.AppendChild(xContactReceiveTone);
                    }

                    // KnobAssignmentsCount
                    XmlElement xKnobAssignmentCount;
                    xKnobAssignmentCount = xDoc.CreateElement("Knob_Assignment_Count");
                    // The knob assignment count is the array's Length, and the loop below
                    // enumerates that same array, so the count always equals the number of
                    // Knob_Assignment elements.
                    xKnobAssignmentCount.InnerText = tmpZone.KnobAssignments.Length.ToString();
                    xZone.AppendChild(xKnobAssignmentCount);

                    // KnobAssignments
                    XmlElement xKnobAssignments;
                    xKnobAssignments = xDoc.CreateElement("Knob_Assignments");
                    // The Knob_Assignments container is present even for an empty array, with
                    // Knob_Assignment_Count 0 above it.
                    xZone.AppendChild(xKnobAssignments);

                    foreach (CpChannelSelection tmpKnob in tmpZone.KnobAssignments)
                    {
                        XmlElement xKnobAssignment;
                        xKnobAssignment = xDoc.CreateElement("Knob_Assignment");
                        // Each knob writes its contact name, an optional contact index, 32-bit
                        // call ID, 32-bit call type, registration group name, 32-bit registration
                        // group call ID and RX-only flag. From GPIO on, privacy and key ID follow.
                        xKnobAssignments.AppendChild(xKnobAssignment);

                        XmlElement xContactName;
                        xContactName = xDoc.CreateElement("Knob_Contact_Name");
                        xContactName.InnerText = tmpKnob.ContactName;
                        xKnobAssignment.AppendChild(xContactName);

                        // The contact index is written only for CODEPLUG_VERSION_1_0A and later.
                        // When present, it sits between the knob's contact name and its call ID.
                        if (CodeplugVersion >= CODEPLUG_VERSION_1_0A)
                        {
                            XmlElement xContactIndex;
                            xContactIndex = xDoc.CreateElement("Knob_Contact_Index");
                            x = tmpKnob.ContactIndex;
                            xContactIndex.InnerText = x.ToString();
                            xKnobAssignment.AppendChild(xContactIndex);
                        }

                        XmlElement xContactCallId;
                        xContactCallId = xDoc.CreateElement("Knob_Contact_Call_ID");
                        u32 = tmpKnob.ContactCallId;
                        xContactCallId.InnerText = u32.ToString();
                        xKnobAssignment.AppendChild(xContactCallId);

                        XmlElement xContactCallType;
                        xContactCallType = xDoc.CreateElement("Knob_Contact_Call_Type");
                        // The knob's call type goes through the 32-bit scratch variable, whereas
                        // the contact call type in the loop above goes through the 16-bit one.
                        u32 = tmpKnob.ContactCallType;
                        xContactCallType.InnerText = u32.ToString();
                        xKnobAssignment.AppendChild(xContactCallType);

                        XmlElement xRegistrationGroupName;
                        xRegistrationGroupName = xDoc.CreateElement("Knob_Registration_Group_Name");
                        // The registration group name is assigned as a string directly, without a
                        // ToString call.
                        xRegistrationGroupName.InnerText = tmpKnob.RegistrationGroupName;
                        xKnobAssignment.AppendChild(xRegistrationGroupName);

                        XmlElement xRegistrationGroupCallId;
                        xRegistrationGroupCallId = xDoc.CreateElement("Knob_Registration_Group_Call_ID");
                        u32 = tmpKnob.RegistrationGroupCallId;
                        xRegistrationGroupCallId.InnerText = u32.ToString();
                        xKnobAssignment.AppendChild(xRegistrationGroupCallId);

                        XmlElement xKnobRxOnly;
                        xKnobRxOnly = xDoc.CreateElement("Knob_RX_Only");
                        xKnobRxOnly.InnerText = tmpKnob.RxOnly.ToString();
                        xKnobAssignment.AppendChild(xKnobRxOnly);
                        // Privacy and key ID are written for each knob only when CodeplugVersion
                        // reaches CODEPLUG_VERSION_GPIO. Unlike the radio-wide GPIO group, this
                        // test is not nested in a 1.0a check.
                        if (CodeplugVersion >= CODEPLUG_VERSION_GPIO)
                        {
                            XmlElement xKnobPrivacy;
                            xKnobPrivacy = xDoc.CreateElement("Knob_Privacy");
                            xKnobPrivacy.InnerText = tmpKnob.Privacy.ToString();
                            xKnobAssignment.AppendChild(xKnobPrivacy);

                            XmlElement xKnobKeyId;
                            xKnobKeyId = xDoc.CreateElement("Knob_Key_ID");
                            xKnobKeyId.InnerText = tmpKnob.KeyId.ToString();
                            xKnobAssignment.AppendChild(xKnobKeyId);
                        }
                    }

                    // The Emergency element, the scan elements and the emergency alert indication
                    // flag are all confined to CODEPLUG_VERSION_1_0A and later, so outputs for
                    // older versions have none of them in any zone.
                    if (CodeplugVersion >= CODEPLUG_VERSION_1_0A)
                    {
                        // emergency field
                        XmlElement xEmergency;
                        // Emergency is attached to the zone before the scan elements but stays in
                        // scope for the whole block. That lets the alert indication flag further
                        // down still be added to it, so that flag ends up as Emergency's last
                        // child.
                        xEmergency = xDoc.CreateElement("Emergency");
                        xZone.AppendChild(xEmergency);

                        // emergency type
                        XmlElement xEmergencyType;
                        xEmergencyType = xDoc.CreateElement("Emergency_Type");
                        // Emergency type, mode, revert group, attempts, hot mic duration, alert
                        // tone and call indication are each printed with their own ToString.
                        xEmergencyType.InnerText = tmpZone.EmergencyType.ToString();
                        xEmergency.AppendChild(xEmergencyType);

                        // emergency mode
                        XmlElement xEmergencyMode;
                        xEmergencyMode = xDoc.CreateElement("Emergency_Mode");
                        xEmergencyMode.InnerText = tmpZone.EmergencyMode.ToString();
                        xEmergency.AppendChild(xEmergencyMode);

                        // emergency revert group
                        XmlElement xEmergencyRevertGroup;
                        xEmergencyRevertGroup = xDoc.CreateElement("Emergency_Revert_Group");
                        xEmergencyRevertGroup.InnerText = tmpZone.EmergencyRevertGroup.ToString();
                        xEmergency.AppendChild(xEmergencyRevertGroup);

                        // emergency number of attempts
                        XmlElement xEmergencyNumberAttempts;
                        xEmergencyNumberAttempts = xDoc.CreateElement("Emergency_Attempts");
                        xEmergencyNumberAttempts.InnerText = tmpZone.EmergencyAttempts.ToString();
                        xEmergency.AppendChild(xEmergencyNumberAttempts);

                        // emergency hmic duration
                        XmlElement xEmergencyHotMicDuration;
                        xEmergencyHotMicDuration = xDoc.CreateElement("Emergency_HotMic_Duration");
                        xEmergencyHotMicDuration.InnerText = tmpZone.EmergencyHotMicDuration.ToString();
                        xEmergency.AppendChild(xEmergencyHotMicDuration);

                        // emergency alert tone
                        XmlElement xEmergencyAlertTone;
                        xEmergencyAlertTone = xDoc.CreateElement("Emergency_Alert_Tone");
                        xEmergencyAlertTone.InnerText = tmpZone.EmergencyAlertTone.ToString();
                        xEmergency.AppendChild(xEmergencyAlertTone);

                        // emergency alert machanism
                        XmlElement xEmergencyCallIndication;
                        xEmergencyCallIndication = xDoc.CreateElement("Emergency_Call_Indication");
                        xEmergencyCallIndication.InnerText = tmpZone.EmergencyCallIndication.ToString();
                        xEmergency.AppendChild(xEmergencyCallIndication);

                        if (CodeplugVersion >= CODEPLUG_VERSION_MAN_DOWN)
                        {
                            // The movement, anti-movement and man-down alarm settings, beacon
                            // flags, movement type and activation angle go into Emergency only for
                            // CODEPLUG_VERSION_MAN_DOWN and later. This test sits inside the 1.0a
                            // block, so both thresholds must be met.
                            XmlElement xMovementAlarmAlertToneDisabled;
                            xMovementAlarmAlertToneDisabled = xDoc.CreateElement("Movement_Alarm_Alert_Tone_Disabled");
                            xMovementAlarmAlertToneDisabled.InnerText = tmpZone.MovementAlertToneDisabled.ToString();
                            xEmergency.AppendChild(xMovementAlarmAlertToneDisabled);

                            XmlElement xAntiMovementAlarmAlertToneDisabled;
                            xAntiMovementAlarmAlertToneDisabled = xDoc.CreateElement("Anti_Movement_Alarm_Alert_Tone_Disabled");
                            xAntiMovementAlarmAlertToneDisabled.InnerText = tmpZone.AntiMovementAlertToneDisabled.ToString();
                            xEmergency.AppendChild(xAntiMovementAlarmAlertToneDisabled);

                            XmlElement xManDownAlarmAlertToneDisabled;
                            xManDownAlarmAlertToneDisabled = xDoc.CreateElement("Man_Down_Alarm_Alert_Tone_Disabled");
                            xManDownAlarmAlertToneDisabled.InnerText = tmpZone.ManDownAlertToneDisabled.ToString();
                            xEmergency.AppendChild(xManDownAlarmAlertToneDisabled);

                            XmlElement xAudibleBeaconDisabled;
                            xAudibleBeaconDisabled = xDoc.CreateElement("Audible_Beacon_Disabled");
                            xAudibleBeaconDisabled.InnerText = tmpZone.AudibleBeaconDisabled.ToString();
                            xEmergency.AppendChild(xAudibleBeaconDisabled);

                            XmlElement xMaximumAudibleBeaconDisabled;
                            xMaximumAudibleBeaconDisabled = xDoc.CreateElement("Maximum_Audible_Beacon_Disabled");
                            xMaximumAudibleBeaconDisabled.InnerText = tmpZone.MaximumAudibleBeaconDisabled.ToString();
                            xEmergency.AppendChild(xMaximumAudibleBeaconDisabled);

                            XmlElement xVisualBeaconDisabled;
                            xVisualBeaconDisabled = xDoc.CreateElement("Visual_Beacon_Disabled");
                            xVisualBeaconDisabled.InnerText = tmpZone.VisualBeaconDisabled.ToString();
                            xEmergency.AppendChild(xVisualBeaconDisabled);

                            XmlElement xMovementType;
                            xMovementType = xDoc.CreateElement("Movement_Type");
                            xMovementType.InnerText = tmpZone.MovementType.ToString();
                            xEmergency.AppendChild(xMovementType);

                            XmlElement xActivationAngle;
                            xActivationAngle = xDoc.CreateElement("Activation_Angle");
                            xActivationAngle.InnerText = tmpZone.ActivationAngle.ToString();
                            xEmergency.AppendChild(xActivationAngle);

                            // Each alarm kind is written as a tone delay time followed by an
                            // activation time: man-down first, then anti-movement, then movement.
                            XmlElement xManDownAlarmToneDelayTime;
                            xManDownAlarmToneDelayTime = xDoc.CreateElement("Man_Down_Alarm_Tone_Delay_Time");
                            xManDownAlarmToneDelayTime.InnerText = tmpZone.ManDownAlarmToneDelayTime.ToString();
                            xEmergency.AppendChild(xManDownAlarmToneDelayTime);

                            XmlElement xManDownAlarmActivationTime;
                            xManDownAlarmActivationTime = xDoc.CreateElement("Man_Down_Alarm_Activation_Time");
                            xManDownAlarmActivationTime.InnerText = tmpZone.ManDownAlarmActivationTime.ToString();
                            xEmergency.AppendChild(xManDownAlarmActivationTime);

                            XmlElement xAntiMovementAlarmDelayTimer;
                            xAntiMovementAlarmDelayTimer = xDoc.CreateElement("Anti_Movement_Alarm_Tone_Delay_Time");
                            xAntiMovementAlarmDelayTimer.InnerText = tmpZone.AntiMovementAlarmToneDelayTime.ToString();
                            xEmergency.AppendChild(xAntiMovementAlarmDelayTimer);

                            XmlElement xAntiMovementAlarmActivationTime;
                            xAntiMovementAlarmActivationTime = xDoc.CreateElement("Anti_Movement_Alarm_Activation_Time");
                            xAntiMovementAlarmActivationTime.InnerText = tmpZone.AntiMovementAlarmActivationTime.ToString();
                            xEmergency.AppendChild(xAntiMovementAlarmActivationTime);

                            XmlElement xMovementAlarmToneDelayTime;
                            xMovementAlarmToneDelayTime = xDoc.CreateElement("Movement_Alarm_Tone_Delay_Time");
                            xMovementAlarmToneDelayTime.InnerText = tmpZone.MovementAlarmToneDelayTime.ToString();
                            xEmergency.AppendChild(xMovementAlarmToneDelayTime);

                            XmlElement xMovementAlarmActivationTime;
                            xMovementAlarmActivationTime = xDoc.CreateElement("Movement_Alarm_Activation_Time");
                            xMovementAlarmActivationTime.InnerText = tmpZone.MovementAlarmActivationTime.ToString();
                            xEmergency.AppendChild(xMovementAlarmActivationTime);
                        }

                        // scan count
                        XmlElement xScanCount;
                        // Scan_Count is the number of entries in the zone's ScanList and is
                        // written before the Scan element.
                        xScanCount = xDoc.CreateElement("Scan_Count");
                        xScanCount.InnerText = tmpZone.ScanList.Count.ToString();
                        xZone.AppendChild(xScanCount);

                        // scan
                        if (tmpZone.ScanList.Count > 0)
                        {
                            // When there are scan entries, each one gets a Scan_Member element
                            // holding its knob position. The other member fields are added only
                            // from CODEPLUG_VERSION_ONE_DOT_TWO upward, so older versions get
                            // members that hold the knob position alone.
                            XmlElement xScan;
                            xScan = xDoc.CreateElement("Scan");
                            xZone.AppendChild(xScan);

                            for (int c = 0; c < tmpZone.ScanList.Count; c++)
                            {
                                // scan member
                                XmlElement xScanMember;
                                xScanMember = xDoc.CreateElement("Scan_Member");
                                xScan.AppendChild(xScanMember);

                                // knob position
                                XmlElement xKnobPosition;
                                xKnobPosition = xDoc.CreateElement("Scan_Knob_Position");
                                // ScanList is read by position with the loop counter, and the knob
                                // position is a byte.
                                x = tmpZone.ScanList[c].KnobPosition;
                                xKnobPosition.InnerText = x.ToString();
                                xScanMember.AppendChild(xKnobPosition);

                                if (CodeplugVersion >=
                                    CODEPLUG_VERSION_ONE_DOT_TWO)
                                {
                                    // scan enabled
                                    XmlElement xScanEnabled;
                                    xScanEnabled = xDoc.CreateElement("Scan_Enabled");
                                    xScanEnabled.InnerText
                                        = tmpZone.ScanList[c].ScanEnabled.ToString();
                                    xScanMember.AppendChild(xScanEnabled);

                                    // rx only
                                    XmlElement xRxOnly;
                                    xRxOnly = xDoc.CreateElement("Scan_Rx_Only");
                                    xRxOnly.InnerText
                                        = tmpZone.ScanList[c].RxOnly.ToString();
                                    xScanMember.AppendChild(xRxOnly);

                                    // rx tone enable
                                    XmlElement xRxToneEnabled;
                                    xRxToneEnabled = xDoc.CreateElement("Scan_Rx_Tone_Enabled");
                                    xRxToneEnabled.InnerText
                                        = tmpZone.ScanList[c].RxToneEnabled.ToString();
                                    xScanMember.AppendChild(xRxToneEnabled);

                                    // scan contact index
                                    XmlElement xScanContactIndex;
                                    xScanContactIndex = xDoc.CreateElement("Scan_Contact_Index");
                                    x = tmpZone.ScanList[c].ContactIndex;
                                    xScanContactIndex.InnerText = x.ToString();
                                    xScanMember.AppendChild(xScanContactIndex);

                                    // scan zone index
                                    XmlElement xScanZoneIndex;
                                    xScanZoneIndex = xDoc.CreateElement("Scan_Zone_Index");
                                    x = tmpZone.ScanList[c].ZoneIndex;
                                    xScanZoneIndex.InnerText = x.ToString();
                                    xScanMember.AppendChild(xScanZoneIndex);

                                    // registration call id
                                    XmlElement xCallId;
                                    xCallId = xDoc.CreateElement("Scan_group_ID");
                                    // The registration group call ID is 32-bit. The alias element
                                    // below takes its text from the entry's ContactName, and a
                                    // null name there makes ToString throw and the method return
                                    // an empty string.
                                    u32 = tmpZone.ScanList[c].RegistrationGroupCallId;
                                    xCallId.InnerText = u32.ToString();
                                    xScanMember.AppendChild(xCallId);

                                    // registration call alias
                                    XmlElement xScanGroupAlias;
                                    xScanGroupAlias
                                        = xDoc.CreateElement("Scan_group_Alias");
                                    xScanGroupAlias.InnerText
                                        = tmpZone.ScanList[c].ContactName.ToString();
                                    xScanMember.AppendChild(xScanGroupAlias);
                                }
                            }
                        }
                        else
                        {
                            // An empty scan list still produces a Scan element, with Scan_Count 0
                            // written just before it, so every 1.0a zone has both elements.
                            XmlElement xScan;
                            xScan = xDoc.CreateElement("Scan");
                            xZone.AppendChild(xScan);

                            for (int c = 0; c < tmpZone.ScanList.Count; c++)
                            {
                                // scan member
                                XmlElement xScanMember;
                                xScanMember = xDoc.CreateElement("Scan_Member");
                                xScan.AppendChild(xScanMember);

                                // knob position
                                XmlElement xKnobPosition;
                                xKnobPosition = xDoc.CreateElement("Scan_Knob_Position");
                                xKnobPosition.InnerText = "0";
                                xScanMember.AppendChild(xKnobPosition);

                                if (CodeplugVersion >=
                                    CODEPLUG_VERSION_ONE_DOT_TWO)
                                {
                                    // scan enabled
                                    XmlElement xScanEnabled;
                                    xScanEnabled = xDoc.CreateElement("Scan_Enabled");
                                    xScanEnabled.InnerText = "0";
                                    xScanMember.AppendChild(xScanEnabled);

                                    // rx only
                                    XmlElement xRxOnly;
                                    xRxOnly = xDoc.CreateElement("Scan_Rx_Only");
                                    xRxOnly.InnerText = "0";
                                    xScanMember.AppendChild(xRxOnly);

                                    // rx tone enable
                                    XmlElement xRxToneEnabled;
                                    xRxToneEnabled = xDoc.CreateElement("Scan_Rx_Tone_Enabled");
                                    xRxToneEnabled.InnerText = "0";
                                    xScanMember.AppendChild(xRxToneEnabled);

                                    // scan contact index
                                    XmlElement xScanContactIndex;
                                    xScanContactIndex = xDoc.CreateElement("Scan_Contact_Index");
                                    xScanContactIndex.InnerText = "0";
                                    xScanMember.AppendChild(xScanContactIndex);

                                    // scan zone index
                                    XmlElement xScanZoneIndex;
                                    xScanZoneIndex = xDoc.CreateElement("Scan_Zone_Index");
                                    xScanZoneIndex.InnerText = "0";
                                    xScanMember.AppendChild(xScanZoneIndex);

                                    // registration call id
                                    XmlElement xCallId;
                                    xCallId = xDoc.CreateElement("Scan_group_ID");
                                    xCallId.InnerText = "0";
                                    xScanMember.AppendChild(xCallId);

                                    // registration call alias
                                    XmlElement xScanGroupAlias;
                                    xScanGroupAlias
                                        = xDoc.CreateElement("Scan_group_Alias");
                                    xScanGroupAlias.InnerText = "0";
                                    xScanMember.AppendChild(xScanGroupAlias);
                                }
                            }
                        }

                        if (CodeplugVersion >=
                            CODEPLUG_VERSION_ONE_DOT_TWO)
                        {
                            // From CODEPLUG_VERSION_ONE_DOT_TWO the alert indication flag is
                            // appended to the zone's Emergency element, after the scan elements
                            // have already been placed on the zone.
                            XmlElement xEmergAlert;
                            xEmergAlert = xDoc.CreateElement("Emergency_Alert_Indication_Disabled");
                            xEmergAlert.InnerText = tmpZone.EmergencyAlertIndicationDisabled.ToString();
                            xEmergency.AppendChild(xEmergAlert);
                        }
                    }
                    // The zone network ID and the failsoft search, packet data, ETCA and hot mic
                    // PTT settings are written for ONE_DOT_THREE and later. This test is outside
                    // the 1.0a block, so it stands on its own threshold.
                    if (CodeplugVersion >=
                        CODEPLUG_VERSION_ONE_DOT_THREE)
                    {
                        // zone network ID
                        XmlElement xZoneNetworkID;
                        xZoneNetworkID = xDoc.CreateElement("Zone_NetworkID");
                        // The zone network ID is 16-bit. The failsoft search delay, failsoft dwell
                        // time and minimum packet data request interval below are bytes.
                        u16 = tmpZone.ZoneNetworkID;
                        xZoneNetworkID.InnerText = u16.ToString();
                        xZone.AppendChild(xZoneNetworkID);

                        // Failsoft Search Enable
                        XmlElement xZoneFailsoftSearchEnable;
                        xZoneFailsoftSearchEnable = xDoc.CreateElement("Failsoft_Search_Enable");
                        xZoneFailsoftSearchEnable.InnerText = tmpZone.FailsoftSearchEnable.ToString();
                        xZone.AppendChild(xZoneFailsoftSearchEnable);

                        // Failsoft Search Delay Time
                        XmlElement xZoneFsDelayTime;
                        xZoneFsDelayTime = xDoc.CreateElement("Failsoft_Search_Delay_Time");
                        x = tmpZone.FsDelayTime;
                        xZoneFsDelayTime.InnerText = x.ToString();
                        xZone.AppendChild(xZoneFsDelayTime);

                        // Failsoft Dewell Time
                        XmlElement xZoneFsDwellTime;
                        xZoneFsDwellTime = xDoc.CreateElement("Failsoft_Dewell_Time");
                        x = tmpZone.FsDwellTime;
                        xZoneFsDwellTime.InnerText = x.ToString();
                        xZone.AppendChild(xZoneFsDwellTime);

                        // Packet Data call Enable
                        XmlElement xZonePacketDataEnable;
                        xZonePacketDataEnable = xDoc.CreateElement("Packet_Data_Call_Enable");
                        xZonePacketDataEnable.InnerText = tmpZone.PacketDataEnable.ToString();
                        xZone.AppendChild(xZonePacketDataEnable);

                        // Minimal packet data request interval
                        XmlElement xZonePacketDataMinReqInterval;
                        xZonePacketDataMinReqInterval = xDoc.CreateElement("Minimul_Packet_Data_Request_Interval");
                        x = tmpZone.PacketDataMinReqInterval;
                        xZonePacketDataMinReqInterval.InnerText = x.ToString();
                        xZone.AppendChild(xZonePacketDataMinReqInterval);

                        // ETCA is enabled
                        XmlElement xZoneEmergencyTransmissionChanelAccess;
                        xZoneEmergencyTransmissionChanelAccess = xDoc.CreateElement("Enable_ETCA");
                        xZoneEmergencyTransmissionChanelAccess.InnerText = tmpZone.EnableEtca.ToString();
                        xZone.AppendChild(xZoneEmergencyTransmissionChanelAccess);

                        // Disable PTT after sending Hot Mic (Emergency) 
                        XmlElement xZoneDisableHotMicPTT;
                        xZoneDisableHotMicPTT = xDoc.CreateElement("Disable_HotMic_PTT");
                        xZoneDisableHotMicPTT.InnerText = tmpZone.DisableHotMicPtt.ToString();
                        xZone.AppendChild(xZoneDisableHotMicPTT);
                    }
                    else if(CodeplugVersion == CODEPLUG_VERSION_ONE_DOT_TWO)
                    {
                        // Only when CodeplugVersion equals CODEPLUG_VERSION_ONE_DOT_TWO exactly
                        // does a zone get Transmission_Trunking, always with the literal text
                        // false, plus the zone's ETCA flag. A version that meets neither this
                        // equality nor the ONE_DOT_THREE test gets neither element.
                        XmlElement xTransmissionTrunking;
                        xTransmissionTrunking = xDoc.CreateElement("Transmission_Trunking");
                        xTransmissionTrunking.InnerText = "false";
                        xZone.AppendChild(xTransmissionTrunking);

                        XmlElement xZoneEmergencyTransmissionChanelAccess;
                        xZoneEmergencyTransmissionChanelAccess = xDoc.CreateElement("Enable_ETCA");
                        xZoneEmergencyTransmissionChanelAccess.InnerText = tmpZone.EnableEtca.ToString();
                        xZone.AppendChild(xZoneEmergencyTransmissionChanelAccess);
                    }
                }

                // SetupMaxNumSites runs before any network is written, and the padding loop below
                // reads curMaxSites after this call.
                SetupMaxNumSites();
                if (CodeplugVersion >= CODEPLUG_VERSION_ONE_DOT_THREE)
                {
                    // Networks and their failsoft sites are written only for ONE_DOT_THREE and
                    // later, as a root child placed after Zones and before CRC-32.
                    XmlElement xNetworks;
                    xNetworks = xDoc.CreateElement("Networks");
                    xNeptune1dot1.AppendChild(xNetworks);

                    SetupMaxNumSites();

                    // Each network writes its 16-bit network ID, 32-bit multigroup ID and byte
                    // revert zone and revert contact indexes, then a Failsofts container.
                    foreach (CpNetwork tmpNetwork in Networks)
                    {
                        XmlElement xNetwork;
                        xNetwork = xDoc.CreateElement("Network");
                        // Networks are written in the order of the Networks collection, with no
                        // count element.
                        xNetworks.AppendChild(xNetwork);

                        XmlElement xNetworkNetworkId;
                        xNetworkNetworkId = xDoc.CreateElement("NetworkID");
                        u16 = tmpNetwork.NetworkID;
                        xNetworkNetworkId.InnerText = u16.ToString();
                        xNetwork.AppendChild(xNetworkNetworkId);

                        XmlElement xNetworkMultigroupId;
                        xNetworkMultigroupId = xDoc.CreateElement("MultigroupID");
                        u32 = tmpNetwork.MultiGroupId;
                        xNetworkMultigroupId.InnerText = u32.ToString();
                        xNetwork.AppendChild(xNetworkMultigroupId);

                        XmlElement xReverTzone;
                        xReverTzone = xDoc.CreateElement("Revert_Zone_Index");
                        x = tmpNetwork.RevertZoneIndex;
                        xReverTzone.InnerText = x.ToString();
                        xNetwork.AppendChild(xReverTzone);

                        XmlElement xRevertContact;
                        xRevertContact = xDoc.CreateElement("Revert_Contact_Index");
                        x = tmpNetwork.RevertContactIndex;
                        xRevertContact.InnerText = x.ToString();
                        xNetwork.AppendChild(xRevertContact);


                        XmlElement xFailsofts;
                        xFailsofts = xDoc.CreateElement("Failsofts");
                        // The Failsofts container is attached even if FailsoftList is empty and no
                        // padding applies.
                        xNetwork.AppendChild(xFailsofts);

                        // One Failsoft element is written per entry in FailsoftList. Site ID, slot
                        // ID and color code are bytes; the beacon flag, frequencies and failsoft
                        // enable flag are printed with their own ToString.
                        foreach (CpFailsoft tmpFs in tmpNetwork.FailsoftList)
                        {
                            XmlElement xFailsoft;
                            xFailsoft = xDoc.CreateElement("Failsoft");
                            xFailsofts.AppendChild(xFailsoft);

                            XmlElement xSiteID;
                            xSiteID = xDoc.CreateElement("SiteID");
                            x = tmpFs.SiteID;
                            xSiteID.InnerText = x.ToString();
                            xFailsoft.AppendChild(xSiteID);

                            XmlElement xSlotID;
                            xSlotID = xDoc.CreateElement("SlotID");
                            x = tmpFs.SlotID;
                            xSlotID.InnerText = x.ToString();
                            xFailsoft.AppendChild(xSlotID);

                            XmlElement xCntBeacon;
                            xCntBeacon = xDoc.CreateElement("Continuous_Beacon");
                            xCntBeacon.InnerText = tmpFs.IsCntBeacon.ToString();
                            xFailsoft.AppendChild(xCntBeacon);

                            XmlElement xTxFreq;
                            xTxFreq = xDoc.CreateElement("Tx_Freq");
                            // Frequencies are printed with their property type's ToString, with no
                            // units or formatting applied here.
                            xTxFreq.InnerText = tmpFs.TxFreq.ToString();
                            xFailsoft.AppendChild(xTxFreq);

                            XmlElement xRxFreq;
                            xRxFreq = xDoc.CreateElement("Rx_Freq");
                            xRxFreq.InnerText = tmpFs.RxFreq.ToString();
                            xFailsoft.AppendChild(xRxFreq);

                            XmlElement xColorCode;
                            xColorCode = xDoc.CreateElement("Digital_Color_Code");
                            x = tmpFs.ColorCode;
                            xColorCode.InnerText = x.ToString();
                            xFailsoft.AppendChild(xColorCode);

                            XmlElement xFailsofEn;
                            xFailsofEn = xDoc.CreateElement("Failsoft_Enable");
                            xFailsofEn.InnerText = tmpFs.IsFailsoft.ToString();
                            xFailsoft.AppendChild(xFailsofEn);
                        }
                        // When IsSaveAsUpgrade is set, Failsofts is padded with entries built from
                        // a new CpFailsoft until it holds curMaxSites elements. With 3 failsofts
                        // and curMaxSites 8, five padding entries are added. If the list already
                        // holds curMaxSites or more, the loop does not run and nothing is removed.
                        if (IsSaveAsUpgrade)
                        {
                            for (int cpCnt = tmpNetwork.FailsoftList.Count; cpCnt < curMaxSites; cpCnt++)
                            {
                                // The padding instance is never added to FailsoftList; it only
                                // supplies constructor-default field values, so the network object
                                // keeps its original count.
                                CpFailsoft tmpFs = new CpFailsoft();
                                XmlElement xFailsoft;
                                xFailsoft = xDoc.CreateElement("Failsoft");
                                xFailsofts.AppendChild(xFailsoft);

                                XmlElement xSiteID;
                                xSiteID = xDoc.CreateElement("SiteID");
                                // These elements mirror the real failsoft elements above, with the
                                // same names in the same order.
                                x = tmpFs.SiteID;
                                xSiteID.InnerText = x.ToString();
                                xFailsoft.AppendChild(xSiteID);

                                XmlElement xSlotID;
                                xSlotID = xDoc.CreateElement("SlotID");
                                x = tmpFs.SlotID;
                                xSlotID.InnerText = x.ToString();
                                xFailsoft.AppendChild(xSlotID);

                                XmlElement xCntBeacon;
                                xCntBeacon = xDoc.CreateElement("Continuous_Beacon");
                                xCntBeacon.InnerText = tmpFs.IsCntBeacon.ToString();
                                xFailsoft.AppendChild(xCntBeacon);

                                XmlElement xTxFreq;
                                xTxFreq = xDoc.CreateElement("Tx_Freq");
                                xTxFreq.InnerText = tmpFs.TxFreq.ToString();
                                xFailsoft.AppendChild(xTxFreq);

                                XmlElement xRxFreq;
                                xRxFreq = xDoc.CreateElement("Rx_Freq");
                                xRxFreq.InnerText = tmpFs.RxFreq.ToString();
                                xFailsoft.AppendChild(xRxFreq);

                                XmlElement xColorCode;
                                xColorCode = xDoc.CreateElement("Digital_Color_Code");
                                x = tmpFs.ColorCode;
                                xColorCode.InnerText = x.ToString();
                                xFailsoft.AppendChild(xColorCode);

                                XmlElement xFailsofEn;
                                xFailsofEn = xDoc.CreateElement("Failsoft_Enable");
                                xFailsofEn.InnerText = tmpFs.IsFailsoft.ToString();
                                // Each padded Failsoft ends up with the same seven children as a
                                // real entry.
                                xFailsoft.AppendChild(xFailsofEn);
                            }
                        }
                    }
                }

                XmlElement xCrc;
                // CRC-32 is appended last and carries CodeplugCrc in decimal. This method reads
                // the stored property and does not compute a checksum over the XML it builds.
                xCrc = xDoc.CreateElement("CRC-32");
                u32 = CodeplugCrc;
                xCrc.InnerText = u32.ToString();
                xNeptune1dot1.AppendChild(xCrc);
                // OuterXml serializes the whole tree into one string; only when this line is
                // reached does xmlStr stop being empty.
                xmlStr = xDoc.OuterXml;
            }
            catch (Exception ex)
            {
                // Any exception, whether from a null entry, a short NetworkIDs collection or
                // anything else, is passed with its full text to ErrLg.Write and to the console.
                // The method then falls through and returns xmlStr, which is still empty.
                ErrLg.Write("Exception in codeplug ComposeXml :" + ex.ToString());
                Console.WriteLine("Exception in codeplug ComposeXml :" + ex.ToString());
            }

            // The caller receives either the complete XML or an empty string. There is never a
            // partial result, and no exception escapes this method.
            return xmlStr;
        }

    }  // end class
}
