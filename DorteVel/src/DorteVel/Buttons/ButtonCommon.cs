using System;
using System.Collections.Generic;
using System.Text;
using DorteVel.Buttons;
using DorteVel.CodeplugArea;
using DorteVel.Localization;
using System.Windows.Forms;
using DorteVel.Util.Common.Config;

namespace DorteVel.Buttons
{
    public static class ButtonCommon
    {
        public enum CallType
        {
            NONE = CommEnum.CallType.UNASSIGNED
        }

        public static List<string> CreateOtcZoneNameListItem(List<CpZone> prmlist)
        {
            List<string> result = new List<string>() ;
            result.Add(ProjResourceMgrFact.GetString("@None"));
            foreach(CpZone item in prmlist)
            {
                result.Add(item.ZoneAlias);
            } 
            return result ;
        }

        public static List<string> CreateOtcTextMsgListItem(List<string> prmlist)
        {
            List<string> result = new List<string>();
            result.Add(ProjResourceMgrFact.GetString("@None"));
            foreach (string item in prmlist)            
            {
                result.Add(item);
            }                
            return result;            
        }

        public static void MatchButtonSettings(ComboBox cb, ComboBox cbOther, byte previousValue)
        {
            switch ((int)(cb.SelectedValue))
            {
                case 25:
                    cbOther.SelectedValue = 26;
                    break;
                case 26:
                    cbOther.SelectedValue = 25;
                    break;
                case 41:
                    cbOther.SelectedValue = 41;
                    break;
                case 42:
                    cbOther.SelectedValue = 42;
                    break;
                default:
                    if ((previousValue == 41) ||
                        (previousValue == 42) ||
                        (previousValue == 25) ||
                        (previousValue == 26))
                    {
                        cbOther.SelectedValue = 0;
                    }
                    break;
            }
            return;
        }

        public static List<string> CreateCallTypeList(byte p)
        {
            List<string> result = new List<string>();
            result.Add(ProjResourceMgrFact.GetString("@None"));
            result.Add(ProjResourceMgrFact.GetString("@Text_Message"));
            if (p == 1)
            {
                result.Add(ProjResourceMgrFact.GetString("@Private_Call"));
                result.Add(ProjResourceMgrFact.GetString("@Call_Alert"));
             }
            return result;
        }

        public static List<string> CreateContactNameList(byte prmIndex, ComCodeplug prmCp)
        {
            List<string> result = new List<string>();
            result.Add(ProjResourceMgrFact.GetString("@None"));
            if (prmIndex != 255)
            {
                CpZone target_zone = prmCp.Zones[prmIndex];
                foreach (CpContact item in prmCp.Zones[prmIndex].Contacts)
                {
                    if (item.CallType != 4) 
                    {
                        result.Add(item.ContactName);
                    }
                }
            }
            return result;
        }

        // 63 Neptune 
        public static List<Button> SetupButtonListItem63()
        {
            List<Button> result = new List<Button>();

            result.Add(new All_Alert_Tones_On_Off());           // 10 All Alert Tones On_Off
            result.Add(new Battery_Indicator());                // 17 Battery Indicator
            result.Add(new Beacon_On_Off());                    // 78  Beacon On_Off
            result.Add(new Beacon_Reset());                     // 79              Beacon Reset
            result.Add(new Busy_Queue_Cancellation());          // 13Busy Queue Cancellation
            result.Add(new High_Low_Power());                   // 15High/Low Power
            result.Add(new Man_Down_Alarms_On_Off());           // 100Man Down Alarms On/Off
            result.Add(new Man_Down_Alarms_Reset());            // 101Man Down Alarms Reset
            result.Add(new One_Touch_Call_1());     // 20One Touch Call # 1
            result.Add(new One_Touch_Call_2());     // 21One Touch Call # 2
            result.Add(new One_Touch_Call_3());     // 22One Touch Call # 3
            result.Add(new One_Touch_Call_4());     // 23One Touch Call # 4
            result.Add(new One_Touch_Call_5());     // 24One Touch Call # 5
            result.Add(new One_Touch_Call_6());     // 25One Touch Call # 6

            result.Add(new Privacy_On_Off());                   // 35Privacy On/Off
            result.Add(new Roam_Request());                     // 95Roam Request
            result.Add(new Scan_On_Off());                      // 6Scan On/Off
            result.Add(new Site_Lock_On_Off());                 // 99Site Lock On/Off
            result.Add(new Unassigned());                       // 73Unassigned
            result.Add(new Zone_Toggle());                      // 48Zone Toggle

            result.Sort();

            return result;

        }

