/*
 * Lists the audio compression levels that MediaSettings.AudioBitrate takes, with 0 meaning the
 * original, uncompressed audio.
 */
namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Defines audio compression bitrate
    /// </summary>
    public enum AudioBitrateEnum {
        
        /// <summary>
        /// original audio quality (no compression)
        /// </summary>
        AB_ORIGINAL = 0,
        
        /// <summary>
        /// Each nonzero member's value equals the number in its name, so
        /// (int)AudioBitrateEnum.AB_128 is 128; the values run from 8 to 320 in uneven steps.
        /// </summary>
        AB_8 = 8,
        
        AB_16 = 16,
        
        AB_24 = 24,
        
        AB_32 = 32,
        
        AB_40 = 40,
        
        AB_48 = 48,
        
        AB_56 = 56,
        
        AB_64 = 64,
        
        AB_80 = 80,
        
        AB_96 = 96,
        
        AB_112 = 112,
        
        AB_128 = 128,
        
        AB_160 = 160,
        
        AB_192 = 192,
        
        AB_224 = 224,
        
        AB_256 = 256,
        
        AB_320 = 320,
    }
}
