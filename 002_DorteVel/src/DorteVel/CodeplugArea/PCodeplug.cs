using System;
using DorteVel.Util.Common.Config;

namespace DorteVel.CodeplugArea
{
    /// <summary>
    /// This class holds a Paradise radio codeplug (models M28, H56, H81). It has no layout of
    /// its own: it reads and writes the XML, image and OTA file of MCodeplug, and differs only in
    /// its model type and the newest version it writes.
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
    }
}