        /// <summary>
        /// Neptune Orange 
        /// </summary>
        /// <returns></returns>
        public static List<Button> SetupOrangeButtonListItem63()
        {
            List<Button> result = new List<Button>();
            result.Clear();

            result.Add(new All_Alert_Tones_On_Off());           // 10 All Alert Tones On_Off
            result.Add(new Battery_Indicator());                // 17 Battery Indicator
            result.Add(new Beacon_On_Off());                    // 78  Beacon On_Off
            result.Add(new Beacon_Reset());                     // 79              Beacon Reset
            result.Add(new Beacon_Tone_Reset());                // 117 Beacon Tone Reset

            result.Add(new Busy_Queue_Cancellation());          // 13Busy Queue Cancellation
            result.Add(new Emergency_Off());                    // 2 Emergency Off
            result.Add(new Emergency_On());                     // 3 Emergency ON

            result.Add(new High_Low_Power());                   // 15High/Low Power
            result.Add(new Man_Down_Alarms_On_Off());           // 100Man Down Alarms On/Off
            result.Add(new Man_Down_Alarms_Reset());            // 101Man Down Alarms Reset
            result.Add(new One_Touch_Call_1());     // 20One Touch Call # 1
            result.Add(new One_Touch_Call_2());     // 21One Touch Call # 2
            result.Add(new One_Touch_Call_3());     // 22One Touch Call # 3
            result.Add(new One_Touch_Call_4());     // 23One Touch Call # 4
            result.Add(new One_Touch_Call_5());     // 24One Touch Call # 5
            result.Add(new One_Touch_Call_6());     // 25One Touch Call # 6

            result.Add(new Privacy_On_Off());                   // 35Privacy On/Off
            result.Add(new Roam_Request());                     // 95Roam Request
            result.Add(new Scan_On_Off());                      // 6Scan On/Off
            result.Add(new Site_Lock_On_Off());                 // 99Site Lock On/Off
            result.Add(new Unassigned());                       // 73Unassigned
            result.Add(new Zone_Toggle());                      // 48Zone Toggle

            result.Sort();
            return result;
        }

        public static List<Button> SetupOrangeButtonListItem65()
        {
            List<Button> result = new List<Button>();

            result.Add(new All_Alert_Tones_On_Off());           // 10 All Alert Tones On_Off
            result.Add(new Backlight_Auto_On_Off());            // 12Backlight Auto On/Off
            result.Add(new Beacon_On_Off());                    // 78Beacon On_Off
            result.Add(new Beacon_Reset());                     // 79Beacon Reset
            result.Add(new Busy_Queue_Cancellation());          // 13Busy Queue Cancellation

            result.Add(new Contacts());                         // 61   Contacts
            result.Add(new Emergency_Off());                    // 2Emergency Off
            result.Add(new Emergency_On());                     // 3Emergency On

            result.Add(new High_Low_Power());                   // 15High/Low Power
            result.Add(new Keypad_Lock());                      // 26Keypad Lock
            result.Add(new Man_Down_Alarms_On_Off());           // 100Man Down Alarms On/Off
            result.Add(new Man_Down_Alarms_Reset());            // 101Man Down Alarms Reset
            result.Add(new Manual_Dial_For_Private());          // 56Manual Dial For Private
            result.Add(new One_Touch_Call_1());                 // 20One Touch Call # 1
            result.Add(new One_Touch_Call_2());                 // 21One Touch Call # 2
            result.Add(new One_Touch_Call_3());                 // 22One Touch Call # 3
            result.Add(new One_Touch_Call_4());                 // 23One Touch Call # 4
            result.Add(new One_Touch_Call_5());                 // 24One Touch Call # 5
            result.Add(new One_Touch_Call_6());                 // 25One Touch Call # 6

            result.Add(new Privacy_On_Off());                   // 35Privacy On/Off
            result.Add(new Radio_Check());                      // 57Radio Check
            result.Add(new Radio_Disable());                    // 59Radio Disable
            result.Add(new Radio_Enable());                     // 58Radio Enable
            result.Add(new Remote_Monitor());                   //  55Remote Monitor
            result.Add(new Roam_Request());                     // 95Roam Request
            result.Add(new Scan_On_Off());                      // 6Scan On/Off
            result.Add(new Site_Lock_On_Off());                 // 99Site Lock On/Off
            result.Add(new Text_Message());                     // 62Text Message
            result.Add(new Unassigned());                       // 73Unassigned
            result.Add(new Zone_Selection());                   // 24Zone Selection

            result.Sort();

            return result;
        }

