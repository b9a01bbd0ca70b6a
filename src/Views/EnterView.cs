/*
 * Login screen control with a user ID box, a login button that is enabled only while the box holds
 * text, and a settings button. A login is requested through LoginButtonClicked, either by a button
 * click or, once Bind has wired the key handler, by pressing Enter in a non-empty box. The
 * constructor sets translated captions, the logo, scaled fonts for direct child controls, and the
 * box's prefix/postfix character.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE;
using ElbeRix.Flow.Client.CE2.Session;
using ElbeRix.Flow.Client.CE2.Settings;

namespace ElbeRix.Flow.Client.CE2.Views
{

    public partial class EnterView : UserControl
    {
        private float scaleFactor = 1;
        private float textScaleFactor = 1;

        public event EventHandler LoginButtonClicked;

        public event EventHandler SettingsButtonClicked;

        public string UserId
        {
            get { return this.userIdTextBox.Text; }
            set { this.userIdTextBox.Text = value; }
        }

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        public EnterView(float scaleFactor, float textScaleFactor)
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so the translated texts replace the designer
            // captions.
            SetTranslations();
            this.scaleFactor = scaleFactor;
            this.textScaleFactor = textScaleFactor;
            this.userIdTextBox.Text = string.Empty;
            this.logoBox.Image = ElbeRix.Flow.Client.CE.Resources.Images.flow6;
            // Only direct children are rescaled, and panels are skipped, so controls inside panels
            // such as loginButton keep their designer fonts. Each new font uses this control's
            // font name and style and the child's size times the factor; for example, 9 pt at 1.5
            // becomes 13.5 pt.
            foreach (Control ctrl in Controls)
            {
                if (!(ctrl is Panel))
                {
                    float newSize = ctrl.Font.Size * textScaleFactor;
                    ctrl.Font = new Font(this.Font.Name, newSize, this.Font.Style);
                }
            }
            // When a PersistentDictionary instance exists, the first character of the stored
            // setting is used; otherwise ';', the same as the designer value.
            this.userIdTextBox.PreAndPostfixChar = PersistentDictionary.Instance != null ? PersistentDictionary.Instance[SettingsConsts.preAndPostfixChar][0] : ';';
        }

        private void SetTranslations()
        {
            this.loginButton.Text = CeTranslationsContainer.Instance.Translations.LogIn + "!";
            this.userIdLabel.Text = CeTranslationsContainer.Instance.Translations.UserId;
        }

        public void Bind()
        {
            // Each call adds one more subscription, so calling Bind twice raises
            // LoginButtonClicked twice per Enter press.
            this.userIdTextBox.KeyDown += new KeyEventHandler(this.userIdTextBox_KeyDown);
        }


        private void loginButton_Click(object sender, EventArgs e)
        {
            if (this.LoginButtonClicked != null)
            {
                this.LoginButtonClicked(this, null);
            }
        }

        private void userIdTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The length check matches the button's enabled rule, so Enter in an empty box does
            // nothing.
            if (e.KeyCode == Keys.Enter && this.userIdTextBox.TextLength > 0)
            {
                if (this.LoginButtonClicked != null)
                {
                    this.LoginButtonClicked(this, null);
                }
            }
        }

        private void userIdTextBox_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, including scanner input and the UserId setter, keeping
            // the button state in step with the box.
            this.loginButton.Enabled = this.userIdTextBox.TextLength > 0;
        }

        public void FocusTextBox()
        {
            this.userIdTextBox.Focus();
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            if (SettingsButtonClicked != null)
            {
                SettingsButtonClicked(this, null);
            }
        }

    }

}
