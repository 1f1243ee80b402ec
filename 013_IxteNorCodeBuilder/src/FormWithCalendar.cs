/*
 * A borderless pop-up form with no taskbar entry that holds one MonthCalendar and reports the date
 * picked in it. Callers open it through Show(location, eventSender). Form_Load then sizes the form
 * to the calendar and applies the stored location again. Picking a date raises DateSelected and
 * then hides the form, while Escape or the calendar losing focus only hides it. Every hide raises
 * OnClose, and both events use the object passed to Show as their sender when that object is not
 * null.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace IxteNor.CodeBuilder
{
    class FormWithCalendar : Form
	{
        /// <summary>
        /// This nested delegate has the same name as System.Windows.Forms.DateRangeEventHandler and
        /// hides it inside the class, which is why the calendar subscription below spells out the
        /// full framework name.
        /// </summary>
        public delegate void DateRangeEventHandler(object sender, DateRangeEventArgs e);
        /// <summary>
        /// The add and remove accessors store handlers in m_dateSelected, so subscribers are called
        /// by monthCalendar_DateSelected with the substituted sender, not by the calendar itself.
        /// </summary>
        public event DateRangeEventHandler DateSelected
        {
            add { m_dateSelected += value; }
            remove { m_dateSelected -= value; }
        }


        /// <summary>
        /// Raised whenever the pop-up hides: on Escape, lost focus, or after a picked date has been
        /// reported through DateSelected.
        /// </summary>
        public event EventHandler OnClose
        {
            add { m_onClose += value; }
            remove { m_onClose -= value; }
        }

        public FormWithCalendar()
        {
            // Paired with ResumeLayout(false) at the end, so the controls are laid out once rather
            // than after each property change.
            SuspendLayout();

            m_monthCalendar = new MonthCalendar();
            m_monthCalendar.Location = new Point(0, 0);
            // A limit of one lets the user select only a single day.
            m_monthCalendar.MaxSelectionCount = 1;
            m_monthCalendar.Name = "m_monthCalendar";
            m_monthCalendar.ShowToday = true;
            m_monthCalendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(monthCalendar_DateSelected);
            m_monthCalendar.LostFocus += new EventHandler(monthCalendar_LostFocus);
            m_monthCalendar.KeyDown += new KeyEventHandler(monthCalendar_KeyDown);
            m_monthCalendar.Visible = true; m_monthCalendar.Focus();
            this.Controls.Add(m_monthCalendar);
            AutoScaleMode = AutoScaleMode.None;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            // The form starts at zero size, and Form_Load later gives it the calendar's size.
            Size = new Size(0, 0);
            
            Load += new EventHandler(Form_Load);
            ResumeLayout(false);
        }


        /// <summary>
        /// eventSender may be null, in which case DateSelected handlers receive the calendar as
        /// sender and OnClose handlers receive this form.
        /// </summary>
        public void Show(Point location, object eventSender)
        {            
            m_eventSender = eventSender;
            m_location = location;
            Location = location;
            base.Show();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            Size = m_monthCalendar.Size;
            // The point stored by Show is applied again here, after the form has been created.
            Location = m_location;
        }

        private void monthCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            if (m_dateSelected != null)
            {
                m_dateSelected(m_eventSender == null ? sender : m_eventSender, e);
            }
            
            // Hiding comes after the notification, so OnClose is raised after DateSelected.
            HideWindow();
        }
        private void monthCalendar_LostFocus(object sender, EventArgs e)
        {
            HideWindow();
        }
        private void monthCalendar_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                HideWindow();
            }
        }
        /// <summary>
        /// All three hide paths end up here, so OnClose is raised each time the pop-up closes.
        /// </summary>
        void HideWindow()
        {
            Hide(); if (m_onClose != null) m_onClose(m_eventSender == null ? this : m_eventSender, new EventArgs());
        }
        DateRangeEventHandler m_dateSelected;
        EventHandler m_onClose;
        MonthCalendar m_monthCalendar;
        Point m_location;
        object m_eventSender;

	}
}
