// Part of the converter engine stand-in: the player skins and preloaders (read from the data
// files shipped beside the engine), and the video plugins that callers plug in.
namespace ixteNor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Items read from the XML files of one data folder, in file name order. The indexer takes a
    /// number counted from 1, or an id.
    /// </summary>
    internal class DataList<T> : IEnumerable where T : DataItem
    {
        private readonly List<T> items = new List<T>();
        private readonly Func<XElement, T> create;

        public DataList(string kind, Func<XElement, T> create)
        {
            this.create = create;
            Load(Path.Combine(Path.GetDirectoryName(typeof(DataList<T>).Assembly.Location), "data", kind));
        }

        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        public T this[object Index]
        {
            get
            {
                string id = Index as string;
                T item = id != null ? items.FirstOrDefault(i => i.Id == id) : items.ElementAtOrDefault(System.Convert.ToInt32(Index) - 1);
                if (item == null)
                    throw new ArgumentException("No item " + Index);
                return item;
            }
        }

        public void Load(string Path)
        {
            if (Directory.Exists(Path))
                foreach (string file in Directory.GetFiles(Path, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
                    items.Add(create(XDocument.Load(file).Root));
        }
    }

    internal class DataItem
    {
        public DataItem(XElement data)
        {
            Id = (string)data.Attribute("id");
            Name = (string)data.Attribute("name");
        }
        public string Id { get; private set; }
        public string Name { get; private set; }
    }

    internal class EngineSkin : DataItem, Skin
    {
        public EngineSkin(XElement data) : base(data)
        {
            Alias = (string)data.Attribute("alias");
            SwfVersion = (int)data.Attribute("swfVersion");
            Settings = new XmlText(data.Element("settings"));
            PublishSettings = new XmlText(data.Element("publish"));
        }
        public string Alias { get; private set; }
        public int SwfVersion { get; private set; }
        public SkinSettings Settings { get; private set; }
        public PublishSettings PublishSettings { get; private set; }
    }

    /// <summary>A skin's settings, kept as XML text.</summary>
    internal class XmlText : SkinSettings, PublishSettings
    {
        public XmlText(XElement xml) { Xml = xml == null ? "" : xml.ToString(); }
        public string Xml { get; set; }
        public void Load(string source) { Xml = XDocument.Load(source).Root.ToString(); }
        public void Save(string destination) { File.WriteAllText(destination, Xml); }
    }

    internal class EnginePreloader : DataItem, Preloader
    {
        public EnginePreloader(XElement data) : base(data)
        {
            string preview = (string)data.Attribute("preview");
            PreviewPath = preview == null ? "" : Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "data", "preloaders", preview);
        }
        public string PreviewPath { get; private set; }
    }

    internal class EngineSkins : DataList<EngineSkin>, Skins
    {
        public EngineSkins() : base("skins", x => new EngineSkin(x)) { }
        Skin Skins.this[object Index] { get { return this[Index]; } }
    }

    internal class EnginePreloaders : DataList<EnginePreloader>, Preloaders
    {
        public EnginePreloaders() : base("preloaders", x => new EnginePreloader(x)) { }
        Preloader Preloaders.this[object Index] { get { return this[Index]; } }
    }

    internal class EnginePlugins : Plugins
    {
        public VideoPlugins VideoPlugins { get; } = new EngineVideoPlugins();
    }

    internal class EngineVideoPlugins : VideoPlugins
    {
        public VideoConverter CustomVideoConverter { get; set; }
        public VideoObjectProcessor CustomVideoObjectProcessor { get; set; }
        public bool HasCustomVideoConverter { get { return CustomVideoConverter != null; } }
        public bool HasCustomVideoObjectProcessor { get { return CustomVideoObjectProcessor != null; } }
        public void RemoveCustomVideoConverter() { CustomVideoConverter = null; }
        public void RemoveCustomVideoObjectProcessor() { CustomVideoObjectProcessor = null; }
    }

    internal class EngineVideoObject : VideoObjectInfo
    {
        private readonly DeckSlide slide;
        private readonly DeckVideo video;
        public EngineVideoObject(DeckSlide slide, DeckVideo video) { this.slide = slide; this.video = video; }
        public string Path { get { return video.Path; } }
        public int SourceSlideIndex { get { return slide.Index; } }
        public int DestinationSlideIndex { get { return slide.Index; } }
        public int SlideId { get { return slide.Id; } }
        public VideoObjectType Type { get { return VideoObjectType.VOT_SLIDE_VIDEO; } }
        public float Left { get { return video.Left; } }
        public float Top { get { return video.Top; } }
        public float Width { get { return video.Width; } }
        public float Height { get { return video.Height; } }
        public VideoObjectPlaybackMode PlaybackMode { get { return video.AnimationStepIndex < 0 ? VideoObjectPlaybackMode.VOPM_AUTOMATIC : VideoObjectPlaybackMode.VOPM_MANUAL; } }
        public int AnimationStepIndex { get { return video.AnimationStepIndex; } }
        public float DelayTime { get { return video.DelayTime; } }
        public int Id { get { return video.Id; } }
    }

    internal class EngineVideoParameters : VideoParameters
    {
        public EngineVideoParameters(DeckVideo video, float frameRate)
        {
            Width = (int)video.Width;
            Height = (int)video.Height;
            FrameRate = frameRate;
        }
        public FlashVideoFormat Format { get { return FlashVideoFormat.VIDEO_FORMAT_FLV; } }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public float FrameRate { get; private set; }
    }
}
