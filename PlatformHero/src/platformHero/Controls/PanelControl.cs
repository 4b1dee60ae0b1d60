namespace platformHero.Controls
{
    /// <summary>
    /// A control that only groups its children.
    /// </summary>
    public class PanelControl : Control
    {
    }
}
