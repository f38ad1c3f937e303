/*
 * Reads one byte and keeps its low three bits as the counter; encoding writes the counter as one
 * byte.
 */
namespace XnlMessageFactory
{
  public class XnlFlags
  {
    private byte counter;

    public byte Counter
    {
      get { return counter; }
      set { counter = value; }
    }

    public virtual void Decode(System.IO.Stream ios)
    {
      counter = (byte)(ios.ReadByte() & 0x7);
    }

    public virtual void Encode(System.IO.Stream os)
    {
      os.WriteByte(counter);
    }
  }
}
