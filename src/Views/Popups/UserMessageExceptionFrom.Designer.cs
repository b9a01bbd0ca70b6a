using System.Drawing;
using System.Windows.Forms;
namespace ElbeRix.Flow.Client.CE2.Views.Popups
{
    partial class UserMessageExceptionFrom
    {
        private Panel detailsPanel;
        private Button okButton;
        private Button detailsButton;
        private Panel messagePanel;
        private Panel panelDetailsInfo;
        private Button technicalInfoButton;
        private Panel panelTechnicalInfo;
        private Panel panelTechnicalInfoContainer;
        private Panel panelDetailsContainer;
        private System.Windows.Forms.Label technicalInfoTextBox;
        private Panel panelInfoContainer;
        private System.Windows.Forms.Label messageTextBox;
        private System.Windows.Forms.Label detailsTextBox;
        private bool _showDetails;
        private bool _showTechnicalInfo;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be discarded; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserMessageExceptionFrom));
            this.detailsPanel = new System.Windows.Forms.Panel();
            this.panelDetailsInfo = new System.Windows.Forms.Panel();
            this.panelDetailsContainer = new System.Windows.Forms.Panel();
            this.detailsTextBox = new System.Windows.Forms.Label();
            this.technicalInfoButton = new System.Windows.Forms.Button();
            this.panelTechnicalInfo = new System.Windows.Forms.Panel();
            this.panelTechnicalInfoContainer = new System.Windows.Forms.Panel();
            this.technicalInfoTextBox = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.detailsButton = new System.Windows.Forms.Button();
            this.messagePanel = new System.Windows.Forms.Panel();
            this.panelInfoContainer = new System.Windows.Forms.Panel();
            this.messageTextBox = new System.Windows.Forms.Label();
            this.detailsPanel.SuspendLayout();
            this.panelDetailsInfo.SuspendLayout();
            this.panelDetailsContainer.SuspendLayout();
            this.panelTechnicalInfo.SuspendLayout();
            this.panelTechnicalInfoContainer.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.panelInfoContainer.SuspendLayout();
            this.SuspendLayout();

            // 
            // detailsPanel
            // 
            this.detailsPanel.Controls.Add(this.panelDetailsInfo);
            this.detailsPanel.Controls.Add(this.panelTechnicalInfo);
            this.detailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsPanel.Location = new System.Drawing.Point(0, 0);
            this.detailsPanel.Name = "detailsPanel";
            this.detailsPanel.Size = new System.Drawing.Size(214, 208);
            this.detailsPanel.Visible = false;
            // 
            // panelDetailsInfo
            // 
            this.panelDetailsInfo.Controls.Add(this.panelDetailsContainer);
            this.panelDetailsInfo.Controls.Add(this.technicalInfoButton);
            this.panelDetailsInfo.Location = new System.Drawing.Point(0, 80);
            this.panelDetailsInfo.Name = "panelDetailsInfo";
            this.panelDetailsInfo.Size = new System.Drawing.Size(214, 75);
            // 
            // panelDetailsContainer
            // 
            this.panelDetailsContainer.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            this.panelDetailsContainer.AutoScroll = true;
            this.panelDetailsContainer.BackColor = System.Drawing.SystemColors.Window;
            this.panelDetailsContainer.Controls.Add(this.detailsTextBox);
            this.panelDetailsContainer.Location = new System.Drawing.Point(15, 0);
            this.panelDetailsContainer.Name = "panelDetailsContainer";
            this.panelDetailsContainer.Size = new System.Drawing.Size(184, 50);
            // 
            // detailsTextBox
            // 
            this.detailsTextBox.Location = new System.Drawing.Point(0, 0);
            this.detailsTextBox.Name = "detailsTextBox";
            this.detailsTextBox.Size = new System.Drawing.Size(164, 80);
            // 
            // technicalInfoButton
            // 
            this.technicalInfoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.technicalInfoButton.Location = new System.Drawing.Point(16, 53);
            this.technicalInfoButton.Name = "technicalInfoButton";
            this.technicalInfoButton.Size = new System.Drawing.Size(80, 20);
            this.technicalInfoButton.TabIndex = 19;
            this.technicalInfoButton.Text = "Tech info";
            this.technicalInfoButton.Click += technicalInfoButton_Click;
            // 
            // panelTechnicalInfo
            // 
            this.panelTechnicalInfo.Controls.Add(this.panelTechnicalInfoContainer);
            this.panelTechnicalInfo.Location = new System.Drawing.Point(0, 155);
            this.panelTechnicalInfo.Name = "panelTechnicalInfo";
            this.panelTechnicalInfo.Size = new System.Drawing.Size(214, 53);
            this.panelTechnicalInfo.Visible = false;
            // 
            // panelTechnicalInfoContainer
            // 
            this.panelTechnicalInfoContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTechnicalInfoContainer.AutoScroll = true;
            this.panelTechnicalInfoContainer.BackColor = System.Drawing.SystemColors.Window;
            this.panelTechnicalInfoContainer.Controls.Add(this.technicalInfoTextBox);
            this.panelTechnicalInfoContainer.Location = new System.Drawing.Point(15, 3);
            this.panelTechnicalInfoContainer.Name = "panelTechnicalInfoContainer";
            this.panelTechnicalInfoContainer.Size = new System.Drawing.Size(184, 50);
            // 
            // technicalInfoTextBox
            // 
            this.technicalInfoTextBox.BackColor = System.Drawing.Color.White;
            this.technicalInfoTextBox.Location = new System.Drawing.Point(0, 0);
            this.technicalInfoTextBox.Name = "technicalInfoTextBox";
            this.technicalInfoTextBox.Size = new System.Drawing.Size(164, 80);
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(119, 58);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(80, 20);
            this.okButton.TabIndex = 12;
            this.okButton.Text = "OK";
            // 
            // detailsButton
            // 
            this.detailsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.detailsButton.Location = new System.Drawing.Point(16, 58);
            this.detailsButton.Name = "detailsButton";
            this.detailsButton.Size = new System.Drawing.Size(80, 20);
            this.detailsButton.TabIndex = 13;
            this.detailsButton.Text = "Details";
            this.detailsButton.Click += new System.EventHandler(this.detailsButton_Click);
            // 
            // messagePanel
            // 
            this.messagePanel.Controls.Add(this.panelInfoContainer);
            this.messagePanel.Controls.Add(this.detailsButton);
            this.messagePanel.Controls.Add(this.okButton);
            this.messagePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.messagePanel.Location = new System.Drawing.Point(0, 0);
            this.messagePanel.Name = "messagePanel";
            this.messagePanel.Size = new System.Drawing.Size(214, 80);
            // 
            // panelInfoContainer
            // 
            this.panelInfoContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInfoContainer.AutoScroll = true;
            this.panelInfoContainer.BackColor = System.Drawing.SystemColors.Window;
            this.panelInfoContainer.Controls.Add(this.messageTextBox);
            this.panelInfoContainer.Location = new System.Drawing.Point(15, 5);
            this.panelInfoContainer.Name = "panelInfoContainer";
            this.panelInfoContainer.Size = new System.Drawing.Size(184, 50);
            // 
            // messageTextBox
            // 
            this.messageTextBox.Location = new System.Drawing.Point(0, 0);
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.Size = new System.Drawing.Size(164, 80);
            // 
            // UserMessageExceptionFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(214, 208);
            this.Controls.Add(this.messagePanel);
            this.Controls.Add(this.detailsPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "UserMessageExceptionFrom";
            this.TopMost = true;
            this.detailsPanel.ResumeLayout(false);
            this.panelDetailsInfo.ResumeLayout(false);
            this.panelDetailsContainer.ResumeLayout(false);
            this.panelTechnicalInfo.ResumeLayout(false);
            this.panelTechnicalInfoContainer.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.panelInfoContainer.ResumeLayout(false);
            this.ResumeLayout(false);



        }

        #endregion
    }
}
