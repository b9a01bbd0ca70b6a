/*
 * A control that paints its LinkText in upper case on a white background, placed near the right
 * edge. It draws into an off-screen bitmap first and then copies that bitmap onto the control in
 * one step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ElbeRix.Flow.Client.CE2.Utils;

namespace ElbeRix.Flow.Client.CE2.Generic_Controls
{
    public class LinkButton : UserControl
    {
        public string LinkText { set; get; }

        private System.ComponentModel.IContainer components = null;

        public LinkButton()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // With null or empty text, nothing is painted and base.OnPaint is not called.
            if (!string.IsNullOrEmpty(this.LinkText))
            {

                Bitmap bmp = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);

                // Create the Graphics object with a Bitmap
                using (Graphics gr = Graphics.FromImage(bmp))
                {
                    // create dimensions and string size for text
                    Rectangle rect = new Rectangle(0, 0, Width, Height);
                    // The measured width sets the left edge of the text at Width - width - 15. For
                    // example, with the default width of 180 and text 100 pixels wide, drawing
                    // starts at x = 65, which leaves a 15-pixel right margin.
                    int width = TextLayout.MeasureString(gr, this.LinkText.ToUpper(), rect).Width;


                    // Erase the background.
                    gr.FillRectangle(Palette.WhiteSolidBrush, new Rectangle(0, 0, Width, Height));

                    // Draw the text onto the image
                    using (var font = new Font("Helvetica", 9, FontStyle.Regular))
                        gr.DrawString(this.LinkText.ToUpper(), font, Palette.BlackSolidBrush, Width - width - 15, 0);
                }

                // render the memory Bitmap
                e.Graphics.DrawImage(bmp, 0, 0);
                // The bitmap is created again on every paint and released here once it has been
                // copied to the screen.
                bmp.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets DPI-based scaling and a default size of 180 by 25 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Name = "LinkButton";
            this.Size = new Size(180, 25);
            this.ResumeLayout(false);
        }
    }
}
