/*
 * Mouse events move a private state through SetState, and OnPaint asks CurrentImage which picture
 * fits that state. SetState repaints only when the state really changes. Enabled is not kept in
 * the state but read at paint time, so disabling shows the inactive image, and re-enabling brings
 * back whatever state the mouse left. Painting clears to the parent's colour, then draws the image
 * stretched or centred.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// A button drawn with one image per state (BtnState). Focused uses ImageFocused when set. A
    /// state with no image falls back to ImageNormal, and with no image at all the button draws
    /// as a plain button.
    /// </summary>
    public class BitmapButton : Button
    {
        /// <summary>
        /// Holds only the mouse state, never the disabled look, which comes from Enabled.
        /// </summary>
        private BtnState _state = BtnState.Normal;

        public Image ImageNormal { get; set; }
        public Image ImageFocused { get; set; }
        public Image ImageInactive { get; set; }
        public Image ImageMouseOver { get; set; }
        public Image ImagePressed { get; set; }
        /// <summary>Moves the image one pixel right and down while pressed.</summary>
        public bool OffsetPressedContent { get; set; }
        /// <summary>Draws the image over the whole button instead of centred at its own size.</summary>
        public bool StretchImage { get; set; }

        private Image CurrentImage
        {
            get
            {
                Image image = null;
                switch (Enabled ? _state : BtnState.Inactive)
                {
                    case BtnState.Inactive:
                        image = ImageInactive;
                        break;
                    case BtnState.MouseOver:
                        image = ImageMouseOver;
                        break;
                    case BtnState.Pushed:
                        image = ImagePressed;
                        break;
                    default:
                        // Any state other than Inactive, MouseOver or Pushed lands here and shows
                        // ImageFocused only while the control has focus.
                        image = Focused ? ImageFocused : null;
                        break;
                }
                return image ?? ImageNormal;
            }
        }

        private void SetState(BtnState state)
        {
            // Repeated mouse events for the same state cause no repaint.
            if (_state != state)
            {
                _state = state;
                Invalidate();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            SetState(BtnState.MouseOver);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetState(BtnState.Normal);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
                SetState(BtnState.Pushed);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Any mouse button's release ends Pushed, inside the client area with MouseOver and
            // outside with Normal.
            SetState(ClientRectangle.Contains(e.Location) ? BtnState.MouseOver : BtnState.Normal);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // The image can change here while _state stays the same, so SetState would not
            // repaint.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image image = CurrentImage;
            if (image == null)
            {
                base.OnPaint(e);
                return;
            }

            // Transparent parts of the image then show the container's colour, not the button
            // face.
            e.Graphics.Clear(Parent != null ? Parent.BackColor : BackColor);
            // A 100x40 button with an 80x30 image gives a rectangle at (10,5); a larger image gets
            // negative offsets and is cut on every side.
            Rectangle rect = StretchImage
                ? ClientRectangle
                : new Rectangle((Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
            if (OffsetPressedContent && _state == BtnState.Pushed)
                rect.Offset(1, 1);
            e.Graphics.DrawImage(image, rect);
        }
    }
}
