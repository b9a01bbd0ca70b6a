using System.Drawing;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE;

namespace ElbeRix.Flow.Client.CE2.Views
{
    partial class EnterView
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterView));
            this.userIdLabel = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnSettings = new ElbeRix.Flow.Client.CE.ImageButton();
            this.loginButton = new System.Windows.Forms.Button();
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.panelLogo = new System.Windows.Forms.Panel();
            this.userIdTextBox = new ElbeRix.Flow.Client.CE.BarcodeTextBox();
            this.panelButtons.SuspendLayout();
            this.panelLogo.SuspendLayout();
            this.SuspendLayout();
            // 
            // userIdLabel
            // 
            this.userIdLabel.Location = new System.Drawing.Point(15, 101);
            this.userIdLabel.Name = "userIdLabel";
            this.userIdLabel.Size = new System.Drawing.Size(223, 21);
            this.userIdLabel.Text = "User ID";
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.White;
            this.panelButtons.Controls.Add(this.btnSettings);
            this.panelButtons.Controls.Add(this.loginButton);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 205);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(259, 70);
            // 
            // btnSettings
            // 
            this.btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnSettings.Image")));
            this.btnSettings.Location = new System.Drawing.Point(15, 3);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(38, 38);
            this.btnSettings.TabIndex = 8;
            this.btnSettings.Text = "imageButton1";
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // loginButton
            // 
            this.loginButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.loginButton.Enabled = false;
            this.loginButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.loginButton.Location = new System.Drawing.Point(118, 2);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(120, 38);
            this.loginButton.TabIndex = 7;
            this.loginButton.Text = "Log in";
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // logoBox
            // 
            this.logoBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.logoBox.Location = new System.Drawing.Point(15, 3);
            this.logoBox.Name = "logoBox";
            this.logoBox.Size = new System.Drawing.Size(223, 94);
            this.logoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // panelLogo
            // 
            this.panelLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLogo.BackColor = System.Drawing.Color.White;
            this.panelLogo.Controls.Add(this.logoBox);
            this.panelLogo.Location = new System.Drawing.Point(0, 0);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new System.Drawing.Size(259, 100);
            // 
            // userIdTextBox
            // 
            this.userIdTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.userIdTextBox.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.userIdTextBox.IsNumeric = false;
            this.userIdTextBox.Location = new System.Drawing.Point(15, 125);
            this.userIdTextBox.Name = "userIdTextBox";
            this.userIdTextBox.PreAndPostfixChar = ';';
            this.userIdTextBox.Size = new System.Drawing.Size(223, 23);
            this.userIdTextBox.TabIndex = 10;
            this.userIdTextBox.TextChanged += new System.EventHandler(this.userIdTextBox_TextChanged);
            // 
            // EnterView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelLogo);
            this.Controls.Add(this.userIdTextBox);
            this.Controls.Add(this.userIdLabel);
            this.Controls.Add(this.panelButtons);
            this.Name = "EnterView";
            this.Size = new System.Drawing.Size(259, 275);
            this.panelButtons.ResumeLayout(false);
            this.panelLogo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ElbeRix.Flow.Client.CE.BarcodeTextBox userIdTextBox;
        private System.Windows.Forms.Label userIdLabel;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button loginButton;
        private System.Windows.Forms.PictureBox logoBox;
        private System.Windows.Forms.Panel panelLogo;
        private ImageButton btnSettings;
    }
}
