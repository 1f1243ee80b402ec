/*
 * Keeps the program's user-visible English text in public static string fields. Titles and labels
 * sit directly in Lng, and three nested static classes hold messages, progress lines and help for
 * settings keys. None of the code here runs any logic, so other code simply reads each field by
 * name. The fields are static but not readonly, so any code can assign new text at runtime, and
 * every later read sees that text. Some strings contain tokens in braces that stay as literal text
 * until the reader of the field replaces them.
 */
using System;

namespace IxteNor.CodeBuilder
{
	/// <summary>
	/// Every member is static, so none of this text depends on an instance of the class.
	/// </summary>
	class Lng
	{
		/// <summary>
		/// Holds three brace tokens, {AS_VERSION}, {X64} and {VERSION}, which stay in the title
		/// until each one is replaced with text that matches its name exactly.
		/// </summary>
		public static string MAIN_FORM_TITLE = "ixteNor Code Builder for AS{AS_VERSION} ({X64}version {VERSION})";
		public static string X64 = "64-bit";
        public static string ALL = "All";

        public static string LABEL_KBPS = "kbit/sec";
		public static string LABEL_PLAY = "Play";
        public static string LABEL_STOP = "Stop";
        public static string LABEL_CONVERT = "Convert";
        public static string LABEL_SCAN = "Scan";
        
        public static string VIDEO = "Video";
        public static string SOUND = "Sound";
        public static string FLASH = "Flash Movie";

        /// <summary>
        /// Three names for the state of a path: absolute, relative, or not found.
        /// </summary>
        public static string ABSOLUTE_PATH = "Absolute Path";
        public static string RELATIVE_PATH = "Relative Path";
        public static string NOT_FOUND_PATH = "Not Found";

        public static string PRES_AND_SLIDESHOWS = "Presentations and slideshows";
        public static string PRES = "Presentations";
        public static string SLIDESHOWS = "Slideshows";
        public static string ALL_FILES = "All files";
        /// <summary>
        /// The text ends with a colon, so anything added after it needs its own leading space.
        /// </summary>
        public static string ERROR = "Error:";
        
        /// <summary>
        /// Text for prompts, dialog captions, validation errors, platform and media-player checks,
        /// and license state.
        /// </summary>
        public static class Messages
        {
            public static string BROWSE_PRESENTATION = "Open a presentation to be converted.";
            public static string SETUP_AND_CONVERT = "Setup parameters and convert your presentation";
            
            public static string CAPTION_NAVIGATION = "Navigation settings";
            public static string CAPTION_COLOR_SCHEME = "Player color scheme";
            public static string CAPTION_DIMENSIONS = "Dimensions";
            
            public static string ERR_INVALID_NUMERIC = "Invalid numeric entry.";
            /// <summary>
            /// The limits -100..100 here and 1..2000 in ERR_INVALID_DIMENSION are written into the
            /// text and not taken from any constant, so changing a limit means editing the matching
            /// string too.
            /// </summary>
            public static string ERR_INVALID_HUE_RANGE = "An integer between -100 and 100 is required.";
            public static string ERR_CLOSEST_VALUE = "The closest value inserted.";
            public static string ERR_INVALID_DIMENSION = "An integer between 1 and 2000 is required.";
            
    		public static string ERR_PLAY_AUDIO = "Error during playing a file";

            public static string SDK_IS_NON_INSTALLED = "ixteNor Platform is not installed properly. Please reinstall it.";
            public static string CANT_FIND_SDK = "Can't find ixteNor Platform.";
            public static string CANT_OPEN_PRESENTATION = "Can't open presentation.";
            public static string CANT_LOAD_SETTINGS = "Can't load settings file.";
            public static string CANT_SAVE_SETTINGS = "Can't save settings file.";
    		
    		public static string WMP_IS_NOT_INSTALLED = "Window media player component not found.";
    		public static string WMP_DLL_NOT_FOUND = "wmp.dll not found";

            public static string LICENSE_ACTIVATED_COMPONENTS = "Activated components:";
            public static string LICENSE_NOT_ACTIVATED = "The license is not activated.";
            public static string LICENSE_ACTIVATED = "The license is activated.";
            /// <summary>
            /// {DAYS} is a literal token that must be replaced with a count of days before the text
            /// is shown, and LICENSE_TRIAL uses the same token.
            /// </summary>
            public static string LICENSE_ACTIVATED_VALID = "The license is activated and valid for {DAYS} day(s).";
            public static string LICENSE_TRIAL = "The trial period will expire in {DAYS} day(s).";
            public static string LICENSE_TRIAL_EXPIRED = "The trial period has expired.";

            public static string THUMB_GENERATION = "Thumbnail generation";

            public static string LAUNCH_ACTIVATION_WIZARD_FAILED = "Failed to launch Activation Wizard";
            /// <summary>
            /// These two strings use composite format items, so string.Format(INTEGER_0_1, 1, 10,
            /// "Try again.") gives "Integer between 1 and 10 is required. Try again.", and
            /// FLOAT_0_1 works the same way with decimal bounds.
            /// </summary>
            public static string INTEGER_0_1 = "Integer between {0} and {1} is required. {2}";
            public static string FLOAT_0_1 = "Float between {0} and {1} is required. {2}";
            public static string TEST_FAILED = "Test is failed";
            public static string ERR_PARSING_RANGE = "Error parsing range";
            public static string ERR_LOADING_KB_SETTINGS = "Error loading keyboard settings";
            public static string ERR_SAVING_KB_SETTINGS = "Error saving keyboard settings";
            public static string ERR_FAILED_EXECUTE_CMD_LINE = "Failed to execute command line";
        }

