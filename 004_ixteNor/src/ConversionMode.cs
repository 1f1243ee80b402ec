namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Enumerates all possible presentation conversion modes
    /// </summary>
    public enum ConversionMode {
        
        /// <summary>
        /// Conversion mode: Flash presentation
        /// </summary>
        CM_FLASH_PRESENTATION = 0,
        
        /// <summary>
        /// Conversion mode: Flash slides
        /// </summary>
        CM_FLASH_SLIDES = 1,
        
        /// <summary>
        /// Conversion mode: Flash slides with player
        /// </summary>
        CM_FLASH_SLIDES_WITH_PLAYER = 2,
    }
}
