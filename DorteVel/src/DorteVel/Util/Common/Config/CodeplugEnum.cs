/*
 * Holds codeplug constants: a minimum model index and the positions of items within network and
 * failsoft records. FailsoftItemIndex lists the same seven items that CpFailsoft stores.
 */
namespace DorteVel.Util.Common.Config
{
    public class CodeplugEnum
    {
        public const int MIN_PARADISE_MODEL_INDEX = 23;

        public enum NetworkItemIndex
        {
            NetworkId = 0,
            MultigroupId = 1,
            RevertZoneIndex = 2,
            RevertContactIndex = 3,
            Failsofts = 4
        }

        public enum FailsoftItemIndex
        {
            SiteId = 0,
            SlotId = 1,
            ContinuousBeacon = 2,
            TxFrequency = 3,
            RxFrequency = 4,
            ColorCode = 5,
            IsFailsoft = 6
        }
    }
}
