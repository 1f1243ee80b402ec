// Part of the converter engine stand-in: the conversion settings as plain values with their
// defaults. Settings.Save/Load write and read all of them as XML; Reset restores the defaults.
namespace ixteNor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Xml.Linq;

    /// <summary>
    /// A group of settings: every public property with a setter is a value, every property that
    /// holds another group is a nested element.
    /// </summary>
    internal abstract class SettingsNode
    {
        internal virtual XElement ToXml(string name)
        {
            XElement element = new XElement(name);
            foreach (var property in GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
            {
                object value = property.GetValue(this, null);
                SettingsNode node = value as SettingsNode;
                if (node != null)
                    element.Add(node.ToXml(property.Name));
                else if (property.CanWrite)
                    element.Add(new XElement(property.Name, value is DateTime ? ((DateTime)value).ToString("o")
                        : System.Convert.ToString(value, CultureInfo.InvariantCulture)));
            }
            return element;
        }

        internal virtual void FromXml(XElement element)
        {
            foreach (var property in GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
            {
                XElement child = element.Element(property.Name);
                if (child == null)
                    continue;
                SettingsNode node = property.GetValue(this, null) as SettingsNode;
                if (node != null)
                    node.FromXml(child);
                else if (property.CanWrite)
                    property.SetValue(this, Parse(property.PropertyType, child.Value), null);
            }
        }

        private static object Parse(Type type, string text)
        {
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(string))
                return text;
            if (type == typeof(object))
                return text.Length == 0 ? null : (object)DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }

    internal class EngineSettings : SettingsNode, Settings
    {
        public AppearanceSettings Appearance { get; } = new EngineAppearance();
        public MediaSettings Media { get; } = new EngineMedia();
        public PlaybackSettings Playback { get; } = new EnginePlayback();
        public NavigationSettings Navigation { get; } = new EngineNavigation();
        public ProtectionSettings Protection { get; } = new EngineProtection();
        public int CpuLimit { get; set; } = 100;
        public string LogFile { get; set; } = "";
        public string TemporaryFolder { get; set; } = "";
        public int SwfVersion { get; set; } = 10;
        public bool ZipOutput { get; set; }
        public bool GenerateExe { get; set; }
        public bool PreserveCompletePresentationInfo { get; set; }

        // Older spellings of values that live in the Appearance and Protection groups.
        bool Settings.DisablePrinting { get { return Appearance.DisablePrinting; } set { Appearance.DisablePrinting = value; } }
        string Settings.AllowDomain { get { return Protection.AllowDomain; } set { Protection.AllowDomain = value; } }
        string Settings.RestrictedDomain { get { return Protection.RestrictedDomain; } set { Protection.RestrictedDomain = value; } }

        public void Save(string destination)
        {
            try
            {
                ToXml("Settings").Save(destination);
            }
            catch (Exception e)
            {
                throw new COMException("Cannot save settings: " + e.Message);
            }
        }

        public void Load(string source)
        {
            XElement root;
            try
            {
                root = XDocument.Load(source).Root;
            }
            catch (Exception e)
            {
                throw new COMException("Cannot load settings: " + e.Message);
            }
            if (root.Name != "Settings")
                throw new COMException("Cannot load settings: " + source + " is not a settings file");
            // Read into a fresh copy first, so that a bad value leaves these settings unchanged.
            EngineSettings read = new EngineSettings();
            try
            {
                read.FromXml(root);
            }
            catch (Exception e)
            {
                throw new COMException("Cannot load settings: " + e.Message);
            }
            FromXml(read.ToXml("Settings"));
        }

        public void Reset()
        {
            FromXml(new EngineSettings().ToXml("Settings"));
        }
    }

    internal class EngineAppearance : SettingsNode, AppearanceSettings
    {
        public bool DisablePrinting { get; set; }
        public float FrameRate { get; set; } = 30;
        public uint BackgroundColor { get; set; } = 0xFFFFFF;
        public bool FullScreen { get; set; }
        public int ScreenHeight { get; set; } = 768;
        public int ScreenWidth { get; set; } = 1024;
        public bool OptimizeImagesForScreenResolution { get; set; }
        public bool DisableMenu { get; set; }
        public bool SmoothImages { get; set; } = true;
        public bool AddPreloader { get; set; }
        public bool ExportSlideBackground { get; set; } = true;
        public string PreloaderId { get; set; } = "";
    }

    internal class EngineMedia : SettingsNode, MediaSettings
    {
        public int ImageQuality { get; set; } = 85;
        public AudioBitrateEnum AudioBitrate { get; set; } = AudioBitrateEnum.AB_ORIGINAL;
        public int VideoBitrate { get; set; } = 500;
        public bool ExportAudio { get; set; } = true;
        public bool ExportVideo { get; set; } = true;
        public bool ExportEmbeddedFlash { get; set; } = true;
        public int JpegImageQuality { get; set; } = 85;
        public int GifImageQuality { get; set; } = 100;
        public bool StoreFlashExternally { get; set; }
        public bool StoreAudioExternally { get; set; }
        public bool StoreVideoExternally { get; set; }
        public bool RasterizeChartsAndGraphs { get; set; }
        public bool AdvancedSmartArtProcessing { get; set; } = true;
        public VideoPlayerTypeEnum VideoPlayerType { get; set; } = VideoPlayerTypeEnum.VPT_STANDARD_PLAYER;
        public bool SaveSmartArtObjectsAsPNG { get; set; }
    }

    internal class EnginePlayback : SettingsNode, PlaybackSettings
    {
        public bool AutomaticSlideAdvance { get; set; }
        public bool AutomaticStepAdvance { get; set; }
        public bool AutoStart { get; set; } = true;
        public bool ChangeSlidesAutomatically { get; set; } = true;
        public bool EnableAnimationEffects { get; set; } = true;
        public bool EnableTransitionEffects { get; set; } = true;
        public float MinimalSlideDuration { get; set; } = 2;
        public PlayerSettings Player { get; } = new EnginePlayer();
        public bool LoopPresentation { get; set; }
        public bool ResumePresentationPlayback { get; set; }
        public float SlideAdvanceTime { get; set; }
        public float StepAdvanceTime { get; set; } = 2;
        public bool UseMinimalSlideDuration { get; set; }
    }

    internal class EnginePlayer : SettingsNode, PlayerSettings
    {
        public CorePlugins CorePlugins { get; } = new EngineCorePlugins();
    }

    internal class EngineCorePlugin : CorePlugin
    {
        private readonly List<EngineCorePlugin> owner;
        public EngineCorePlugin(string name, List<EngineCorePlugin> owner) { Name = name; this.owner = owner; }
        public string Name { get; private set; }
        public void Delete() { owner.Remove(this); }
    }

    /// <summary>The built-in plugins added to the player, by name ("js", "as3").</summary>
    internal class EngineCorePlugins : SettingsNode, CorePlugins
    {
        private readonly List<EngineCorePlugin> plugins = new List<EngineCorePlugin>();

        public CorePlugin this[int Index] { get { return plugins[Index - 1]; } }
        public int Count { get { return plugins.Count; } }
        public IEnumerator GetEnumerator() { return plugins.ToList().GetEnumerator(); }

        public CorePlugin AddBuiltInPlugin(BuiltInPluginType plugin)
        {
            return Add(plugin == BuiltInPluginType.JAVASCRIPT_CONNECTOR ? "js" : "as3");
        }

        private CorePlugin Add(string name)
        {
            EngineCorePlugin added = plugins.FirstOrDefault(p => p.Name == name);
            if (added == null)
                plugins.Add(added = new EngineCorePlugin(name, plugins));
            return added;
        }

        internal override XElement ToXml(string name)
        {
            return new XElement(name, plugins.Select(p => new XElement("Plugin", p.Name)));
        }

        internal override void FromXml(XElement element)
        {
            plugins.Clear();
            foreach (XElement plugin in element.Elements("Plugin"))
                Add(plugin.Value);
        }
    }

    internal class EngineNavigation : SettingsNode, NavigationSettings
    {
        public MouseClickAdvanceType AdvanceType { get; set; } = MouseClickAdvanceType.MCAT_NEXT_STEP;
        public bool AdvanceOnMouseClick { get; set; } = true;
        public bool EnableHyperlinks { get; set; } = true;
        public string HyperlinksTarget { get; set; } = "_blank";
        public KeyboardSettings Keyboard { get; } = new EngineKeyboard();
        public bool KeyboardEnabled { get; set; } = true;
    }

    /// <summary>The keyboard map, kept as its XML text.</summary>
    internal class EngineKeyboard : SettingsNode, KeyboardSettings
    {
        private const string DefaultMap =
            "<keyboard>" +
            "<key code=\"39\" action=\"nextStep\"/><key code=\"37\" action=\"previousStep\"/>" +
            "<key code=\"34\" action=\"nextSlide\"/><key code=\"33\" action=\"previousSlide\"/>" +
            "<key code=\"36\" action=\"firstSlide\"/><key code=\"35\" action=\"lastSlide\"/>" +
            "</keyboard>";

        public string SettingsXML { get; set; } = DefaultMap;

        public void Reset()
        {
            SettingsXML = DefaultMap;
        }

        public void Load(string fileName)
        {
            try
            {
                SettingsXML = XDocument.Load(fileName).Root.ToString(SaveOptions.DisableFormatting);
            }
            catch (Exception e)
            {
                throw new COMException("Cannot load the keyboard map: " + e.Message);
            }
        }

        public void Save(string fileName)
        {
            File.WriteAllText(fileName, SettingsXML);
        }
    }

    internal class EngineProtection : SettingsNode, ProtectionSettings
    {
        public Watermark Watermark { get; } = new EngineWatermark();
        public PasswordSettings PasswordSettings { get; } = new EnginePassword();
        public string AllowDomain { get; set; } = "";
        public string RestrictedDomain { get; set; } = "";
        public TimeRestrictions TimeRestrictions { get; } = new EngineTimeRestrictions();
    }

    internal class EngineWatermark : SettingsNode, Watermark
    {
        public bool Enabled { get; set; }
        public WatermarkAlignment Alignment { get; set; } = WatermarkAlignment.WA_RIGHT_BOTTOM;
        public string Path { get; set; } = "";
        public float Transparency { get; set; }
        public string ClickURL { get; set; } = "";
        public string Target { get; set; } = "_blank";
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
    }

    internal class EnginePassword : SettingsNode, PasswordSettings
    {
        public string Password { get; set; } = "";
    }

    /// <summary>Dates are DateTime values, or null when not set.</summary>
    internal class EngineTimeRestrictions : SettingsNode, TimeRestrictions
    {
        public object StartDate { get; set; }
        public object EndDate { get; set; }
    }
}
