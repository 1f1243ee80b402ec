/*
 * Creates throwaway test inputs and runs sample programs in-process. Pptx zips a minimal
 * presentation: presentation.xml lists one slide id per TestSlide, and its relationships point to
 * slides/slideN.xml. Each slide carries an optional title placeholder, video pictures with
 * external links and an optional timing tree of entrance animations. Program loads a built
 * executable, calls its entry point with the given arguments and returns the console text it
 * wrote, so tests can compare a sample's output as a string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Tests
{
    /// <summary>A slide of a test deck: title (null: no title placeholder), animations, linked videos.</summary>
    public class TestSlide
    {
        public string Title;
        public int Animations;
        public List<string[]> Videos = new List<string[]>();   // target, left, top, width, height (points)
    }

    /// <summary>Builds small .pptx files with the few parts the engine reads.</summary>
    public static class Pptx
    {
        const string Ns = "xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";
        const string RelNs = "xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"";

        /// <summary>
        /// Each call returns a new empty folder under the system temp path, named by a fresh GUID,
        /// so tests do not share files.
        /// </summary>
        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ixtests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Titled(params string[] titles)
        {
            return Write(titles.Select(t => new TestSlide { Title = t }).ToArray());
        }

        /// <summary>
        /// Writes deck.pptx into a new temp folder and returns its path. Slide i (counting from 0)
        /// gets id 256+i and relationship rId(i+1) pointing at slides/slide(i+1).xml, so a
        /// three-slide deck has ids 256, 257 and 258.
        /// </summary>
        public static string Write(params TestSlide[] slides)
        {
            string path = Path.Combine(TempDir(), "deck.pptx");
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                string ids = string.Concat(slides.Select((s, i) => $"<p:sldId id=\"{256 + i}\" r:id=\"rId{i + 1}\"/>"));
                Put(zip, "ppt/presentation.xml", $"<p:presentation {Ns}><p:sldIdLst>{ids}</p:sldIdLst><p:sldSz cx=\"9144000\" cy=\"6858000\"/></p:presentation>");
                Put(zip, "ppt/_rels/presentation.xml.rels", $"<Relationships {RelNs}>" +
                    string.Concat(slides.Select((s, i) => $"<Relationship Id=\"rId{i + 1}\" Type=\"slide\" Target=\"slides/slide{i + 1}.xml\"/>")) + "</Relationships>");
                for (int i = 0; i < slides.Length; i++)
                {
                    TestSlide s = slides[i];
                    StringBuilder shapes = new StringBuilder(), rels = new StringBuilder(), anims = new StringBuilder();
                    // A null title omits the placeholder entirely; an empty title keeps the
                    // placeholder with an empty paragraph and no text run.
                    if (s.Title != null)
                        shapes.Append("<p:sp><p:nvSpPr><p:cNvPr id=\"2\" name=\"Title\"/><p:cNvSpPr/><p:nvPr><p:ph type=\"title\"/></p:nvPr></p:nvSpPr><p:txBody><a:p>" +
                            (s.Title.Length > 0 ? $"<a:r><a:t>{s.Title}</a:t></a:r>" : "") + "</a:p></p:txBody></p:sp>");
                    // Each video becomes a picture shape with id 10+j, linked through the external
                    // relationship rIdVj; its position and size are given in points and converted
                    // to EMU.
                    for (int j = 0; j < s.Videos.Count; j++)
                    {
                        string[] v = s.Videos[j];
                        shapes.Append($"<p:pic><p:nvPicPr><p:cNvPr id=\"{10 + j}\" name=\"Video\"/><p:cNvPicPr/><p:nvPr><a:videoFile r:link=\"rIdV{j}\"/></p:nvPr></p:nvPicPr>" +
                            $"<p:spPr><a:xfrm><a:off x=\"{Emu(v[1])}\" y=\"{Emu(v[2])}\"/><a:ext cx=\"{Emu(v[3])}\" cy=\"{Emu(v[4])}\"/></a:xfrm></p:spPr></p:pic>");
                        rels.Append($"<Relationship Id=\"rIdV{j}\" Type=\"video\" Target=\"{v[0]}\" TargetMode=\"External\"/>");
                    }
                    for (int k = 0; k < s.Animations; k++)
                    {
                        // Animation k targets video shape 10+k while such a video exists, and
                        // otherwise the title id 2; with one video and two animations the targets
                        // are 10 and 2.
                        int target = k < s.Videos.Count ? 10 + k : 2;
                        // Each animation is an entrance set under its own outer and inner time
                        // nodes (ids 100+k and 200+k) with a delay of 500*k, so the third one has
                        // delay 1000.
                        anims.Append($"<p:par><p:cTn id=\"{100 + k}\"><p:childTnLst><p:par><p:cTn id=\"{200 + k}\" presetClass=\"entr\" delay=\"{500 * k}\"><p:childTnLst>" +
                            $"<p:set><p:cBhvr><p:tgtEl><p:spTgt spid=\"{target}\"/></p:tgtEl></p:cBhvr></p:set></p:childTnLst></p:cTn></p:par></p:childTnLst></p:cTn></p:par>");
                    }
                    string timing = s.Animations == 0 ? "" : "<p:timing><p:tnLst><p:par><p:cTn id=\"1\" nodeType=\"tmRoot\"><p:childTnLst><p:seq><p:cTn id=\"3\" nodeType=\"mainSeq\"><p:childTnLst>" +
                        anims + "</p:childTnLst></p:cTn></p:seq></p:childTnLst></p:cTn></p:par></p:tnLst></p:timing>";
                    Put(zip, $"ppt/slides/slide{i + 1}.xml", $"<p:sld {Ns}><p:cSld><p:spTree>{shapes}</p:spTree></p:cSld>{timing}</p:sld>");
                    // The relationships part is written only when the slide has videos.
                    if (rels.Length > 0)
                        Put(zip, $"ppt/slides/_rels/slide{i + 1}.xml.rels", $"<Relationships {RelNs}>{rels}</Relationships>");
                }
            }
            return path;
        }

        /// <summary>
        /// Converts points to EMU at 12700 per point, so "10" becomes 127000; a non-integer string
        /// makes long.Parse throw.
        /// </summary>
        static long Emu(string points) { return long.Parse(points) * 12700; }

        /// <summary>
        /// Disposing the writer closes the entry, which has to happen before the next entry is
        /// created, since a zip in Create mode allows only one open entry.
        /// </summary>
        static void Put(ZipArchive zip, string name, string text)
        {
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open()))
                writer.Write(text);
        }
    }

    /// <summary>Runs a console program's Main from its build output and returns what it printed.</summary>
    public static class Program
    {
        /// <summary>
        /// Console.Out is process-wide, so concurrent runs would capture each other's output; this
        /// lock serializes them.
        /// </summary>
        static readonly object ConsoleLock = new object();

        public static string Run(string project, string exe, params string[] args)
        {
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "..", ".."));
            Assembly assembly = Assembly.Load(File.ReadAllBytes(Path.Combine(root, "bin", project, exe)));
            lock (ConsoleLock)
            {
                TextWriter original = Console.Out;
                StringWriter output = new StringWriter();
                Console.SetOut(output);
                try
                {
                    // Main receives the argument array as its single parameter; if it throws, the
                    // exception propagates wrapped in TargetInvocationException after the finally
                    // block restores the console.
                    assembly.EntryPoint.Invoke(null, new object[] { args });
                }
                finally
                {
                    Console.SetOut(original);
                }
                // Line endings are normalized to \n so expected strings can use \n alone.
                return output.ToString().Replace("\r\n", "\n");
            }
        }
    }
}
