namespace ElbeRix.Flow.Client.CE2.Generic_Controls {
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class PagerHeaderView {
        private Label nameLabel;
        private TextOnlyButton prevButton;
        protected TextOnlyButton nextButton;
        private Pen linePen = new Pen(Color.Gray);

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.nameLabel = new System.Windows.Forms.Label();
            this.nextButton = new ElbeRix.Flow.Client.CE2.Generic_Controls.TextOnlyButton();
            this.prevButton = new ElbeRix.Flow.Client.CE2.Generic_Controls.TextOnlyButton();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.nameLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.nameLabel.Location = new System.Drawing.Point(37, 7);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(160, 18);
            this.nameLabel.Text = "nameLabel";
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.nextButton.Location = new System.Drawing.Point(203, 1);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(31, 29);
            this.nextButton.TabIndex = 6;
            this.nextButton.Text = ">";
            // 
            // prevButton
            // 
            this.prevButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.prevButton.Location = new System.Drawing.Point(0, 1);
            this.prevButton.Name = "prevButton";
            this.prevButton.Size = new System.Drawing.Size(31, 29);
            this.prevButton.TabIndex = 5;
            this.prevButton.Text = "<";
            // 
            // PagerHeaderView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.prevButton);
            this.Controls.Add(this.nameLabel);
            this.Name = "PagerHeaderView";
            this.Size = new System.Drawing.Size(234, 31);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
