namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Defines graphics file formats used to export presentation elements into single-frame images
    /// </summary>
    public enum ImageFileType {
        
        /// <summary>
        /// Export type: Windows Metafile (WMF)
        /// </summary>
        IFT_WMF = 0,
        
        /// <summary>
        /// Export type: Portable Network Graphics (PNG)
        /// </summary>
        IFT_PNG = 1,
        
        /// <summary>
        /// Export type: JPEG image (JPG)
        /// </summary>
        IFT_JPG = 2,
        
        /// <summary>
        /// Export type: Bitmap image (BMP)
        /// </summary>
        IFT_BMP = 3,
    }
}