        /// <summary>
        /// Progress lines, mostly in started/finished pairs for each stage of a conversion.
        /// </summary>
        public static class Status
        {
            public static string CONVERSION_STARTED = "Conversion started";
            public static string CONVERSION_FINISHED = "Conversion finished";
            public static string PROCESSING_SLIDE = "Processing slide";
            public static string VIDEO_PROCESSING_FINISHED = "Video processing finished";
            public static string VIDEO_PROCESSING_PROGRESS = "Video processing progress";
            public static string VIDEO_PROCESSING_STARTED = "Video processing started";
            /// <summary>
            /// The two leading spaces indent this line under PROCESSING_SLIDE when the lines are
            /// printed one below the other.
            /// </summary>
            public static string PROCESSING_SLIDE_ITEM = "  Processing slide item";
            public static string SWF_WRITING_FINISHED = "SWF file writing finished";
            public static string SWF_WRITING_STARTED = "SWF file writing started";
            public static string DATA_COLLECTING_FINISHED = "Data collecting finished";
            public static string DATA_COLLECTING_STARTED = "Data collecting started";
            public static string DATA_PROCESSING_STARTED = "Data processing started";
            public static string DATA_PROCESSING_FINISHED = "Data processing finished";
        }

        /// <summary>
        /// Help text that describes each settings key, one field per option.
        /// </summary>
        public static class KeyHelp
        {
            public static string REG_INFO = "Registration info";
            public static string MAX_CPU_USAGE = "Maximum CPU usage";
            public static string TEMP_FOLDER = "Folder for temporary files";
            public static string ZIP = "Zip output presentation";
            public static string EXE = "Generate EXE file";
            public static string PRINT = "Enable or disable printing of an output presentation";
            public static string PRELOADER = "Add preloader";
            public static string PRELOADER_NAME = "Specifies preloader name";
            public static string FLASH_MENU = "Enable right-click Flash Player menu";
            public static string SLIDE_INDICES = "Specifies slide indices to be processed";
            public static string FPS = "Number of frames per second";
            /// <summary>
            /// The colour takes six hex digits, two each for red, green and blue, so FF0000 is pure
            /// red.
            /// </summary>
            public static string BG_COLOR = "Background color in the RRGGBB format";
            public static string PRES_TITLE = "Presentation title";
            public static string WIDTH = "Presentation width";
            public static string PRES_HEIGHT = "Presentation height";
            /// <summary>
            /// The text states that scale excludes width and height, but nothing in this class
            /// enforces that rule.
            /// </summary>
            public static string SCALE = "Presentation scale. Cannot be used together with width and height settings";
            public static string OPTIMIZE_IMGS = "Optimize images for screen with given width and height";
            public static string IMG_SMOOTHING = "Enable or disable image smoothing";
            /// <summary>
            /// The allowed Flash Player versions 7, 8 and 9 are fixed in the text, so a change to
            /// the supported versions needs this string edited by hand.
            /// </summary>
            public static string VERSION = "Specifies Flash Player version (7, 8 or 9)";
            public static string PRESERVE_COMPLETE_INFO = "Enable or disable preserving complete information about a presentation";
            public static string SETTINGS_FILE = "An XML file with the ixteNor settings";
            public static string PRES_XML = "An XML file where the information about presentation and slides will be saved into";
            public static string VERBOSE = "Show information about conversion progress";
            public static string EVENTS = "Subscribe for events";
            public static string PLUGINS = "Specifies built-in plugins";
            public static string WM = "Add watermark from bitmap/SWF file";
            public static string WM_FILE = "Add watermark from bitmap/SWF file";
            public static string WM_ALIGN  = "Set watermark alignment";
            public static string WM_OFFSET_X  = "Set offset X watermark from alignment point";
            public static string WM_OFFSET_Y  = "Set offset Y watermark from alignment point";
            /// <summary>
            /// Transparency is given as a fraction from 0 to 1, unlike the pixel offsets in the two
            /// fields above.
            /// </summary>
            public static string WM_TRANSPARENCY  = "Set watermark transparency (0..1)";
            public static string WM_URL  = "Set watermark hyperlink url";
            public static string PASS = "Set a password for a Flash presentation";
            public static string ALLOWED_DOMAIN = "A domain name allowed for interaction via ActionScript";
            public static string RESTRICTED_DOMAIN = "A domain name the presentation viewing is restricted by";
            public static string KB_SETTINGS_FILE = "Loads file with keyboard settings";
            /// <summary>
            /// DATE_AFTER and DATE_UNTIL describe the two ends of the period in which the
            /// presentation can be viewed.
            /// </summary>
            public static string DATE_AFTER  = "Set the start date the presentation can be viewed from";
            public static string DATE_UNTIL = "Set the end date the presentation can be viewed until";
		}
	}
}
