namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Represents status of an external resource
    /// </summary>
    public enum ExternalResourceStatus {
        
        /// <summary>
        /// Resource not found
        /// </summary>
        ERS_NOT_FOUND = 0,
        
        /// <summary>
        /// Resource found by absolute path
        /// </summary>
        ERS_FOUND_BY_ABSOLUTE_PATH = 1,
        
        /// <summary>
        /// Resource found by relative path
        /// </summary>
        ERS_FOUND_BY_RELATIVE_PATH = 2,
    }
}
