namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Defines video format used during insertion of external Flash video
    /// </summary>
    public enum FlashVideoFormat {
        
        /// <summary>
        /// Video format - Flash video container
        /// </summary>
        VIDEO_FORMAT_FLV = 0,
        
        /// <summary>
        /// Video format - Flash movie container
        /// </summary>
        VIDEO_FORMAT_SWF = 1,
    }
}
