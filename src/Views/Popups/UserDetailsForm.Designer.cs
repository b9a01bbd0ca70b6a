using System;
using System.Drawing;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Controls;
using System.Reflection;
using ElbeRix.Flow.Client.CE2.Session;
using ElbeRix.Framework.Util;
namespace ElbeRix.Flow.Client.CE2.Views.Popups
{
	public class UserDetailsForm : Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UserDetailsForm()
		{
			InitializeComponent();

			btnLogout.Text = CeTranslationsContainer.Instance.Translations.Logout;
			labelVersion.Text = string.Format("{0} {1}", Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().GetName().Version);
		}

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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDetailsForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.btnLogout = new System.Windows.Forms.Button();
			this.labelVersion = new System.Windows.Forms.Label();
			this.btnSettings = new ElbeRix.Flow.Client.CE.ImageButton();
			this.SuspendLayout();

			// btnLogout
			// 
			this.btnLogout.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnLogout.Location = new System.Drawing.Point(13, 3);
			this.btnLogout.Name = "btnLogout";
			this.btnLogout.Size = new System.Drawing.Size(72, 34);
			this.btnLogout.TabIndex = 6;
			this.btnLogout.Text = "btnLogout";
			this.btnLogout.Click += new System.EventHandler(btnLogout_Click);
			// 
			// labelVersion
			// 
			this.labelVersion.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);

			this.labelVersion.Location = new System.Drawing.Point(48, 75 - 24);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(150, 24);
			this.labelVersion.Text = "label4";
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnSettings
			// 
			this.btnSettings.Image = (System.Drawing.Image)resources.GetObject("btnSettings.Image");
			this.btnSettings.Location = new System.Drawing.Point(240 - 47, 3);
			this.btnSettings.Name = "btnSettings";
			this.btnSettings.Size = new System.Drawing.Size(38, 38);
			this.btnSettings.TabIndex = 11;
			this.btnSettings.Text = "imageButton1";
			this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
			// 
			// UserDetailsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(243, 75);
			
			this.Controls.Add(this.btnSettings);

			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.btnLogout);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserDetailsForm";
			this.TopMost = true;
			this.ResumeLayout(false);

		}

		#endregion

		private MainMenu mainMenu1;
		private Button btnLogout;
		private Label labelVersion;
		private ElbeRix.Flow.Client.CE.ImageButton btnSettings;

		public event EventHandler UserLoggingOut;
		public event EventHandler UserFormShowSettings;


		private void btnLogout_Click(object sender, EventArgs e)
		{
			UserLoggingOut.Do((h) => h(this, null));
		}

		private void btnSettings_Click(object sender, EventArgs e)
		{
			UserFormShowSettings.Do((h) => h(this, null));
		}
	}
}
