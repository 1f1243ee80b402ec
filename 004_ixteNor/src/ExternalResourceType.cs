namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Defines external resource type stored in presentation
    /// </summary>
    public enum ExternalResourceType {
        
        /// <summary>
        /// External video shape
        /// </summary>
        ERT_VIDEO_SHAPE = 0,
        
        /// <summary>
        /// External sound shape
        /// </summary>
        ERT_SOUND_SHAPE = 1,
        
        /// <summary>
        /// External Flash movie
        /// </summary>
        ERT_FLASH_MOVIE = 2,
    }
}
