namespace ElbeRix.Flow.Client.CE2.Views.Execution
{
    partial class SubTaskHeaderView
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this._iconBox = new System.Windows.Forms.PictureBox();
            this._titleLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _iconBox
            // 
            this._iconBox.Location = new System.Drawing.Point(6, 6);
            this._iconBox.Name = "_iconBox";
            this._iconBox.Size = new System.Drawing.Size(42, 41);
            // 
            // _titleLabel
            // 
            this._titleLabel.Location = new System.Drawing.Point(55, 18);
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.Size = new System.Drawing.Size(144, 20);
            this._titleLabel.Text = "label1";
            // 
            // SubTaskHeaderView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._titleLabel);
            this.Controls.Add(this._iconBox);
            this.Name = "SubTaskHeaderView";
            this.Size = new System.Drawing.Size(202, 50);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox _iconBox;
        private System.Windows.Forms.Label _titleLabel;
    }
}
