namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Defines how to advance to next slide (or next step) when an user clicks a mouse button
    /// </summary>
    public enum MouseClickAdvanceType {
        
        /// <summary>
        /// Advance behavior: next slide
        /// </summary>
        MCAT_NEXT_SLIDE = 0,
        
        /// <summary>
        /// Advance behavior: next step of the same slide
        /// </summary>
        MCAT_NEXT_STEP = 1,
    }
}