        /// <summary>
        /// 65 Neptune case 
        /// </summary>
        public static List<Button> SetupButtonListItem65()
        {
             List<Button> result = new List<Button>();

             result.Add(new All_Alert_Tones_On_Off());            // 10 All Alert Tones On_Off
             result.Add(new Backlight_Auto_On_Off());             // 12Backlight Auto On/Off
             result.Add(new Beacon_On_Off());                     // 78Beacon On_Off
             result.Add(new Beacon_Reset());                      // 79Beacon Reset
             result.Add(new Busy_Queue_Cancellation());           // 13Busy Queue Cancellation

             result.Add(new Contacts());                          // 61   Contacts

             result.Add(new High_Low_Power());                   // 15High/Low Power
             result.Add(new Keypad_Lock());                      // 26Keypad Lock
             result.Add(new Man_Down_Alarms_On_Off());           // 100Man Down Alarms On/Off
             result.Add(new Man_Down_Alarms_Reset());            // 101Man Down Alarms Reset
             result.Add(new Manual_Dial_For_Private());          // 56Manual Dial For Private                        
             result.Add(new One_Touch_Call_1());                 // 20One Touch Call # 1
             result.Add(new One_Touch_Call_2());                 // 21One Touch Call # 2
             result.Add(new One_Touch_Call_3());                 // 22One Touch Call # 3
             result.Add(new One_Touch_Call_4());                 // 23One Touch Call # 4
             result.Add(new One_Touch_Call_5());                 // 24One Touch Call # 5
             result.Add(new One_Touch_Call_6());                 // 25One Touch Call # 6

             result.Add(new Privacy_On_Off());                    // 35Privacy On/Off
             result.Add(new Radio_Check());                       // 57Radio Check
             result.Add(new Radio_Disable());                     // 59Radio Disable
             result.Add(new Radio_Enable());                      // 58Radio Enable
             result.Add(new Remote_Monitor());                    //  55Remote Monitor
             result.Add(new Roam_Request());                      // 95Roam Request
             result.Add(new Scan_On_Off());                       // 6Scan On/Off
             result.Add(new Site_Lock_On_Off());                  // 99Site Lock On/Off
             result.Add(new Text_Message());                      // 62Text Message
             result.Add(new Unassigned());                        // 73Unassigned
             result.Add(new Zone_Selection());                    // 24Zone Selection

             result.Sort();

             return result;
        }

