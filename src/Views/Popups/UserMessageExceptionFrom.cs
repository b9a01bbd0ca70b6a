/*
 * A popup that shows an exception's message, with a Details button that reveals a details panel
 * and, inside it, a Tech info button for a technical-info panel. Bind copies the exception's texts
 * into labels. Load applies the starting visibility and height. Each button flips one of two
 * shared flags, recomputes the form height, and then updates the matching panel's visibility.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Flow6.Library.Exceptions;

namespace ElbeRix.Flow.Client.CE2.Views.Popups
{
    public partial class UserMessageExceptionFrom : Form
    {
        /// <summary>
        /// Both flags are backed by fields in the designer part and start false, so the form opens
        /// collapsed.
        /// </summary>
        private bool ShowDetails { get { return _showDetails; } set { _showDetails = value; } }
        private bool ShowTechnicalInfo { get { return _showTechnicalInfo; } set { _showTechnicalInfo = value; } }

        public UserMessageExceptionFrom()
        {
            InitializeComponent();
            Load += UserMessageExceptionDialog_Load;
        }

        public void Bind(FlowClientUserMessageException userMessageException)
        {
            this.messageTextBox.Text = userMessageException.Message;
            this.messageTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.messageTextBox.TabStop = false;
            this.messageTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
            // The label is taller than its 50-pixel AutoScroll container, so long text scrolls
            // inside the container rather than enlarging the form.
            this.messageTextBox.Height = 200;
            this.detailsTextBox.Text = userMessageException.DetailText;
            this.detailsTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
            this.detailsButton.Visible = !String.IsNullOrEmpty(userMessageException.DetailText);
            this.detailsTextBox.Height = 230;
            this.technicalInfoTextBox.Text = userMessageException.TechnicalInfo;
            this.technicalInfoTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
            // A button is hidden when its text is null or empty, so that panel cannot be opened.
            this.technicalInfoButton.Visible = !String.IsNullOrEmpty(userMessageException.TechnicalInfo);
        }

        private void UserMessageExceptionDialog_Load(object sender, EventArgs e)
        {
            DisplayDetails();
            CalculateFormSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            IEnumerable<Control> labels = GetAll(this, typeof(Label));
            foreach (Control label in labels)
            {
                SizeF size = e.Graphics.MeasureString(label.Text, label.Font);
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Recurses through all descendants, not the control itself, and lists deeper matches
        /// before direct children. It matches the exact type only, so subclasses of type are left
        /// out.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        private void CalculateFormSize()
        {
            // Starting at 110, showing details adds 75 for 185, and technical info adds 53 for
            // 238. Technical info counts only while details are shown, but its flag is kept when
            // details are collapsed.
            int height = 110;

            if (ShowDetails)
            {
                height += this.panelDetailsInfo.Height;
                if (ShowTechnicalInfo)
                    height += this.panelTechnicalInfo.Height;
            }

            this.Height = height;
        }

        private void detailsButton_Click(object sender, EventArgs e)
        {
            ShowDetails = !ShowDetails;
            CalculateFormSize();
            DisplayDetails();
        }

        private void technicalInfoButton_Click(object sender, EventArgs e)
        {
            ShowTechnicalInfo = !ShowTechnicalInfo;
            CalculateFormSize();
            DisplayTechnicalInfo();
        }

        private void DisplayDetails()
        {
            this.detailsPanel.Visible = ShowDetails;
        }

        private void DisplayTechnicalInfo()
        {
            this.panelTechnicalInfo.Visible = ShowTechnicalInfo;
        }
    }
}
