using System;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DorteVel.CodeplugArea
{
    /// <summary>
    /// Represents a zone for the option board. Contains contact and
    /// knob assignment information.
    /// </summary>
    [Serializable]
    public class CpZone : IComparable<CpZone>, ICloneable
    {
        /// <summary>
        /// Maximum number of knob assignment positions for the option board.
        /// </summary>
        private const int MAX_KNOB_POSITIONS = 16;
        /// <summary>
        /// Maximum number of contacts for the option board.
        /// </summary>
        private const int MAX_CONTACTS = 50    ;
        /// <summary>
        /// Internal zone index member.
        /// </summary>
        private byte zoneIndex;
        /// <summary>
        /// Internal preferred site ID member.
        /// </summary>
        private byte preferredSiteId;
        /// <summary>
        /// Internal prefer last registered member.
        /// </summary>
        private bool preferLastRegistered;
        /// <summary>
        /// Internal disable roam member.
        /// </summary>
        private bool disableRoam;
        /// <summary>
        /// Internal delay control plane roam member.
        /// </summary>
        private UInt16 csbkRoamDelayTime;
        /// <summary>
        /// Internal delay RSSI roam member.
        /// </summary>
        private UInt16 rssiRoamDelayTime;
        /// <summary>
        /// Internal reacquire time member.
        /// </summary>
        private UInt16 reacquireTime;
        /// <summary>
        /// Internal RSSI minimum member.
        /// </summary>
        private int rssiMinimum;
        /// <summary>
        /// Internal RSSI preferred member.
        /// </summary>
        private int rssiPreferred;
        /// <summary>
        /// Internal zone alias member.
        /// </summary>
        private string zoneAlias;
        /// <summary>
        /// Internal dwell time roam member.
        /// </summary>
        private UInt16 roamDwellTime;
        /// <summary>
        /// Internal PTT timeout time member.
        /// </summary>
        private UInt16 pttTimeoutTime;
        /// <summary>
        /// Internal list of contact member.
        /// </summary>
        private List<CpContact> contacts = new List<CpContact>();
        /// <summary>
        /// Internal list of knob assignments member.
        /// </summary>
        private CpChannelSelection[] knobAssignments = new
            CpChannelSelection[MAX_KNOB_POSITIONS];
        /// <summary>
        /// Internal BSI wait time member.
        /// </summary>
        private byte bsiWaitTime;
        /// <summary>
        /// Internal unconfirmed file transfer time member.
        /// </summary>
        private byte unconfirmedFileXferDwellTime;
        /// <summary>
        /// Internal file transfer interval time member.
        /// </summary>
        private byte fileTransferAttemptIntervalTime;
        /// <summary>
        /// Internal remote monitor member.
        /// </summary>
        private byte remoteMonitorDurationTime;
        /// <summary>
        /// Internal enable OTA file transfer member.
        /// </summary>
        private bool enableOtaFileTransfer;
        /// <summary>
        /// Internal OTA update on completion member.
        /// </summary>
        private bool otaUpdateOnCompletion;
        /// <summary>
        /// Internal high power member.
        /// </summary>
        private bool highPower;
        /// <summary>
        /// Internal enable ET channel announcement member.
        /// </summary>
        private bool enableEtca;
        /// <summary>
        /// Internal emergency type member.
        /// </summary>
        private byte erType;
        /// <summary>
        /// Internal emergency mode member.
        /// </summary>
        private byte erMode;
        /// <summary>
        /// Internal revert group member.
        /// </summary>
        private byte erRevertGroup;
        /// <summary>
        /// Internal attempts member.
        /// </summary>
        private byte erAttempts;
        /// <summary>
        /// Internal hot mic duration member.
        /// </summary>
        private byte erHotMicDuration;
        /// <summary>
        /// Internal emergency alert tone member.
        /// </summary>
        private bool erAlertTone;
        /// <summary>
        /// Internal emergency call indication member.
        /// </summary>
        private bool erCallIndication;
        /// <summary>
        /// Internal sorted list of contacts member.
        /// </summary>
        private List<CpContact> sortedContacts = new List<CpContact>();
        /// <summary>
        /// Internal scan list member.
        /// </summary>
        private List<CpChannelSelection> scanList = new List<CpChannelSelection>();
        /// <summary>
        /// Internal movement alert tone disable member.
        /// </summary>
        private bool movementAlertToneDisabled;
        /// <summary>
        /// Internal anti-movement alert tone disable member.
        /// </summary>
        private bool antiMovementAlertToneDisabled;
        /// <summary>
        /// Internal man-down alert tone disable member.
        /// </summary>
        private bool manDownAlertToneDisabled;
        /// <summary>
        /// Internal audible beacon disable member.
        /// </summary>
        private bool audibleBeaconDisabled;
        /// <summary>
        /// Internal maximum audible beacon disable member.
        /// </summary>
        private bool maximumAudibleBeaconDisabled;
        /// <summary>
        /// Internal visual beacon disable member.
        /// </summary>
        private bool visualBeaconDisabled;
        /// <summary>
        /// Internal TRSM trunking member.
        /// </summary>
        private bool trsmTrunking;
        /// <summary>
        /// Internal emergency alert indication disable member.
        /// </summary>
        private bool erAlertIndicationDisabled;
        /// <summary>
        /// Internal movement type member.
        /// </summary>
        private byte movementType;
        /// <summary>
        /// Internal activation angle member.
        /// </summary>
        private byte activationAngle;
        /// <summary>
        /// Internal man down alarm tone delay member.
        /// </summary>
        private UInt16 manDownAlarmToneDelayTime;
        /// <summary>
        /// Internal anti-movement alarm tone delay member.
        /// </summary>
        private UInt16 antiMovementAlarmToneDelayTime;
        /// <summary>
        /// Internal movement alarm tone delay member.
        /// </summary>
        private UInt16 movementAlarmToneDelayTime;
        /// <summary>
        /// Internal man down activation time member.
        /// </summary>
        private UInt16 manDownAlarmActivationTime;
        /// <summary>
        /// Internal anti-movement activation time member.
        /// </summary>
        private UInt16 antiMovementAlarmActivationTime;
        /// <summary>
        /// Internal movement alarm activation time member.
        /// </summary>
        private UInt16 movementAlarmActivationTime;
        /// <summary>
        /// Internal char array of nulls.
        /// </summary>
        private char[] nulls = new char[] { '\0' };

        /// <summary>
        /// Zone member constructor.
        /// </summary>
        public CpZone()
        {
            // The constructor sets every default through the public setters, so a zone made here
            // is ready to save without further setup; callers that change one default should check
            // nothing else relies on the old value.
            this.ZoneAlias = @"Zone1";
            this.PreferredSiteId = 1;
            this.PreferLastRegistered = true;
            this.DisableRoam = false;
            this.EnableOtaFileTransfer = false;
            this.OtaUpdateOnCompletion = false;
            this.HighPower = true;
            this.EnableEtca = false;
            this.TrsmTrunking = false;
            // These timer values are stored as unsigned 16-bit numbers, so anything above 65535
            // will not fit; the defaults here are 1200, 240, 30 and 60.
            this.CsbkRoamDelayTime = 1200;
            this.RoamDwellTime = 240;
            this.ReacquireTime = 30;
            this.PttTimeoutTime = 60;
            // Byte-sized settings hold 0 to 255 only, so a caller converting from a wider number
            // must clamp or the cast will wrap.
            this.BsiWaitTime = 20;
            this.RemoteMonitorDurationTime = 10;
            this.UnconfirmedFileXferDwellTime = 30;
            this.FileTransferAttemptIntervalTime = 20;
            this.RssiRoamDelayTime = 10;
            // The preferred RSSI is kept above the minimum, -100 against -110; the setters do not
            // enforce this order, so callers should keep it.
            this.RssiPreferred = -100;
            this.RssiMinimum = -110;
            // Every one of the 16 knob positions gets its own object here, because KnobAssignment
            // writes into the existing slot and would fail on a null entry.
            for (int i = 0; i < MAX_KNOB_POSITIONS; ++i)
            {
                CpChannelSelection ka = new CpChannelSelection();
                this.KnobAssignments[i] = ka;
            }
            this.EmergencyType = 0;
            this.EmergencyMode = 0;
            this.EmergencyRevertGroup = 0;
            this.EmergencyAttempts = 20;
            this.EmergencyHotMicDuration = 10;
            this.EmergencyAlertTone = false;
            this.EmergencyCallIndication = false;
            // The alarm and beacon settings below are written to the fields directly rather than
            // through the setters; both paths store the same value.
            this.movementAlertToneDisabled = true;
            this.antiMovementAlertToneDisabled = true;
            this.manDownAlertToneDisabled = true;
            this.audibleBeaconDisabled = true;
            this.maximumAudibleBeaconDisabled = true;
            this.visualBeaconDisabled = true;
            this.EmergencyAlertIndicationDisabled = true;
            this.movementType = 0;
            this.activationAngle = 60;
            this.manDownAlarmToneDelayTime = 15;
            this.antiMovementAlarmToneDelayTime = 15;
            // The movement tone delay defaults to 1000 while the other delays default to 15, so
            // these values are not interchangeable.
            this.movementAlarmToneDelayTime = 1000;
            this.manDownAlarmActivationTime = 15;
            this.antiMovementAlarmActivationTime = 15;
            this.movementAlarmActivationTime = 15;
            this.FsDelayTime = 30;
            this.FsDwellTime = 5;
            this.PacketDataMinReqInterval = 10;
        }

        public byte ZoneIndex
        {
            get { return this.zoneIndex; }
            set { this.zoneIndex = value; }
        }
        public byte PreferredSiteId
        {
            get { return this.preferredSiteId; }
            set { this.preferredSiteId = value; }
        }
        public bool PreferLastRegistered
        {
            get { return this.preferLastRegistered; }
            set { this.preferLastRegistered = value; }
        }
        public bool DisableRoam
        {
            get { return this.disableRoam; }
            set { this.disableRoam = value; }
        }
        public byte ContactCount
        {
            // The count is cast to byte, so more than 255 contacts would wrap; the list itself
            // does not stop growth past MAX_CONTACTS.
            get { return (byte)this.contacts.Count; }
        }
        
        /// <summary>
        /// Used by the CpsNeptune code to get a contact from
        /// the sorted list of contact. This member should not
        /// be used by developers.
        /// </summary>
        public CpContact GetSortedContact(string name)
        {
            // A lookup that finds no match returns a fresh empty CpContact instead of null, so
            // callers never get null but must tell a real match from a blank one.
            CpContact c = new CpContact();
            // This searches the sorted copy, which is only as current as the last SortContacts
            // call.
            foreach (CpContact cp in this.SortedContacts)
            {
                // Trailing null characters are trimmed on both sides, so a name padded with '\0'
                // matches the same name unpadded. A null name throws here.
                if (cp.ContactName.TrimEnd(nulls) == name.TrimEnd(nulls))
                {
                    c = cp;
                    break;
                }
            }
            return c;
        }
        /// <summary>
        /// Used by the CpsNeptune code to get a contact based on
        /// contact name. This member should not be used by
        /// developers.
        /// </summary>
        public CpContact GetContact(string name)
        {
            CpContact c = new CpContact();
            foreach (CpContact cp in this.Contacts)
            {
                if (cp.ContactName.TrimEnd(nulls) == name.TrimEnd(nulls))
                {
                    c = cp;
                    break;
                }
            }
            return c;
        }
        /// <summary>
        /// Used by the CpsNeptune to get a contact based upon
        /// call ID. This member should not be used by developers.
        /// </summary>
        public CpContact GetContact(uint callId)
        {
            // Only the first contact with this call ID is returned; duplicates after it are never
            // reached.
            CpContact c = new CpContact();
            foreach (CpContact cp in this.Contacts)
            {
                if (cp.CallId == callId)
                {
                    c = cp;
                    break;
                }
            }
            return c;
        }

        /// <summary>
        /// Makes the list of contacts available through reflection
        /// in the CpsNeptune code. This member should not be used by
        /// developers.
        /// </summary>
        public List<CpContact> Contacts
        {
            // The live list is returned, so changes made through it go straight into the zone and
            // are not reflected in SortedContacts until it is rebuilt.
            get { return this.contacts; }
        }
        /// <summary>
        /// Makes the list of sorted contacts available through
        /// reflection in the CpsNeptune code. This member should
        /// not be used by developers as it should be called from
        /// the CpsNeptune code.
        /// </summary>
        public List<CpContact> SortedContacts
        {
            get { return this.sortedContacts; }
        }
        /// <summary>
        /// Makes the knob assignments available through reflection in
        /// the CpsNeptune code. This member should not be used by
        /// developers.
        /// </summary>
        public CpChannelSelection[] KnobAssignments
        {
            // The array always has 16 slots; index 0 holds knob position 1.
            get { return this.knobAssignments; }
        }
        /// <summary>
        /// Makes the scan list available for use through reflection in
        /// the CpsNeptune code. This member should not be called by
        /// developers.
        /// </summary>
        public List<CpChannelSelection> ScanList
        {
            get { return this.scanList; }
        }

        public UInt16 CsbkRoamDelayTime
        {
            get { return this.csbkRoamDelayTime; }
            set { this.csbkRoamDelayTime = value; }
        }
        public UInt16 RssiRoamDelayTime
        {
            get { return this.rssiRoamDelayTime; }
            set { this.rssiRoamDelayTime = value; }
        }
        public UInt16 ReacquireTime
        {
            get { return this.reacquireTime; }
            set { this.reacquireTime = value; }
        }
        public int RssiMinimum
        {
            get { return this.rssiMinimum; }
            set { this.rssiMinimum = value; }
        }
        public int RssiPreferred
        {
            get { return this.rssiPreferred; }
            set { this.rssiPreferred = value; }
        }
        public string ZoneAlias
        {
            get { return this.zoneAlias; }
            set { this.zoneAlias = value; }
        }
        public UInt16 RoamDwellTime
        {
            get { return this.roamDwellTime; }
            set { this.roamDwellTime = value; }
        }
        public UInt16 PttTimeoutTime
        {
            get { return this.pttTimeoutTime; }
            set { this.pttTimeoutTime = value; }
        }
        public byte BsiWaitTime
        {
            get { return this.bsiWaitTime; }
            set { this.bsiWaitTime = value; }
        }
        public byte UnconfirmedFileXferDwellTime
        {
            get { return this.unconfirmedFileXferDwellTime; }
            set { this.unconfirmedFileXferDwellTime = value; }
        }
        public byte FileTransferAttemptIntervalTime
        {
            get { return this.fileTransferAttemptIntervalTime; }
            set { this.fileTransferAttemptIntervalTime = value; }
        }
        public byte RemoteMonitorDurationTime
        {
            get { return this.remoteMonitorDurationTime; }
            set { this.remoteMonitorDurationTime = value; }
        }
        public bool EnableOtaFileTransfer
        {
            get { return this.enableOtaFileTransfer; }
            set { this.enableOtaFileTransfer = value; }
        }
        public bool OtaUpdateOnCompletion
        {
            get { return this.otaUpdateOnCompletion; }
            set { this.otaUpdateOnCompletion = value; }
        }
        public bool HighPower
        {
            get { return this.highPower; }
            set { this.highPower = value; }
        }
        public bool TrsmTrunking
        {
            get { return this.trsmTrunking; }
            set { this.trsmTrunking = value; }
        }
        public bool EnableEtca
        {
            get { return this.enableEtca; }
            set { this.enableEtca = value; }
        }
        public byte EmergencyType
        {
            get { return this.erType; }
            set { this.erType = value; }
        }
        public byte EmergencyMode
        {
            get { return this.erMode; }
            set { this.erMode = value; }
        }
        public byte EmergencyRevertGroup
        {
            get { return this.erRevertGroup; }
            set { this.erRevertGroup = value; }
        }
        public byte EmergencyAttempts
        {
            get { return this.erAttempts; }
            set { this.erAttempts = value; }
        }
        public byte EmergencyHotMicDuration
        {
            get { return this.erHotMicDuration; }
            set { this.erHotMicDuration = value; }
        }
        public bool EmergencyAlertTone
        {
            get { return this.erAlertTone; }
            set { this.erAlertTone = value; }
        }
        public bool EmergencyCallIndication
        {
            get { return this.erCallIndication; }
            set { this.erCallIndication = value; }
        }
        public bool MovementAlertToneDisabled
        {
            get { return this.movementAlertToneDisabled; }
            set { this.movementAlertToneDisabled = value; }
        }
        public bool AntiMovementAlertToneDisabled
        {
            get { return this.antiMovementAlertToneDisabled; }
            set { this.antiMovementAlertToneDisabled = value; }
        }
        public bool ManDownAlertToneDisabled
        {
            get { return this.manDownAlertToneDisabled; }
            set { this.manDownAlertToneDisabled = value; }
        }
        public bool AudibleBeaconDisabled
        {
            get { return this.audibleBeaconDisabled; }
            set { this.audibleBeaconDisabled = value; }
        }
        public bool MaximumAudibleBeaconDisabled
        {
            get { return this.maximumAudibleBeaconDisabled; }
            set { this.maximumAudibleBeaconDisabled = value; }
        }
        public bool VisualBeaconDisabled
        {
            get { return this.visualBeaconDisabled; }
            set { this.visualBeaconDisabled = value; }
        }
        public byte MovementType
        {
            get { return this.movementType; }
            set { this.movementType = value; }
        }
        public byte ActivationAngle
        {
            get { return this.activationAngle; }
            set { this.activationAngle = value; }
        }
        public UInt16 ManDownAlarmToneDelayTime
        {
            get { return this.manDownAlarmToneDelayTime; }
            set { this.manDownAlarmToneDelayTime = value; }
        }
        public UInt16 AntiMovementAlarmToneDelayTime
        {
            get { return this.antiMovementAlarmToneDelayTime; }
            set { this.antiMovementAlarmToneDelayTime = value; }
        }
        public UInt16 MovementAlarmToneDelayTime 
        {
            get { return this.movementAlarmToneDelayTime; }
            set { this.movementAlarmToneDelayTime = value; }
        }
        public UInt16 ManDownAlarmActivationTime
        {
            get { return this.manDownAlarmActivationTime; }
            set { this.manDownAlarmActivationTime = value; }
        }
        public UInt16 AntiMovementAlarmActivationTime
        {
            get { return this.antiMovementAlarmActivationTime; }
            set { this.antiMovementAlarmActivationTime = value; }
        }
        public UInt16 MovementAlarmActivationTime
        {
            get { return this.movementAlarmActivationTime; }
            set { this.movementAlarmActivationTime = value; }
        }
        public bool EmergencyAlertIndicationDisabled
        {
            get { return this.erAlertIndicationDisabled; }
            set { this.erAlertIndicationDisabled = value; }
        }
        public UInt16 ZoneNetworkID { get; set; }
        public bool FailsoftSearchEnable { get; set; }
        public byte FsDelayTime { get; set; }
        public byte FsDwellTime { get; set; }
        public bool PacketDataEnable { get; set; }
        public byte PacketDataMinReqInterval { get; set; }
        public bool DisableHotMicPtt { get; set; }
        public bool EnableVoiceAnnouncement { get; set; }

        /// <summary>
        /// Sorts the list of contacts for the zone and adds them
        /// to the internal sorted contact list. The CpsNeptune code
        /// will indirectly call this method for the developer. Thus,
        /// this method should not be used by developers.
        /// </summary>
        public void SortContacts()
        {
            // The sorted list is rebuilt from scratch on every call, so entries removed from
            // Contacts disappear here too.
            this.sortedContacts.Clear();
            foreach (CpContact c in this.Contacts)
            {
                this.sortedContacts.Add(c);
            }
            // Sort relies on CpContact's own default comparison, and List.Sort is not stable, so
            // equal contacts may change order.
            this.sortedContacts.Sort();
        }
        /// <summary>
        /// Assigns knob assignment information to the operations center zone.
        /// This method should not be used by developers as it will be
        /// executed by the CpsNeptune code.
        /// </summary>
        /// <param name="knobPosition">Knob position</param>
        /// <param name="contactName">Contact name</param>
        /// <param name="contactCallId">Contact call ID</param>
        /// <param name="contactCallType">Contact call type</param>
        /// <param name="regGroupName">Registration group name</param>
        /// <param name="regGroupCallId">Registration group call ID</param>
        /// <param name="regGroupCallType">Registration group call type</param>
        /// <param name="rxOnly">Receive only</param>
        /// <param name="privacy">Privacy</param>
        /// <param name="keyId">Key ID</param>
        public void KnobAssignment(byte knobPosition, string contactName, uint contactCallId,
            uint contactCallType, string regGroupName, uint regGroupCallId, int regGroupCallType, bool rxOnly, bool privacy,
            int keyId)
        {
            // Knob positions are 1-based: position 1 goes to index 0. Position 0 or anything above
            // 16 falls outside the array and throws.
            this.knobAssignments[knobPosition-1].KnobPosition = knobPosition;
            this.knobAssignments[knobPosition - 1].ContactName = contactName;
            this.knobAssignments[knobPosition-1].ContactCallId = contactCallId;
            this.knobAssignments[knobPosition-1].ContactCallType = contactCallType;
            this.knobAssignments[knobPosition-1].RegistrationGroupName = regGroupName;
            this.knobAssignments[knobPosition-1].RegistrationGroupCallId = regGroupCallId;
            // A negative call type wraps to a large unsigned value when cast, for example -1
            // becomes 4294967295.
            this.knobAssignments[knobPosition-1].RegistrationGroupCallType = (uint)regGroupCallType;
            this.knobAssignments[knobPosition-1].RxOnly = rxOnly;
            this.knobAssignments[knobPosition-1].Privacy = privacy;
            this.knobAssignments[knobPosition - 1].KeyId = keyId;
        }

        /// <summary>
        /// Method used by the .NET generic framework so items in the
        /// list can be sorted.
        /// </summary>
        public int CompareTo(CpZone other)
        {
            // Zones are ordered by alias with culture-sensitive string comparison; a null alias on
            // this side throws, while a null on the other side sorts first.
            return this.zoneAlias.CompareTo(other.zoneAlias);
        }

        /// <summary>
        /// Cloning goes through binary serialization so that the contact lists, sorted list, scan
        /// list and knob array are all deep copies rather than shared with the original.
        /// </summary>
        public object Clone()
        {
            IFormatter formatter = new BinaryFormatter();
            MemoryStream mem = new MemoryStream();
            formatter.Serialize(mem, this);
            // The stream must be rewound before reading, or Deserialize would start at the end and
            // fail.
            mem.Position = 0;
            return formatter.Deserialize(mem);
        }
    }
}
