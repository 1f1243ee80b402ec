// Stand-in for the PowerPoint object model (a host program, not rebuilt; no package serves its
// interop types): only the members the samples call. The converter engine stand-in fills it from
// the opened .pptx.
namespace Microsoft.Office.Core
{
    /// <summary>
    /// Only two values are defined here. Office's MsoTriState also has msoCTrue, msoTriStateMixed
    /// and msoTriStateToggle.
    /// </summary>
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    using System.Collections;
    using System.Collections.Generic;
    using Microsoft.Office.Core;

    public class Presentation
    {
        public Presentation(List<Slide> slides) { Slides = new Slides(slides); }
        public Slides Slides { get; private set; }
    }

    public class Slides : IEnumerable
    {
        private readonly List<Slide> slides;
        public Slides(List<Slide> slides) { this.slides = slides; }
        public int Count { get { return slides.Count; } }
        public IEnumerator GetEnumerator() { return slides.GetEnumerator(); }
    }

    public class Slide
    {
        /// <summary>A slide without a title placeholder has a null title.</summary>
        public Slide(int slideIndex, string title, int animationCount)
        {
            SlideIndex = slideIndex;
            TimeLine = new TimeLine { MainSequence = new Sequence(animationCount) };
            Shapes = new Shapes(title == null ? null : new Shape(title));
        }
        public int SlideIndex { get; private set; }
        public TimeLine TimeLine { get; private set; }
        public Shapes Shapes { get; private set; }
    }

    public class TimeLine
    {
        public Sequence MainSequence { get; internal set; }
    }

    public class Sequence
    {
        public Sequence(int count) { Count = count; }
        public int Count { get; private set; }
    }

    public class Shapes
    {
        public Shapes(Shape title) { Title = title; }
        public MsoTriState HasTitle { get { return Title == null ? MsoTriState.msoFalse : MsoTriState.msoTrue; } }
        /// <summary>
        /// This gives null when the slide has no title, unlike PowerPoint, which raises an error
        /// there. Callers should test HasTitle first.
        /// </summary>
        public Shape Title { get; private set; }
    }

    public class Shape
    {
        public Shape(string text) { TextFrame = new TextFrame(text); }
        public MsoTriState HasTextFrame { get { return MsoTriState.msoTrue; } }
        public TextFrame TextFrame { get; private set; }
    }

    public class TextFrame
    {
        public TextFrame(string text) { TextRange = new TextRange { Text = text }; }
        public MsoTriState HasText { get { return TextRange.Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public TextRange TextRange { get; private set; }
    }

    public class TextRange
    {
        public string Text { get; internal set; }
    }
}
