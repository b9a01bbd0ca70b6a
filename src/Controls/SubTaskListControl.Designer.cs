namespace ElbeRix.Flow.Client.CE2.Controls
{
    partial class SubTaskListControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelSubTaskList = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelSubTaskList
            // 
            this.panelSubTaskList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSubTaskList.Location = new System.Drawing.Point(0, 0);
            this.panelSubTaskList.Name = "panelSubTaskList";
            this.panelSubTaskList.Size = new System.Drawing.Size(150, 150);
            // 
            // SubTaskListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelSubTaskList);
            this.Name = "SubTaskListControl";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelSubTaskList;

    }
}
