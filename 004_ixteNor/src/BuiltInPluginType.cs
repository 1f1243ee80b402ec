namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Enumerates all built-in plugin types
    /// </summary>
    public enum BuiltInPluginType {
        
        /// <summary>
        /// JavaScript connector
        /// </summary>
        JAVASCRIPT_CONNECTOR = 0,
        
        /// <summary>
        /// ActionScript3 connector
        /// </summary>
        ACTIONSCRIPT3_CONNECTOR = 1,
    }
}
