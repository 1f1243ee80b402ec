/*
 * Declares the enumerations used across the builder and a nested set of string constants that name
 * its settings, grouped by area: General, Media, Appearance, Navigation, Playback, ColorScheme and
 * Player. Every enum here uses implicit numbering, so each member's value is its zero-based
 * position in the declaration. Inserting or reordering members therefore shifts the numbers of
 * every member after it. The constants hold no logic; code that reads or writes settings refers to
 * these fields instead of repeating the literal strings.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using IxteNor.CodeBuilder.SourceGenerators;

namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// Inactive is first and so equals 0, which makes it the default value of any uninitialized
    /// BtnState field.
    /// </summary>
    public enum BtnState
    {
        Inactive, Normal, MouseOver, Pushed
    };

    /// <summary>
    /// Values are CommandLine = 0, CSharp = 1, VBNet = 2, by declaration order.
    /// </summary>
    public enum LanguageEnum
    {
        CommandLine, CSharp, VBNet
    };

    public enum Mode
    {
        Compound, Solid, Standalone
    };

    /// <summary>
    /// Unknown = 0, so a default(ParamType) reads as Unknown rather than as one of the concrete
    /// kinds.
    /// </summary>
    public enum ParamType
    {
        Unknown, Boolean, Int, Float, String, Enumeration
    };

    /// <summary>
    /// Lists the same three members in the same order as KeyOwner, so both map Conversion = 0,
    /// Thumbnails = 1, Scan = 2 and a numeric cast between them lines up.
    /// </summary>
    public enum ProcessType
    {
        Conversion, Thumbnails, Scan
    };

    /// <summary>
    /// The key is the string value, not the field name. Renaming a field is harmless, but editing a
    /// string changes the key that is stored or looked up.
    /// </summary>
    public static class SettingsName
    {
        public static class General
        {
            public const string cpuLimit = "cpuLimit";
            public const string logFile = "logFile";
            public const string temporaryFolder = "temporaryFolder";
            public const string zipOutput = "zipOutput";
            public const string allowedDomain = "allowedDomain";
            public const string restrictedDomain = "restrictedDomain";
            public const string swfVersion = "swfVersion";
            public const string disablePrinting = "disablePrinting";
            public const string preserveCompletePresentationInformation = "preserveCompletePresentationInformation";
        }

        public static class Media
        {
            public const string imageQuality = "imageQuality";
            public const string audioBitrate = "audioBitrate";
            public const string videoBitrate = "videoBitrate";
            public const string exportAudio = "exportAudio";
            public const string exportVideo = "exportVideo";
            public const string exportEmbeddedFlash = "exportEmbeddedFlash";
            public const string jpegImageQuality = "jpegImageQuality";
        }

        public static class Appearance
        {
            public const string frameRate = "frameRate";
            public const string backgroundColor = "backgroundColor";
            public const string fullScreen = "fullScreen";
            public const string screenHeight = "screenHeight";
            public const string screenWidth = "screenWidth";
            public const string optimizeImagesForScreenResolution = "optimizeImagesForScreenResolution";
            public const string smoothImages = "smoothImages";
            public const string exportSlideBackground = "exportSlideBackground";
            public const string preloaderId = "preloaderId";
        }

        public static class Navigation
        {
            public const string enableHyperlinks = "enableHyperlinks";
            /// <summary>
            /// The string matches the field name spelled exactly as it stands.
            /// </summary>
            public const string advanceOnMoudeClick = "advanceOnMoudeClick";
            public const string keyboardEnabled = "keyboardEnabled";
            public const string advanceType = "advanceType";
            public const string hyperlinksTarget = "hyperlinksTarget";
        }

        public static class Playback
        {
            public const string loopPresentation = "loopPresentation";
            public const string enableAnimationEffects = "enableAnimationEffects";
            public const string enableTransitionEffects = "enableTransitionEffects";
            public const string stepAdvance = "stepAdvance";
            public const string stepAdvanceTime = "stepAdvanceTime";
            /// <summary>
            /// These three fields hold strings that differ from their field names. For example,
            /// slideChangeAuto holds "changeSlidesAutomatically".
            /// </summary>
            public const string slideChangeAuto = "changeSlidesAutomatically";
            public const string slideUseMinTime = "useMinimalSlideDuration";
            public const string slideMinTime = "minimalSlideDuration";
        }

        public static class ColorScheme
        {
            public const string hueAdjustment = "hueAdjustment";
            public const string saturationAdjustment = "saturationAdjustment";
            public const string lightnessAdjustment = "lightnessAdjustment";
        }

        public static class Player
        {
            public const string playerPath = "playerPath";
            public const string corePlugins = "corePlugins";
        }
    }
}
