/*
 * Runs the sample programs and the converter library against generated decks and checks their
 * output. Most tests build a deck with Pptx, run a sample's entry point through Program.Run and
 * compare the printed text or the SWF files it produced. SwfFrameCount reads the frame count
 * straight from an uncompressed SWF header, so a test can check for one frame per slide. Two tests
 * drive PresentationConverter directly: one checks that video plugins can skip an object, the
 * other that removed event handlers are no longer called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ixteNor;
using Xunit;

namespace Tests
{
    public class SampleTests
    {
        /// <summary>
        /// Parses an uncompressed SWF header: the "FWS" signature, the file length at byte 4, then
        /// a RECT whose first 5 bits give the bit width of its four fields, then a 2-byte frame
        /// rate and the 2-byte frame count. With a width of 15 the RECT takes (5+60+7)/8 = 9 bytes
        /// and the count sits at byte 19.
        /// </summary>
        static int SwfFrameCount(string path)
        {
            byte[] swf = File.ReadAllBytes(path);
            Assert.Equal("FWS", System.Text.Encoding.ASCII.GetString(swf, 0, 3));
            Assert.Equal(swf.Length, BitConverter.ToInt32(swf, 4));
            int rectBytes = (5 + 4 * (swf[8] >> 3) + 7) / 8;
            return BitConverter.ToUInt16(swf, 8 + rectBytes + 2);
        }

        [Fact]
        public void SimpleConversionWritesOneFramePerSlide()
        {
            string deck = Pptx.Titled("One", "Two", "Three");
            string swf = Path.Combine(Path.GetDirectoryName(deck), "out.swf");
            // The simple sample prints nothing on success, and three titled slides give three
            // frames.
            Assert.Equal("", Program.Run("002_velneza", "01_simple.exe", deck, swf));
            Assert.Equal(3, SwfFrameCount(swf));
        }

        [Fact]
        public void MissingDeckPrintsTheEngineError()
        {
            // The file name sits in a new empty folder, so it does not exist.
            string missing = Path.Combine(Pptx.TempDir(), "missing.pptx");
            string output = Program.Run("006_velneza", "01_simple.exe", missing, missing + ".swf");
            Assert.StartsWith("Error: Cannot open presentation", output);
            Assert.Contains("missing.pptx", output);
        }

        [Fact]
        public void SeparateSlidesWithAndWithoutPrefix()
        {
            string deck = Pptx.Titled("One", "Two", "Three");
            string folder = Path.Combine(Path.GetDirectoryName(deck), "plain");
            // Without a prefix argument the files are numbered from 001.swf upward; the second run
            // passes "p_" as a fourth argument, and each separate file holds a single frame.
            Program.Run("003_velneza", "04_separate_flash_slides.exe", deck, folder);
            Assert.Equal(new[] { "001.swf", "002.swf", "003.swf" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            string prefixed = Path.Combine(Path.GetDirectoryName(deck), "prefixed");
            Program.Run("010_velneza", "04_separate_flash_slides.exe", deck, prefixed, "p_");
            Assert.Equal(new[] { "p_001.swf", "p_002.swf", "p_003.swf" }, Directory.GetFiles(prefixed).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(1, SwfFrameCount(Path.Combine(prefixed, "p_002.swf")));
        }

        [Fact]
        public void SkinListsPrintEverySkinDataFile()
        {
            // One skin is expected per file in data/skins beside the assembly that defines Skin,
            // and both samples must print one "Skin \tname: " line for each.
            int files = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(Skin).Assembly.Location), "data", "skins")).Length;
            string withAlias = Program.Run("007_velneza", "007_velneza.exe");
            Assert.Equal(files, withAlias.Split('\n').Count(l => l.StartsWith("Skin \tname: ")));
            Assert.Contains("id: \"nullAs3\"\n\talias: \"none\", Flash Player Version: 10", withAlias);
            string plain = Program.Run("011_velneza", "011_velneza.exe");
            Assert.Equal(files, plain.Split('\n').Count(l => l.StartsWith("Skin \tname: ")));
        }

        [Fact]
        public void SlideListShowsTitlesAndAnimations()
        {
            string deck = Pptx.Write(new TestSlide { Title = "Hello", Animations = 2 }, new TestSlide { Title = "" }, new TestSlide());
            // An empty title prints "-", while a slide with no title placeholder prints nothing
            // before the comma.
            string expected = "Slide 1: Hello, 2 animation(s)\nSlide 2: -, 0 animation(s)\nSlide 3: , 0 animation(s)\n";
            Assert.Equal(expected, Program.Run("005_velneza", "03_access_presentation.exe", deck));
            Assert.Equal(expected, Program.Run("008_velneza", "03_access_presentation.exe", deck));
        }

        [Fact]
        public void VideoSamplePrintsEveryVideo()
        {
            TestSlide first = new TestSlide { Title = "A", Animations = 1 };
            first.Videos.Add(new[] { "intro.mp4", "10", "20", "300", "200" });
            TestSlide second = new TestSlide { Title = "B" };
            second.Videos.Add(new[] { "outro.mp4", "40", "50", "160", "120" });
            string deck = Pptx.Write(first, second);
            string swf = Path.Combine(Path.GetDirectoryName(deck), "video.swf");
            string output = Program.Run("001_velneza", "07_video.exe", deck, swf);
            string[] blocks = output.Split(new[] { "---Processing a new video object---\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, blocks.Length);
            // The first slide's single animation targets its video, so that video is step 0 with
            // delay 0; the second slide has no animations, giving step -1. Slide ids 256 and 257
            // and the point values come back exactly as written.
            Assert.Contains("SlideId: 256\n  Position: 10; 20\n  Dimensions: 300 x 200\n  AnimationStep: 0\n  Delay time: 0\n", blocks[0]);
            Assert.Contains("SlideId: 257\n  Position: 40; 50\n  Dimensions: 160 x 120\n  AnimationStep: -1\n", blocks[1]);
            Assert.True(File.Exists(swf));
        }

        /// <summary>
        /// Acts as both video plugins: it skips the object whose path is skip.mp4, and it records
        /// each conversion instead of converting, reporting success.
        /// </summary>
        class Skipper : VideoObjectProcessor, VideoConverter
        {
            public List<string> Converted = new List<string>();
            public VideoObjectProcessingResult ProcessVideoObject(VideoObjectInfo videoObject)
            {
                return videoObject.Path == "skip.mp4" ? VideoObjectProcessingResult.VOPR_SKIP_THIS_OBJECT : VideoObjectProcessingResult.VOPR_PROCEED_WITH_THIS_OBJECT;
            }
            public VideoConversionResult ConvertVideo(string sourceFilePath, string destinationFilePath, VideoParameters VideoParameters)
            {
                Converted.Add(sourceFilePath + " " + VideoParameters.Width + "x" + VideoParameters.Height);
                return VideoConversionResult.VCR_SUCCESS;
            }
        }

        [Fact]
        public void SkippedVideoIsNotConverted()
        {
            TestSlide slide = new TestSlide();
            slide.Videos.Add(new[] { "skip.mp4", "0", "0", "100", "100" });
            slide.Videos.Add(new[] { "keep.mp4", "0", "0", "320", "240" });
            string deck = Pptx.Write(slide);
            PresentationConverter converter = new PresentationConverter();
            Skipper plugin = new Skipper();
            converter.Plugins.VideoPlugins.CustomVideoObjectProcessor = plugin;
            converter.Plugins.VideoPlugins.CustomVideoConverter = plugin;
            converter.OpenPresentation(deck);
            converter.GenerateSolidPresentation(deck + ".swf", "", "");
            // Only the kept video reaches the converter, with the size given in the deck.
            Assert.Equal(new[] { "keep.mp4 320x240" }, plugin.Converted);
        }

        [Fact]
        public void EventSamplePrintsTheConversionStages()
        {
            string deck = Pptx.Titled("One", "Two");
            string output = Program.Run("009_velneza", "009_velneza.exe", deck, deck + ".swf");
            // Indented and blank lines are dropped, leaving only the stage messages, which must
            // appear in this order with one line per slide.
            string[] lines = output.Split('\n').Where(l => !l.StartsWith("  ") && l.Length > 0).ToArray();
            Assert.Equal(new[] { "Conversion started", "Data collecting started", "Processing slide 1 / 2", "Processing slide 2 / 2",
                "Data collecting finished", "Data processing started", "Data processing finished",
                "SWF file writing started", "SWF file writing finished", "Conversion finished" }, lines);
            Assert.True(File.Exists(deck + ".swf"));
        }

        [Fact]
        public void RemovedHandlersAreNotCalled()
        {
            string deck = Pptx.Titled("One");
            PresentationConverter converter = new PresentationConverter();
            int started = 0, finished = 0;
            _ixteNorEvents_OnStartConversionEventHandler onStart = mode => started++;
            _ixteNorEvents_OnFinishConversionEventHandler onFinish = () => finished++;
            converter.OnStartConversion += onStart;
            converter.OnFinishConversion += onFinish;
            converter.OpenPresentation(deck);
            converter.GenerateSolidPresentation(deck + ".swf", "", "");
            converter.OnStartConversion -= onStart;
            converter.OnFinishConversion -= onFinish;
            // This second conversion runs after both handlers are removed, so each counter must
            // stay at 1.
            converter.GenerateSolidPresentation(deck + ".swf", "", "");
            Assert.Equal(1, started);
            Assert.Equal(1, finished);
        }
    }
}
