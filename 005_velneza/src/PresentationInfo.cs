/*
 * Prints each slide's index, title text and count of main-sequence animations for the presentation
 * named on the command line. The file is opened through the converter, and its Presentation.Object
 * is cast to reach the PowerPoint object model. Any exception prints the converter's last error
 * description instead.
 */
using System;
using ixteNor;
using Microsoft.Office.Interop.PowerPoint;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;

namespace velneza
{
    class PresentationInfo
    {
        static void Main(string[] args)
        {
            // Exactly one argument, the input path, is expected; any other count prints usage and
            // exits.
            if (args.Length != 1)
            {
                Console.WriteLine("03_access_presentation.exe <input Ppt>");
                return;
            }

            PresentationConverter converter = new PresentationConverterClass();
            try
            {
                converter.OpenPresentation(args[0]);
                Microsoft.Office.Interop.PowerPoint.Presentation ppt = (Microsoft.Office.Interop.PowerPoint.Presentation)converter.Presentation.Object;
                foreach (Slide slide in ppt.Slides)
                {
                    Console.Write("Slide " + slide.SlideIndex + ": ");

                    // This is counted before the title check, so it is printed even for slides
                    // that have no title.
                    int animationCount = slide.TimeLine.MainSequence.Count;

                    // A slide with no title placeholder prints nothing before the comma, while a
                    // title without text prints "-".
                    if (slide.Shapes.HasTitle == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        Shape shape = slide.Shapes.Title;
                        if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue &&
                            shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            Console.Write(shape.TextFrame.TextRange.Text);
                        }
                        else
                        {
                            Console.Write("-");
                        }
                    }
                    Console.WriteLine(", " + animationCount + " animation(s)");
                }
                converter.Presentation.Close();
            }
            catch (Exception)
            {
                Console.WriteLine("Error: " + converter.LastErrorDescription);
            }
        }
    }
}