        /// <summary>
        /// 75 Neptune case 
        /// </summary>
        public static List<Button> SetupButtonListItem75()
        {
            List<Button> result = new List<Button>();

            result.Add(new All_Alert_Tones_On_Off());            // 10 All Alert Tones On_Off
            result.Add(new Backlight_Auto_On_Off());             // 12Backlight Auto On/Off
            result.Add(new Bluetooth_Headset_Audio_Switch());    // 116     Bluetooth Headset Audio Switch
            result.Add(new Beacon_On_Off());                     // 78Beacon On_Off
            result.Add(new Beacon_Reset());                      // 79Beacon Reset
            result.Add(new Busy_Queue_Cancellation());           // 13Busy Queue Cancellation
            result.Add(new Channel_Announcement());              // 63   Channel Announcement
            result.Add(new Contacts());                          // 61   Contacts

            result.Add(new High_Low_Power());                   // 15High/Low Power
            result.Add(new Keypad_Lock());                      // 26Keypad Lock
            result.Add(new Man_Down_Alarms_On_Off());           // 100Man Down Alarms On/Off
            result.Add(new Man_Down_Alarms_Reset());            // 101Man Down Alarms Reset
            result.Add(new Manual_Dial_For_Private());          // 56Manual Dial For Private                        
            result.Add(new One_Touch_Call_1());                 // 20One Touch Call # 1
            result.Add(new One_Touch_Call_2());                 // 21One Touch Call # 2
            result.Add(new One_Touch_Call_3());                 // 22One Touch Call # 3
            result.Add(new One_Touch_Call_4());                 // 23One Touch Call # 4
            result.Add(new One_Touch_Call_5());                 // 24One Touch Call # 5
            result.Add(new One_Touch_Call_6());                 // 25One Touch Call # 6

            result.Add(new Privacy_On_Off());                    // 35Privacy On/Off
            result.Add(new Radio_Check());                       // 57Radio Check
            result.Add(new Radio_Disable());                     // 59Radio Disable
            result.Add(new Radio_Enable());                      // 58Radio Enable
            result.Add(new Remote_Monitor());                    //  55Remote Monitor
            result.Add(new Roam_Request());                      // 95Roam Request
            result.Add(new Scan_On_Off());                       // 6Scan On/Off
            result.Add(new Site_Lock_On_Off());                  // 99Site Lock On/Off
            result.Add(new Text_Message());                      // 62Text Message
            result.Add(new Unassigned());                        // 73Unassigned
            result.Add(new Zone_Selection());                    // 24Zone Selection

            result.Sort();

            return result;
        }

        /// <summary>
        /// 75 Neptune Orange
        /// </summary>
        public static List<Button> SetupOrangeButtonListItem75()
        {
            List<Button> result = new List<Button>();

            result.Add(new All_Alert_Tones_On_Off());            // 10 All Alert Tones On_Off
            result.Add(new Backlight_Auto_On_Off());             // 12Backlight Auto On/Off
            result.Add(new Bluetooth_Headset_Audio_Switch());    // 116     Bluetooth Headset Audio Switch
            result.Add(new Beacon_On_Off());                     // 78Beacon On_Off
            result.Add(new Beacon_Reset());                      // 79Beacon Reset
            result.Add(new Busy_Queue_Cancellation());           // 13Busy Queue Cancellation
            result.Add(new Channel_Announcement());              // 63   Channel Announcement
            result.Add(new Contacts());                          // 61   Contacts

            result.Add(new Emergency_Off());                    // 2Emergency Off
            result.Add(new Emergency_On());                     // 3Emergency On

            result.Add(new High_Low_Power());                   // 15High/Low Power
            result.Add(new Keypad_Lock());                      // 26Keypad Lock
            result.Add(new Man_Down_Alarms_On_Off());           // 100Man Down Alarms On/Off
            result.Add(new Man_Down_Alarms_Reset());            // 101Man Down Alarms Reset
            result.Add(new Manual_Dial_For_Private());          // 56Manual Dial For Private                        
            result.Add(new One_Touch_Call_1());                 // 20One Touch Call # 1
            result.Add(new One_Touch_Call_2());                 // 21One Touch Call # 2
            result.Add(new One_Touch_Call_3());                 // 22One Touch Call # 3
            result.Add(new One_Touch_Call_4());                 // 23One Touch Call # 4
            result.Add(new One_Touch_Call_5());                 // 24One Touch Call # 5
            result.Add(new One_Touch_Call_6());                 // 25One Touch Call # 6

            result.Add(new Privacy_On_Off());                    // 35Privacy On/Off
            result.Add(new Radio_Check());                       // 57Radio Check
            result.Add(new Radio_Disable());                     // 59Radio Disable
            result.Add(new Radio_Enable());                      // 58Radio Enable
            result.Add(new Remote_Monitor());                    //  55Remote Monitor
            result.Add(new Roam_Request());                      // 95Roam Request
            result.Add(new Scan_On_Off());                       // 6Scan On/Off
            result.Add(new Site_Lock_On_Off());                  // 99Site Lock On/Off
            result.Add(new Text_Message());                      // 62Text Message
            result.Add(new Unassigned());                        // 73Unassigned
            result.Add(new Zone_Selection());                    // 24Zone Selection

            result.Sort();

            return result;
        }

