using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Flow.Client.CE2.Settings;

namespace ElbeRix.Flow.Client.CE2.Views
{
    public class SettingsView : UserControl
    {
        private Panel panelButtons;
        private Button saveButton;
        private Button backButton;
        private TabPage ScanTab;
        private CheckBox cbExactMatch;
        private CheckBox cbSmall;
        private CheckBox cbmatchLarge;
        private TextBox tbPrefix;
        private TabPage BasicTab;
        private Quadevan.DecimalUpDownCF.DecimalUpDown upDownFontFactor;
        private TextBox tbAddress;
        private TabControl tabControl;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelButtons = new System.Windows.Forms.Panel();
            this.saveButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.ScanTab = new System.Windows.Forms.TabPage();
            this.cbExactMatch = new System.Windows.Forms.CheckBox();
            this.cbSmall = new System.Windows.Forms.CheckBox();
            this.cbmatchLarge = new System.Windows.Forms.CheckBox();
            this.tbPrefix = new System.Windows.Forms.TextBox();
            this.BasicTab = new System.Windows.Forms.TabPage();
            this.upDownFontFactor = new Quadevan.DecimalUpDownCF.DecimalUpDown();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            System.Windows.Forms.Label lblTitlePrefixSuffix = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblTitleAddress = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblTitleFontsFactor = new System.Windows.Forms.Label();
            this.panelButtons.SuspendLayout();
            this.ScanTab.SuspendLayout();
            this.BasicTab.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6 - Prefix | Suffix
            // 
            lblTitlePrefixSuffix.Location = new System.Drawing.Point(3, 10);
            lblTitlePrefixSuffix.Name = "label6";
            lblTitlePrefixSuffix.Size = new System.Drawing.Size(108, 18);
            lblTitlePrefixSuffix.Text = "Prefix | Suffix";
            // 
            // label1 - Address
            // 
            lblTitleAddress.Location = new System.Drawing.Point(3, 11);
            lblTitleAddress.Name = "label1";
            lblTitleAddress.Size = new System.Drawing.Size(57, 15);
            lblTitleAddress.Text = "Address";
            // 
            // label2 - Fonts factor
            // 
            lblTitleFontsFactor.Location = new System.Drawing.Point(3, 38);
            lblTitleFontsFactor.Name = "label2";
            lblTitleFontsFactor.Size = new System.Drawing.Size(80, 18);
            lblTitleFontsFactor.Text = "Fonts factor";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.saveButton);
            this.panelButtons.Controls.Add(this.backButton);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 205);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(259, 70);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.saveButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.saveButton.Location = new System.Drawing.Point(148, 2);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(90, 38);
            this.saveButton.TabIndex = 19;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(saveButton_Click);
            // 
            // backButton
            // 
            this.backButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.backButton.Location = new System.Drawing.Point(21, 2);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(90, 38);
            this.backButton.TabIndex = 18;
            this.backButton.Text = "Back";
            this.backButton.Click += new System.EventHandler(backButton_Click);
            // 
            // ScanTab
            // 
            this.ScanTab.Controls.Add(this.cbExactMatch);
            this.ScanTab.Controls.Add(this.cbSmall);
            this.ScanTab.Controls.Add(this.cbmatchLarge);
            this.ScanTab.Controls.Add(this.tbPrefix);
            this.ScanTab.Controls.Add(lblTitlePrefixSuffix);
            this.ScanTab.Location = new System.Drawing.Point(4, 25);
            this.ScanTab.Name = "ScanTab";
            this.ScanTab.Size = new System.Drawing.Size(251, 170);
            this.ScanTab.Text = "Scan";
            // 
            // cbExactMatch
            // 
            this.cbExactMatch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbExactMatch.Location = new System.Drawing.Point(3, 76);
            this.cbExactMatch.Name = "cbExactMatch";
            this.cbExactMatch.Size = new System.Drawing.Size(194, 18);
            this.cbExactMatch.TabIndex = 65;
            this.cbExactMatch.Text = "Exact match?";
            // 
            // cbSmall
            // 
            this.cbSmall.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbSmall.Location = new System.Drawing.Point(3, 54);
            this.cbSmall.Name = "cbSmall";
            this.cbSmall.Size = new System.Drawing.Size(194, 18);
            this.cbSmall.TabIndex = 64;
            this.cbSmall.Text = "Match scan on Small text?";
            // 
            // cbmatchLarge
            // 
            this.cbmatchLarge.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbmatchLarge.Location = new System.Drawing.Point(3, 34);
            this.cbmatchLarge.Name = "cbmatchLarge";
            this.cbmatchLarge.Size = new System.Drawing.Size(194, 18);
            this.cbmatchLarge.TabIndex = 63;
            this.cbmatchLarge.Text = "Match scan on Large text?";
            // 
            // tbPrefix
            // 
            this.tbPrefix.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbPrefix.Location = new System.Drawing.Point(142, 5);
            this.tbPrefix.MaxLength = 1;
            this.tbPrefix.Name = "tbPrefix";
            this.tbPrefix.Size = new System.Drawing.Size(90, 23);
            this.tbPrefix.TabIndex = 60;
            // 
            // BasicTab
            // 
            this.BasicTab.Controls.Add(this.upDownFontFactor);
            this.BasicTab.Controls.Add(this.tbAddress);
            this.BasicTab.Controls.Add(lblTitleFontsFactor);
            this.BasicTab.Controls.Add(lblTitleAddress);
            this.BasicTab.Location = new System.Drawing.Point(4, 25);
            this.BasicTab.Name = "BasicTab";
            this.BasicTab.Size = new System.Drawing.Size(251, 170);
            this.BasicTab.Text = "Basics";
            // 
            // upDownFontFactor
            // 
            this.upDownFontFactor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.upDownFontFactor.BackColor = System.Drawing.Color.Black;
            this.upDownFontFactor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.upDownFontFactor.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.upDownFontFactor.Location = new System.Drawing.Point(142, 33);
            this.upDownFontFactor.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.upDownFontFactor.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownFontFactor.Name = "upDownFontFactor";
            this.upDownFontFactor.Size = new System.Drawing.Size(90, 23);
            this.upDownFontFactor.TabIndex = 59;
            this.upDownFontFactor.Value = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            // 
            // tbAddress
            // 
            this.tbAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbAddress.Location = new System.Drawing.Point(66, 3);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(166, 23);
            this.tbAddress.TabIndex = 53;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.BasicTab);
            this.tabControl.Controls.Add(this.ScanTab);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(259, 199);
            this.tabControl.TabIndex = 1;
            // 
            // SettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelButtons);
            this.Name = "SettingsView";
            this.Size = new System.Drawing.Size(259, 275);
            this.panelButtons.ResumeLayout(false);
            this.ScanTab.ResumeLayout(false);
            this.BasicTab.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private float textScaleFactor = 1.0f;
        private float scaleFactor = 1.0f;
        public SettingsView(float scaleFactor, float textScaleFactor)
        {
            this.textScaleFactor = textScaleFactor;
            this.scaleFactor = scaleFactor;
            InitializeComponent();
            LoadSettings();
        }

        private void LoadSettings()
        {
            tbAddress.Text = PersistentDictionary.Instance[SettingsConsts.address];
            tbPrefix.Text = PersistentDictionary.Instance[SettingsConsts.preAndPostfixChar];
            upDownFontFactor.Value = ElbeRix.Flow.Client.CE2.Utils.Util.TryParseToDecimal(PersistentDictionary.Instance[SettingsConsts.fontsFactor]).HasValue ? ElbeRix.Flow.Client.CE2.Utils.Util.TryParseToDecimal(PersistentDictionary.Instance[SettingsConsts.fontsFactor]).Value : 1;
            cbmatchLarge.Checked = Convert.ToBoolean(PersistentDictionary.Instance[SettingsConsts.matchOnLargeText]);
            cbSmall.Checked = Convert.ToBoolean(PersistentDictionary.Instance[SettingsConsts.matchOnSmallText]);
            cbExactMatch.Checked = Convert.ToBoolean(PersistentDictionary.Instance[SettingsConsts.exactMatch]);
        }

        private bool ValidateForm()
        {
            foreach (TextBox tbox in new TextBox[] { tbAddress,tbPrefix })
            {
                if (tbox != null && string.IsNullOrEmpty(tbox.Text))
                {
                    return false;
                }
            }
            return true;
        }
        public void Commit()
        {
            if (ValidateForm())
            {
                PersistentDictionary.Instance[SettingsConsts.address] = tbAddress.Text;
                PersistentDictionary.Instance[SettingsConsts.preAndPostfixChar] = tbPrefix.Text;
                PersistentDictionary.Instance[SettingsConsts.fontsFactor] = upDownFontFactor.Value.ToString();
                PersistentDictionary.Instance[SettingsConsts.matchOnSmallText] = cbSmall.Checked.ToString();
                PersistentDictionary.Instance[SettingsConsts.matchOnLargeText] = cbmatchLarge.Checked.ToString();
                PersistentDictionary.Instance[SettingsConsts.exactMatch] = cbExactMatch.Checked.ToString();
                PersistentDictionary.Instance.Commit();

                MessageBox.Show("Settings saved!");
            }
            else
            {
                MessageBox.Show("Please fill all fields.");
            }

        }

        public event EventHandler BackButtonClicked;
        public event EventHandler SaveButtonClicked;
        private void backButton_Click(object sender, EventArgs e)
        {
            if (BackButtonClicked != null)
                BackButtonClicked(this, null);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (SaveButtonClicked != null)
                SaveButtonClicked(this, null);
        }


    }
}
