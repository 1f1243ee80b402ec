/*
 * Holds shared settings as static fields in nested groups: numeric limits and preset lists,
 * registry and file-system names, file extensions, plugin identifiers and the Source group's
 * names. The converter class reads the registry names to find the install folder, and the path
 * names to build its local data folder and output names.
 */
using System;

namespace IxteNor.CodeBuilder
{
    public static class Constants
    {
        public static string NONE_SKIN_ID = "nullskin";
        public static int MAX_SIZE = 2000;
        public static int MIN_SWF_VERSION = 8;
        public static int MAX_SWF_VERSION = 10;
        public static int SLIDE_INDEX_LENGTH = 3;
        /// <summary>
        /// Paired by index with ScreenResHeight, so each position gives one resolution; index 2
        /// gives 1024 by 768, and both arrays hold nine entries that must stay aligned.
        /// </summary>
        public static int[] ScreenResWidth = new int[] { 640, 800, 1024, 1280, 1280, 1440, 1600, 1680, 1920 };
        public static int[] ScreenResHeight = new int[] { 480, 600, 768, 800, 1024, 900, 1200, 1050, 1200 };
        public static int[] AudioBitrates = new int[] { 32, 48, 64, 96, 128, 160, 192, 256, 320 };
        public static int[] VideoBitrates = new int[] { 50, 100, 150, 200, 300, 400, 500, 600, 800, 1000, 1500, 2000, 3000, 4000 };

        public static class Strings
        {
            /// <summary>
            /// Opened read-only under the local machine hive by InstallPath, which reads the value
            /// named by REGISTER_INSTALLFOLDER_KEY from it.
            /// </summary>
            public static string REGISTER_PATH = "SOFTWARE\\ixteNor Solutions\\ixteNor Platform 6";
            public static string REGISTER_INSTALLFOLDER_KEY = "Installation Folder";
            public static string IXTENOR_FILE_NAME = "sysaZa.exe";
            public static string IXTENOR_SUBFOLDER = "PPT to Flash SDK for AS2";
            /// <summary>
            /// Starts with a backslash because LoadDefaultSettings appends it directly to the local
            /// application data folder path without a separator.
            /// </summary>
            public static string LOCAL_APP_PATH = "\\iSpring Solutions\\iSpring Platform 6";
            public static string TEMP_SETTINGS_FILE_NAME = "default.xml";
            public static string LOG_FILE_NAME = "log.txt";
            public static string XML_DESCRIPTION_FILE_NAME = "description.xml";
            public static string LINK_TARGET_SELF = "_self";
            public static string LINK_TARGET_BLANK = "_blank";
            public static string LINK_TARGET_PARENT = "_parent";
            /// <summary>
            /// Passed as the base name for generated files when Process runs in standalone mode.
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
        public static class Source
        {
            public static string NAMESPACE_NAME = "velneza";
            public static string CLASS_NAME = "Converter";
            public static string CONVERTER = "converter";
            public static string PRINT_METHOD = "PrintMessage";
        }
    }
}