        /// <summary>
        /// 75 Numeric Neptune
        /// </summary>
        public static List<Button> SetupNumButtonItemList(bool prmIsParadise)
        {
           List<Button> result = new List<Button>();
           result.Add(new All_Alert_Tones_On_Off());           // 10 All Alert Tones On_Off
           result.Add(new Busy_Queue_Cancellation());          // 13Busy Queue Cancellation
           if (prmIsParadise)
           {
               result.Add(new Channel_Down());                         // 50 Channel Down
               result.Add(new Channel_Up());                           // 49 Channel Up
           }

           result.Add(new Emergency_Off());                    // 2Emergency Off
           result.Add(new Emergency_On());                     // 3Emergency On

           result.Add(new High_Low_Power());                   // 15High/Low Power
           result.Add(new Horn_Lights_On_Off());               // 14Horn & Lights (On_Off)

           result.Add(new One_Touch_Call_1());     // 20One Touch Call # 1
           result.Add(new One_Touch_Call_2());     // 21One Touch Call # 2
           result.Add(new One_Touch_Call_3());     // 22One Touch Call # 3
           result.Add(new One_Touch_Call_4());     // 23One Touch Call # 4
           result.Add(new One_Touch_Call_5());     // 24One Touch Call # 5
           result.Add(new One_Touch_Call_6());     // 25One Touch Call # 6

           result.Add(new Privacy_On_Off());                   // 35Privacy On/Off
           result.Add(new Roam_Request());                     // 95Roam Request
           result.Add(new Scan_On_Off());                      // 6Scan On/Off
           result.Add(new Site_Lock_On_Off());                 // 99Site Lock On/Off
           result.Add(new Unassigned());                       // 73Unassigned
           result.Add(new Zone_Toggle());                      // 48Zone Toggle

           result.Sort();

           return result;
        }

        /// <summary>
        /// Orange 45 case. 
        /// </summary>
        public static List<Button> SetupButtonItemList45()
        {
            List<Button> result = new List<Button>();

            result.Add(new All_Alert_Tones_On_Off());           // 10 All Alert Tones On_Off
            result.Add(new Backlight_Auto_On_Off());            // 12Backlight Auto On/Off
            result.Add(new Busy_Queue_Cancellation());          // 13Busy Queue Cancellation

            result.Add(new Contacts());             // 61   Contacts
            
            result.Add(new Emergency_Off());                    // 2Emergency Off
            result.Add(new Emergency_On());                     // 3Emergency On

            result.Add(new High_Low_Power());                   // 15High/Low Power
            result.Add(new Horn_Lights_On_Off());               // 14Horn & Lights (On_Off)

            result.Add(new Manual_Dial_For_Private());          // 56Manual Dial For Private 
            result.Add(new One_Touch_Call_1());     // 20One Touch Call # 1
            result.Add(new One_Touch_Call_2());     // 21One Touch Call # 2
            result.Add(new One_Touch_Call_3());     // 22One Touch Call # 3
            result.Add(new One_Touch_Call_4());     // 23One Touch Call # 4
            result.Add(new One_Touch_Call_5());     // 24One Touch Call # 5
            result.Add(new One_Touch_Call_6());     // 25One Touch Call # 6

            result.Add(new Privacy_On_Off());                   // 35Privacy On/Off
            result.Add(new Radio_Check());                      // 57Radio Check
            result.Add(new Radio_Disable());                    // 59Radio Disable
            result.Add(new Radio_Enable());                     // 58Radio Enable
            result.Add(new Remote_Monitor());                   //  55Remote Monitor
            result.Add(new Roam_Request());                     // 95Roam Request
            result.Add(new Scan_On_Off());                      // 6Scan On/Off
            result.Add(new Site_Lock_On_Off());                 // 99Site Lock On/Off
            result.Add(new Text_Message());                     // 62Text Message
            result.Add(new Unassigned());                       // 73Unassigned
            result.Add(new Zone_Selection());                   // 24Zone Selection

            result.Sort();

            return result;
        }

