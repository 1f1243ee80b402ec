using System;
using Microsoft.Office.Interop.PowerPoint;
using ixteNor;
using Presentation = Microsoft.Office.Interop.PowerPoint.Presentation;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;

namespace velneza
{
    /// <summary>
    /// Console entry point: opens the one presentation named on the command line and prints one
    /// line per slide with its number, title text and animation count.
    /// </summary>
    class PresentationInfo
    {
        static void Main(string[] args)
        {
            // Exactly one argument is required; otherwise the usage line is printed and nothing is
            // opened.
            if (args.Length != 1)
            {
                Console.WriteLine("03_access_presentation.exe <input Ppt>");
                return;
            }

            PresentationConverter presentationConverter = new PresentationConverter();
            try
            {
                // Load the PowerPoint presentation
                presentationConverter.OpenPresentation(args[0]);

                // Get Presentation COM object eligible for automation via PowerPoint API
                Presentation presentation = (Presentation)presentationConverter.Presentation.Object;


                // Iterate through all slides and write the info to the console
                foreach (Slide slide in presentation.Slides)
                {
                    // SlideIndex counts from 1
                    Console.Write("Slide " + slide.SlideIndex + ": ");
                    // TimeLine.MainSequence is the sequence of animation objects on the slide
                    int animationsCount = slide.TimeLine.MainSequence.Count;
                    // Write the title of the slide to the console
                    if (slide.Shapes.HasTitle == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        Shape title = slide.Shapes.Title;
                        if (title.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue &&
                            title.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            Console.Write(title.TextFrame.TextRange.Text);
                        }
                        else
                        {
                            // A title shape that exists but has no text frame or empty text prints
                            // a dash.
                            Console.Write("-");
                        }
                    }
                    // A slide with no title placeholder prints nothing before the comma, so the
                    // line reads "Slide N: , K animation(s)"; the dash appears only for a title
                    // without text.
                    Console.WriteLine(", " + animationsCount + " animation(s)");
                }
                presentationConverter.Presentation.Close();
            }
            catch (Exception)
            {
                // Any failure is reported through the converter's last error description, not the
                // exception's own message.
                Console.WriteLine("Error: " + presentationConverter.LastErrorDescription);
            }
        }
    }
}
