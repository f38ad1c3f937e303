/*
 * Holds two string constants for use elsewhere in the namespace.
 */
namespace DorteVel.Util
{
    public class ComConfig
    {
        public const string CSA_RADIO_MODEL_NUM1 = "H55UCH9LB3AN";
        public const string CSA_RADIO_MODEL_NUM2 = "H55UCH9LB3BN";
    }
}