        // for 55 case
        public static List<Button> SetupButtonItemList55()
        {
            List<Button> result = new List<Button>();

            result.Add(new All_Alert_Tones_On_Off());           // 10 All Alert Tones On_Off
            result.Add(new Backlight_Auto_On_Off());            // 12Backlight Auto On/Off
            result.Add(new Backlight_Intensity());              // 80 Backlight Intensity
            result.Add(new Battery_Indicator());                // 17 Battery Indicator
            result.Add(new Bluetooth_Headset_Audio_Switch());   // 116     Bluetooth Headset Audio Switch
            result.Add(new Beacon_On_Off());                    // 78Beacon On_Off
            result.Add(new Beacon_Reset());                     // 79Beacon Reset
            result.Add(new Busy_Queue_Cancellation());          // 13Busy Queue Cancellation
            result.Add(new Channel_Announcement());             // 63   Channel Announcement
            result.Add(new Contacts());                         // 61   Contacts
            result.Add(new Emergency_Off());                    // 2Emergency Off
            result.Add(new Emergency_On());                     // 3Emergency On

            result.Add(new High_Low_Power());                   // 15High/Low Power
            result.Add(new Horn_Lights_On_Off());               // 14Horn & Lights (On_Off)

            result.Add(new Man_Down_Alarms_On_Off());           // 100Man Down Alarms On/Off
            result.Add(new Man_Down_Alarms_Reset());            // 101Man Down Alarms Reset
            result.Add(new Manual_Dial_For_Private());          // 56Manual Dial For Private 
            result.Add(new One_Touch_Call_1());     // 20One Touch Call # 1
            result.Add(new One_Touch_Call_2());     // 21One Touch Call # 2
            result.Add(new One_Touch_Call_3());     // 22One Touch Call # 3
            result.Add(new One_Touch_Call_4());     // 23One Touch Call # 4
            result.Add(new One_Touch_Call_5());     // 24One Touch Call # 5
            result.Add(new One_Touch_Call_6());     // 25One Touch Call # 6

            result.Add(new Privacy_On_Off());                   // 35Privacy On/Off
            result.Add(new Radio_Check());                      // 57Radio Check
            result.Add(new Radio_Disable());                    // 59Radio Disable
            result.Add(new Radio_Enable());                     // 58Radio Enable
            result.Add(new Remote_Monitor());                   //  55Remote Monitor
            result.Add(new Roam_Request());                     // 95Roam Request
            result.Add(new Scan_On_Off());                      // 6Scan On/Off
            result.Add(new Site_Lock_On_Off());                 // 99Site Lock On/Off
            result.Add(new Text_Message());                     // 62Text Message
            result.Add(new Unassigned());                       // 73Unassigned
            result.Add(new Zone_Selection());                   // 24Zone Selection

            result.Sort();

            return result;
        }
    } // End of class ButtonCommon

} // end of namespace DorteVel.Buttons
