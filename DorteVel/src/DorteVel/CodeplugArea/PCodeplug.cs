using System;
using DorteVel.Util.Common.Config;

namespace DorteVel.CodeplugArea
{
    /// <summary>
    /// This class holds a Paradise radio codeplug (models M28, H56, H81). It has no layout of
    /// its own: it reads and writes the XML, image and OTA file of MCodeplug, and differs only in
    /// its model type, the newest version it writes and the contact ring styles it keeps.
    /// </summary>
    [Serializable]
    public class PCodeplug : MCodeplug
    {
        public PCodeplug()
        {
            CodeplugVersionNewest = CODEPLUG_VERSION_PARADISE;
        }

        public override int GetModelType()
        {
            return (int)CommEnum.ModelType.PARADISE;
        }

        /// <summary>
        /// A Paradise contact keeps the ring style it was saved with (MCodeplug clears it).
        /// </summary>
        protected override void setRingStyleDefault(CpContact contact)
        {
        }
    }
}
