namespace DorteVel.Menu
{
    /// <summary>
    /// Radio menu of a Paradise codeplug (PCodeplug). It edits the same menu members of the
    /// codeplug as ucMenu.
    /// </summary>
    public class ucParadiseMenu : ucMenu
    {
        public ucParadiseMenu()
        {
            this.Name = "ucParadiseMenu";
        }
    }
}
