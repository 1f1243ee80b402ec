/*
 * Checks the three generated panes, command line, C# and Visual Basic, against settings changed
 * through the window, and proves the generated source compiles. Pane brings a tab forward and
 * reads the rich text box at the same index. C# is compiled in memory with CodeDom against
 * System.dll and ixteNor.dll and, in the first test, run to write the SWF; Visual Basic is
 * compiled with Roslyn only to check for errors. The last test calls the slide range parser
 * directly.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxteNor.CodeBuilder;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.VisualBasic;
using Microsoft.CSharp;
using Xunit;

namespace Tests
{
    [Collection("Builder")]
    public class GeneratedCodeTests
    {
        static readonly string IxteNorDll = Path.Combine(Ui.Root, "bin", "004_ixteNor", "ixteNor.dll");

        static string Pane(Form form, int tab)
        {
            Ui.Focus<TabControl>(form, "tabControlSourceGenearator").SelectedIndex = tab;
            // Tab 0 is the command line, 1 is C#, 2 is Visual Basic.
            return Ui.Get<RichTextBox>(form, new[] { "richTextBoxConsoleCode", "richTextBoxSharpCode", "richTextBoxVisualBasicCode" }[tab]).Text;
        }

        /// <summary>
        /// Writes a blank 8 by 8 PNG to a new temp folder for use as a watermark.
        /// </summary>
        static string Png()
        {
            string path = Path.Combine(Pptx.TempDir(), "mark.png");
            using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(8, 8))
                image.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        static System.Reflection.Assembly CompileCSharp(string code)
        {
            // GenerateExecutable makes the generated Main the assembly's EntryPoint.
            CompilerParameters options = new CompilerParameters(new[] { "System.dll", IxteNorDll }) { GenerateInMemory = true, GenerateExecutable = true };
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, code);
            // Warnings pass; errors are listed as text so a failure shows them.
            Assert.Empty(results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString()));
            return results.CompiledAssembly;
        }

        /// <summary>Compiles as a VB project does, with its default imports of System and Microsoft.VisualBasic.</summary>
        static void CompileVisualBasic(string code)
        {
            // References come from the folder of the running mscorlib.
            string mono = Path.GetDirectoryName(typeof(object).Assembly.Location);
            VisualBasicCompilation compilation = VisualBasicCompilation.Create("Generated",
                new[] { VisualBasicSyntaxTree.ParseText(code) },
                new[] { "mscorlib.dll", "System.dll", "Microsoft.VisualBasic.dll" }.Select(f => MetadataReference.CreateFromFile(Path.Combine(mono, f)))
                    .Concat(new[] { MetadataReference.CreateFromFile(IxteNorDll) }),
                new VisualBasicCompilationOptions(OutputKind.ConsoleApplication,
                    globalImports: GlobalImport.Parse("System", "Microsoft.VisualBasic")));
            // Emitted into memory only to collect diagnostics; any error fails the test.
            using (MemoryStream output = new MemoryStream())
                Assert.Empty(compilation.Emit(output).Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error).Select(d => d.ToString()));
        }

        [Fact]
        public void OpenedDeckAndChangedSettingsShowInTheCodeAndTheCSharpConverts()
        {
            string deck = Pptx.Titled("One", "Two", "Three");
            string swf = Path.ChangeExtension(deck, "swf");
            string mark = Png();
            Ui.Run(() =>
            {
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    Ui.Call(form, "OpenPresentation", deck);
                    // Unchanged settings give the executable, --solid, the deck and an SWF of the
                    // same name beside it.
                    Assert.Equal("ixteNorSDK.exe --solid " + deck + " " + swf, Pane(form, 0));

                    Ui.Focus<TextBox>(form, "textBoxTitle").Text = "Changed";
                    Ui.Focus<TextBox>(form, "textBoxExportRange").Text = "1-2";
                    Ui.Focus<ComboBox>(form, "comboBoxPlayerSkin").SelectedIndex = 2;
                    // The watermark path is set straight on the settings; ticking Add then brings
                    // "-wm" into the code.
                    Ui.Get<iSConverter>(form, "IxteNorConverter").Settings.Protection.Watermark.Path = mark;   // as the file dialog sets it
                    Ui.Focus<CheckBox>(form, "checkBoxWatermarkAdd").Checked = true;
                    // Switches follow in this order: skin, range, then watermark.
                    Assert.Equal("ixteNorSDK.exe --solid " + deck + " " + swf + " --skin fullAs3 -r 1-2 -wm " + mark, Pane(form, 0));

                    string csharp = Pane(form, 1);
                    Assert.Contains("converter.Presentation.Title = \"Changed\";", csharp);
                    Ui.Click(form, "buttonCopyCSharp_Click", "buttonCopyCSharp");
                    // The copy button puts exactly the C# pane's text on the clipboard.
                    Assert.Equal(csharp, Clipboard.GetText());
                    CompileVisualBasic(Pane(form, 2));

                    // Main is run with no arguments, and the generated program itself must write
                    // the SWF.
                    CompileCSharp(csharp).EntryPoint.Invoke(null, new object[] { new string[0] });
                    Assert.True(File.Exists(swf));
                }
            });
        }

        [Fact]
        public void GeneratedCodeWithEventsCompilesInEveryOutputMode()
        {
            string deck = Pptx.Titled("One", "Two");
            Ui.Run(() =>
            {
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    Ui.Call(form, "OpenPresentation", deck);
                    Ui.Focus<CheckBox>(form, "checkBoxEventsCSharp").Checked = true;
                    Ui.Focus<CheckBox>(form, "checkBoxVerbose").Checked = true;
                    // Each output mode is chosen in turn, and both languages must compile in each
                    // with events and verbose output on.
                    foreach (string mode in new[] { "CompoudSlides", "StandaloneSlides", "Thumbnails", "ScanPresentation" })
                    {
                        Ui.Focus<RadioButton>(form, "radioButton" + mode).Checked = true;
                        CompileCSharp(Pane(form, 1));
                        CompileVisualBasic(Pane(form, 2));
                    }
                    // Scan mode, chosen last, puts "--scan" and the deck on the command line.
                    Assert.Contains("--scan " + deck, Pane(form, 0));
                }
            });
        }

        [Fact]
        public void RangeParsingTakesAscendingSlidesWithinTheDeck()
        {
            SlidesRange range = new SlidesRange();
            // With three slides, "3, 1-2" keeps the order written: 3, 1, 2.
            Assert.True(range.ParseRange("3, 1-2", 3));
            Assert.Equal(new[] { 3, 1, 2 }, range.SlideNumbers);
            // Refused: a descending range, a slide past the deck, zero, letters, a double dash and
            // an empty string.
            foreach (string bad in new[] { "2-1", "4", "0", "1-x", "a", "1--2", "" })
                Assert.False(new SlidesRange().ParseRange(bad, 3), bad);
        }
    }
}
