using DorteVel.CodeplugArea;

namespace DorteVel
{
    /// <summary>
    /// A detail screen that Form1 shows in pnlDisplay for the selected tree node.
    /// </summary>
    public interface IDisplayDetail
    {
        void DisplayCodeplugDetail(ComCodeplug cp, Form1 form);
        string DetailScreenName();
    }
}
