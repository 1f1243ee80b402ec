namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// Shared names, file extensions and option lists used across the builder and the sample code
    /// it generates.
    /// </summary>
    public static class Constants
    {
        public static class Strings
        {
            public static string REGISTER_PATH = @"SOFTWARE\ixteNor Solutions\ixteNor Platform 6";
            public static string REGISTER_INSTALLFOLDER_KEY = "Installation Folder";
            public static string IXTENOR_FILE_NAME = "ixteNorSDK.exe";
            public static string IXTENOR_SUBFOLDER = "PPT to Flash SDK for AS3";
            /// <summary>
            /// Appended directly to the LocalApplicationData folder path, so it must keep its
            /// leading backslash.
            /// </summary>
            public static string LOCAL_APP_PATH = @"\ixteNor Solutions\ixteNor Platform 6";
            public static string TEMP_SETTINGS_FILE_NAME = "default.xml";
            public static string LOG_FILE_NAME = "log.txt";
            public static string XML_DESCRIPTION_FILE_NAME = "description.xml";

            public static string LINK_TARGET_SELF = "_self";
            public static string LINK_TARGET_BLANK = "_blank";
            public static string LINK_TARGET_PARENT = "_parent";

            /// <summary>
            /// Passed as the file name base for standalone slide output.
            /// </summary>
            public static string SLIDE = "slide";

            public static string DEFAULT_PRELOADER = "Default";
        }

        public static class Extensions
        {
            public static string PNG = "png";
            public static string GIF = "gif";
            public static string JPG = "jpg";
            public static string BMP = "bmp";
            public static string EXE = "exe";
            public static string SWF = "swf";
            public static string ZIP = "zip";
        }

        public static class BuiltInPlugins
        {
            public static string JS_PLUGIN = "js";
            public static string AS3_PLUGIN = "as3";
        }

        public static string NONE_SKIN_ID = "nullAs3";
        /// <summary>
        /// Upper bound shared by size settings. The fields here are static but not readonly, so any
        /// caller can overwrite them at run time.
        /// </summary>
        public static int MAX_SIZE = 2000;

        /// <summary>
        /// The lowest and highest SWF version numbers, inclusive.
        /// </summary>
        public static int MIN_SWF_VERSION = 10;
        public static int MAX_SWF_VERSION = 11;

        /// <summary>
        /// Number of characters reserved for a slide index.
        /// </summary>
        public static int SLIDE_INDEX_LENGTH = 3;

        public static class Source
        {
            public static string NAMESPACE_NAME = "velneza";
            public static string CLASS_NAME = "Converter";
            public static string CONVERTER = "converter";
            public static string PRINT_METHOD = "PrintMessage";
        }

        /// <summary>
        /// The width and height arrays are parallel: index i of each forms one resolution, e.g.
        /// 1280x800 at index 3 and 1280x1024 at index 4. Keep both the same length and order.
        /// </summary>
        public static int[] ScreenResWidth = new int[] { 640, 800, 1024, 1280, 1280, 1440, 1600, 1680, 1920 };
        public static int[] ScreenResHeight = new int[] { 480, 600, 768, 800, 1024, 900, 1200, 1050, 1200 };

        public static int[] AudioBitrates = new int[] { 32, 48, 64, 96, 128, 160, 192, 256, 320 };
        public static int[] VideoBitrates = new int[] { 50, 100, 150, 200, 300, 400, 500, 600, 800, 1000, 1500, 2000, 3000, 4000 };
    };
}
