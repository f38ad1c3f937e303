using DorteVel.Util.Common.Config;

namespace DorteVel
{
    /// <summary>
    /// Values of ComCodeplug.GetModelType().
    /// </summary>
    public static class Model
    {
        public const int SVU = (int)CommEnum.ModelType.MATRIX;
        public const int Paradise = (int)CommEnum.ModelType.PARADISE;
    }

    /// <summary>
    /// The tabs of the zone screen.
    /// </summary>
    public enum ZoneSelection
    {
        ZONE = CommEnum.ZoneTabs.ZONE_GENERAL,
        CONTACTS = CommEnum.ZoneTabs.ZONE_CONTACTS,
        CHANNEL_SELECTION = CommEnum.ZoneTabs.ZONE_CHANNELS,
        EMERGENCY = CommEnum.ZoneTabs.ZONE_EMERGENCY,
        SCAN = CommEnum.ZoneTabs.ZONE_SCAN
    }

    /// <summary>
    /// Call types of new contacts.
    /// </summary>
    public enum ContactType
    {
        Regular = CommEnum.CallType.GROUP_CALL,
        Private = CommEnum.CallType.PRIVATE_CALL,
        MultiGroup = CommEnum.CallType.MULTIGROUP_CALL,
        AllCall = CommEnum.CallType.SITE_ALL_CALL_VOICE,
        RxOnly = CommEnum.CallType.SITE_ALL_CALL_TEXT + 1
    }
}
