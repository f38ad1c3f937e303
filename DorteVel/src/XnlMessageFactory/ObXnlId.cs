/*
 * Holds an XNL device identifier as two bytes: a device type and a device number.
 */
using System;

namespace XnlMessageFactory
{
    public class ObXnlId
    {
        public Byte DevType;
        public Byte DevNumber;
    }
}
