namespace ElbeRix.Flow.Client.CE2.Controls
{
    public class MultiSelectionControl : ListSelectionControl, IFlowControl
    {
        private System.Windows.Forms.Panel filterPanel;
        private ElbeRix.Flow.Client.CE.BarcodeTextBox listSelectionFilter;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panel;

        private System.ComponentModel.IContainer components = null;

        public MultiSelectionControl()
        {
            InitializeComponent();
            SetLayout(labelTitle, listSelectionFilter, panel);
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.filterPanel = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.listSelectionFilter = new ElbeRix.Flow.Client.CE.BarcodeTextBox();
            this.panel = new System.Windows.Forms.Panel();
            this.filterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // filterPanel
            // 
            this.filterPanel.BackColor = System.Drawing.SystemColors.Window;
            this.filterPanel.Controls.Add(this.labelTitle);
            this.filterPanel.Controls.Add(this.listSelectionFilter);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterPanel.Location = new System.Drawing.Point(0, 0);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new System.Drawing.Size(222, 41);
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.White;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(222, 18);
            this.labelTitle.Text = "Multi selection control";
            // 
            // listSelectionFilter
            // 
            this.listSelectionFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listSelectionFilter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.listSelectionFilter.Location = new System.Drawing.Point(0, 25);
            this.listSelectionFilter.Name = "listSelectionFilter";
            this.listSelectionFilter.Size = new System.Drawing.Size(222, 16);
            this.listSelectionFilter.TabIndex = 1;
            this.listSelectionFilter.Text = "Filter:";
            this.listSelectionFilter.BarcodeScanned += listSelectionFilter_BarcodeScanned;
            this.listSelectionFilter.GotFocus += new System.EventHandler(this.listSelectionFilter_GotFocus);
            this.listSelectionFilter.TextChanged += new System.EventHandler(this.listSelectionFilter_TextChanged);
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.SystemColors.Window;
            this.panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel.Location = new System.Drawing.Point(0, 41);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(222, 204);
            // 
            // MultiSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.filterPanel);
            this.Name = "MultiSelectionControl";
            this.Size = new System.Drawing.Size(222, 245);
            this.filterPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        #endregion
    }
}
