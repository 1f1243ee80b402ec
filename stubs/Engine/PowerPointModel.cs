// Part of the converter engine stand-in: the PowerPoint object model of the opened presentation,
// filled from what the engine read out of the .pptx.
namespace ixteNor
{
    using System.Linq;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;

    internal static class PowerPointModel
    {
        public static PowerPoint.Presentation Create(Deck deck)
        {
            return new PowerPoint.Presentation(deck.SlideList
                .Select(s => new PowerPoint.Slide(s.Index, s.HasTitle ? s.Title : null, s.AnimationCount)).ToList());
        }
    }
}
