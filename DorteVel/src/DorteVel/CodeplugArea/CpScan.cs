/*
 * Holds one scan setting, a single knob position byte, with a plain property and a Clone that
 * copies it.
 */
using DorteVel.Util.Common.Control;
using System;
using DorteVel.Util.Common.Config;
using System.Windows.Forms;
using System.Resources;

namespace DorteVel.CodeplugArea
{
    [Serializable]
    public class CpScan
    {
        private byte scanKnobPosition;

        public byte ScanKnobPosition
        {
            get { return scanKnobPosition; }
            set { scanKnobPosition = value; }
        }

        /// <summary>
        /// Clones this instance
        /// </summary>
        public object Clone()
        {
            // With only a value field, the memberwise copy is fully independent of the original.
            return this.MemberwiseClone();
        }
    }
}
