// Part of the converter engine stand-in: reads the few parts of a .pptx (Office Open XML) that
// the converter reports on, and serves them through the Presentation, Slides and Slide
// interfaces. Slide images are blank: nothing is rendered.
namespace ixteNor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Xml.Linq;

    internal class DeckVideo
    {
        public int Id;
        public string Path;
        public bool IsAudio;
        public float Left, Top, Width, Height;
        public int AnimationStepIndex = -1;
        public float DelayTime;
    }

    internal class DeckSlide : Slide
    {
        public int Id { get; set; }
        public int Index { get; set; }
        public string Title { get; set; } = "";
        public bool HasTitle;
        public int AnimationCount;
        public int ItemCount;
        public string Notes { get; set; } = "";
        public string BackgroundAudioFile { get; set; } = "";
        public string Text { get; set; } = "";
        public bool Hidden { get; set; }
        public List<DeckVideo> Videos = new List<DeckVideo>();

        public void SaveImage(string destinationFile, int Width, int Height, int quality = 75)
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(destinationFile)));
            using (Bitmap image = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(image))
                    g.Clear(Color.White);
                string extension = System.IO.Path.GetExtension(destinationFile).ToLowerInvariant();
                ImageFormat format = extension == ".jpg" || extension == ".jpeg" ? ImageFormat.Jpeg
                    : extension == ".bmp" ? ImageFormat.Bmp
                    : extension == ".gif" ? ImageFormat.Gif
                    : extension == ".wmf" ? ImageFormat.Wmf
                    : ImageFormat.Png;
                if (format == ImageFormat.Jpeg)
                {
                    ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                    EncoderParameters parameters = new EncoderParameters(1);
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                    image.Save(destinationFile, codec, parameters);
                }
                else
                    image.Save(destinationFile, format);
            }
        }

        public bool HasPresenter { get { return false; } }
        public Presenter Presenter { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public void RemovePresenter() { throw new NotSupportedException(); }
    }

    internal class ListOf<T> : IEnumerable
    {
        protected readonly List<T> items;
        public ListOf(List<T> items) { this.items = items; }
        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    internal class DeckSlides : ListOf<DeckSlide>, Slides
    {
        public DeckSlides(List<DeckSlide> slides) : base(slides) { }

        /// <summary>Slides are numbered from 1, as in PowerPoint.</summary>
        public Slide this[int Index] { get { return items[Index - 1]; } }

        public void SaveThumbnails(string destinationFolder, string filePrefix, ImageFileType Format, int Width, int Height, int quality = 75)
        {
            Directory.CreateDirectory(destinationFolder);
            string extension = Format.ToString().Substring(4).ToLowerInvariant();
            foreach (DeckSlide slide in items)
                slide.SaveImage(Path.Combine(destinationFolder, filePrefix + slide.Index + "." + extension), Width, Height, quality);
        }
    }

    internal class EngineExternalResource : ExternalResource
    {
        public ExternalResourceType Type { get; set; }
        public string Path { get; set; }
        public ExternalResourceStatus Status { get; set; }
    }

    internal class EngineExternalResources : ListOf<EngineExternalResource>, ExternalResources, PresentationInfo
    {
        public EngineExternalResources(List<EngineExternalResource> resources) : base(resources) { }
        public ExternalResource this[int Index] { get { return items[Index - 1]; } }
        public ExternalResources ExternalResources { get { return this; } }
    }

    internal class EngineBackgroundAudio : BackgroundAudioSettings
    {
        public string SourceFile { get; set; } = "";
        public bool LoopAudio { get; set; }
    }

    /// <summary>
    /// An opened presentation. Sizes are in points, as PowerPoint gives them.
    /// </summary>
    internal class Deck : Presentation
    {
        private const double EmuPerPoint = 12700;
        private static readonly XNamespace P = "http://schemas.openxmlformats.org/presentationml/2006/main";
        private static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";
        private static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private static readonly XNamespace Rel = "http://schemas.openxmlformats.org/package/2006/relationships";
        private static readonly XNamespace DC = "http://purl.org/dc/elements/1.1/";

        private readonly PresentationConverterClass owner;
        public string FileName;
        public List<DeckSlide> SlideList = new List<DeckSlide>();

        private Deck(PresentationConverterClass owner) { this.owner = owner; }

        public static Deck Open(string path, PresentationConverterClass owner)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                throw new FileNotFoundException("the file does not exist");
            Deck deck = new Deck(owner) { FileName = Path.GetFullPath(path) };
            using (ZipArchive zip = ZipFile.OpenRead(path))
            {
                XDocument presentation = Part(zip, "ppt/presentation.xml");
                XElement size = presentation.Root.Element(P + "sldSz");
                deck.SlideWidth = (int)Math.Round((double)size.Attribute("cx") / EmuPerPoint);
                deck.SlideHeight = (int)Math.Round((double)size.Attribute("cy") / EmuPerPoint);
                deck.Width = deck.SlideWidth;
                deck.Height = deck.SlideHeight;
                Dictionary<string, string> rels = Relations(zip, "ppt/presentation.xml");
                XElement list = presentation.Root.Element(P + "sldIdLst");
                foreach (XElement id in list == null ? Enumerable.Empty<XElement>() : list.Elements(P + "sldId"))
                {
                    string part = "ppt/" + rels[(string)id.Attribute(R + "id")];
                    DeckSlide slide = ReadSlide(zip, part, Path.GetDirectoryName(deck.FileName));
                    slide.Id = (int)id.Attribute("id");
                    slide.Index = deck.SlideList.Count + 1;
                    deck.SlideList.Add(slide);
                }
                ZipArchiveEntry core = zip.GetEntry("docProps/core.xml");
                string title = core == null ? null : (string)Part(zip, core.FullName).Descendants(DC + "title").FirstOrDefault();
                deck.Title = string.IsNullOrEmpty(title) ? Path.GetFileNameWithoutExtension(path) : title;
            }
            return deck;
        }

        private static XDocument Part(ZipArchive zip, string name)
        {
            ZipArchiveEntry entry = zip.GetEntry(name);
            if (entry == null)
                throw new InvalidDataException("the file is not a presentation (no " + name + ")");
            using (Stream stream = entry.Open())
                return XDocument.Load(stream);
        }

        /// <summary>Relationship id to target, for the part at the given path.</summary>
        private static Dictionary<string, string> Relations(ZipArchive zip, string part)
        {
            string name = Path.GetDirectoryName(part).Replace('\\', '/') + "/_rels/" + Path.GetFileName(part) + ".rels";
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (zip.GetEntry(name) != null)
                foreach (XElement r in Part(zip, name).Root.Elements(Rel + "Relationship"))
                    result[(string)r.Attribute("Id")] = (string)r.Attribute("Target");
            return result;
        }

        private static DeckSlide ReadSlide(ZipArchive zip, string part, string folder)
        {
            XDocument xml = Part(zip, part);
            Dictionary<string, string> rels = Relations(zip, part);
            DeckSlide slide = new DeckSlide();
            XElement tree = xml.Root.Descendants(P + "spTree").FirstOrDefault();
            if (tree != null)
            {
                slide.ItemCount = tree.Elements().Count(e => e.Name == P + "sp" || e.Name == P + "pic" || e.Name == P + "graphicFrame" || e.Name == P + "grpSp");
                XElement title = tree.Elements(P + "sp").FirstOrDefault(sp => sp.Descendants(P + "ph")
                    .Any(ph => (string)ph.Attribute("type") == "title" || (string)ph.Attribute("type") == "ctrTitle"));
                slide.HasTitle = title != null;
                if (title != null)
                    slide.Title = string.Concat(title.Descendants(A + "t").Select(t => t.Value));
                slide.Text = string.Join(" ", tree.Descendants(A + "t").Select(t => t.Value));
            }
            XElement main = xml.Root.Descendants(P + "cTn").FirstOrDefault(c => (string)c.Attribute("nodeType") == "mainSeq");
            List<XElement> steps = main == null ? new List<XElement>() : main.Element(P + "childTnLst").Elements(P + "par").ToList();
            if (main != null)
                slide.AnimationCount = main.Descendants(P + "cTn").Count(c => c.Attribute("presetClass") != null);
            foreach (XElement media in xml.Root.Descendants().Where(e => e.Name == A + "videoFile" || e.Name == A + "audioFile"))
            {
                XElement shape = media.Ancestors().First(e => e.Name == P + "pic" || e.Name == P + "sp");
                string target;
                if (!rels.TryGetValue((string)media.Attribute(R + "link") ?? "", out target))
                    continue;
                DeckVideo video = new DeckVideo { IsAudio = media.Name == A + "audioFile" };
                video.Id = (int?)shape.Descendants(P + "cNvPr").First().Attribute("id") ?? 0;
                video.Path = Uri.IsWellFormedUriString(target, UriKind.Absolute) ? new Uri(target).LocalPath : target;
                XElement xfrm = shape.Descendants(A + "xfrm").FirstOrDefault();
                if (xfrm != null)
                {
                    video.Left = (float)((double)xfrm.Element(A + "off").Attribute("x") / EmuPerPoint);
                    video.Top = (float)((double)xfrm.Element(A + "off").Attribute("y") / EmuPerPoint);
                    video.Width = (float)((double)xfrm.Element(A + "ext").Attribute("cx") / EmuPerPoint);
                    video.Height = (float)((double)xfrm.Element(A + "ext").Attribute("cy") / EmuPerPoint);
                }
                for (int i = 0; i < steps.Count; i++)
                {
                    XElement effect = steps[i].Descendants(P + "cTn").FirstOrDefault(c => c.Attribute("presetClass") != null &&
                        c.Descendants(P + "spTgt").Any(t => (string)t.Attribute("spid") == video.Id.ToString()));
                    if (effect != null)
                    {
                        video.AnimationStepIndex = i;
                        video.DelayTime = ParseDelay(effect);
                        break;
                    }
                }
                slide.Videos.Add(video);
            }
            return slide;
        }

        private static float ParseDelay(XElement effect)
        {
            int delay;
            return int.TryParse((string)effect.Attribute("delay"), out delay) ? delay / 1000f : 0;
        }

        /// <summary>
        /// The slides a range names: missing, null or empty means every slide; otherwise slide
        /// numbers and ranges such as "1-3,5". Null when the range cannot be read.
        /// </summary>
        public List<DeckSlide> Select(object range)
        {
            if (range == null || range == Type.Missing || range is System.Reflection.Missing || (range as string) == "")
                return new List<DeckSlide>(SlideList);
            List<DeckSlide> result = new List<DeckSlide>();
            foreach (string part in System.Convert.ToString(range).Split(','))
            {
                string[] bounds = part.Split('-');
                int first, last;
                if (bounds.Length > 2 || !int.TryParse(bounds[0].Trim(), out first))
                    return null;
                if (bounds.Length == 1)
                    last = first;
                else if (!int.TryParse(bounds[1].Trim(), out last))
                    return null;
                if (first < 1 || last > SlideList.Count || first > last)
                    return null;
                for (int i = first; i <= last; i++)
                    if (!result.Contains(SlideList[i - 1]))
                        result.Add(SlideList[i - 1]);
            }
            return result;
        }

        public int SlideWidth { get; set; }
        public int SlideHeight { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string Title { get; set; }
        public string XmlContentFile { get; set; } = "";
        public BackgroundAudioSettings BackgroundAudio { get; } = new EngineBackgroundAudio();
        public Slides Slides { get { return new DeckSlides(SlideList); } }
        public object Object { get { return PowerPointModel.Create(this); } }

        public void Close()
        {
            owner.ClosePresentation();
        }

        /// <summary>
        /// Lists the linked media of the slides in range, each with where it was found: by its
        /// absolute path, by its path relative to the presentation's folder, or not at all.
        /// </summary>
        public PresentationInfo Scan(PresentationScanFlag scanMode, object slideRange)
        {
            List<DeckSlide> slides = Select(slideRange);
            if (slides == null)
                owner.Fail("Invalid slide range: " + slideRange);
            string folder = Path.GetDirectoryName(FileName);
            List<EngineExternalResource> found = new List<EngineExternalResource>();
            foreach (DeckVideo media in slides.SelectMany(s => s.Videos))
            {
                ExternalResourceStatus status = ExternalResourceStatus.ERS_NOT_FOUND;
                if (Path.IsPathRooted(media.Path) && File.Exists(media.Path))
                    status = ExternalResourceStatus.ERS_FOUND_BY_ABSOLUTE_PATH;
                else if (File.Exists(Path.Combine(folder, Path.IsPathRooted(media.Path) ? Path.GetFileName(media.Path) : media.Path)))
                    status = ExternalResourceStatus.ERS_FOUND_BY_RELATIVE_PATH;
                found.Add(new EngineExternalResource
                {
                    Type = media.IsAudio ? ExternalResourceType.ERT_SOUND_SHAPE : ExternalResourceType.ERT_VIDEO_SHAPE,
                    Path = media.Path,
                    Status = status
                });
            }
            return new EngineExternalResources(found);
        }

        public Presenter DefaultPresenter { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public bool HasDefaultPresenter { get { return false; } }
        public Presenters Presenters { get { throw new NotSupportedException(); } }
        public void RemoveDefaultPresenter() { throw new NotSupportedException(); }
    }
}
