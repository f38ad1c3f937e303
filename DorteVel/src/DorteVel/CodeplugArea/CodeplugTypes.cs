using DorteVel.Util.Common.Config;

namespace DorteVel.CodeplugArea
{
    /// <summary>
    /// Contact call types checked by the revert group rules.
    /// </summary>
    public enum CallTypes
    {
        GroupCall = CommEnum.CallType.GROUP_CALL,
        IndividualCall = CommEnum.CallType.PRIVATE_CALL
    }

    /// <summary>
    /// Zone emergency types.
    /// </summary>
    public enum EmergencyTypes
    {
        Off = CommEnum.EmergencyType.EMERGENCY_DISABLED
    }

    /// <summary>
    /// Call types of a knob position's contact and registration group.
    /// </summary>
    public enum TxCallType : uint
    {
        GROUPCALL = CommEnum.CallType.GROUP_CALL,
        RXGROUPCALL = CommEnum.CallType.SITE_ALL_CALL_VOICE
    }
}
