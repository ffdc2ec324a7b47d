namespace melretix.Application.Framework
{
    /// <summary>
    /// How the main form holds the document frames.
    /// </summary>
    public enum MainFormVisualStyle
    {
        /// <summary>Frames are MDI children of the main form.</summary>
        MDI,
        /// <summary>Frames are separate top-level windows.</summary>
        SDI,
        /// <summary>Frames are tab pages of a tabbed groups control filling the main form.</summary>
        Tabbed
    }
}
