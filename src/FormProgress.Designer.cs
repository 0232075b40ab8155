namespace RainStat
{
    partial class FormProgress
    {
        private void InitializeComponent()
        {
            this.label_importedFilename = new System.Windows.Forms.Label();
            this.progressBar_finishedRains = new System.Windows.Forms.ProgressBar();
            this.label_FinishedRains = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_importedFilename
            // 
            this.label_importedFilename.AutoSize = true;
            this.label_importedFilename.Location = new System.Drawing.Point(12, 12);
            this.label_importedFilename.Name = "label_importedFilename";
            // 
            // progressBar_finishedRains
            // 
            this.progressBar_finishedRains.Location = new System.Drawing.Point(12, 36);
            this.progressBar_finishedRains.Name = "progressBar_finishedRains";
            this.progressBar_finishedRains.Size = new System.Drawing.Size(336, 23);
            // 
            // label_FinishedRains
            // 
            this.label_FinishedRains.AutoSize = true;
            this.label_FinishedRains.Location = new System.Drawing.Point(12, 68);
            this.label_FinishedRains.Name = "label_FinishedRains";
            // 
            // FormProgress
            // 
            this.ClientSize = new System.Drawing.Size(360, 96);
            this.Controls.Add(this.label_importedFilename);
            this.Controls.Add(this.progressBar_finishedRains);
            this.Controls.Add(this.label_FinishedRains);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Обработка файла";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label label_importedFilename;
        public System.Windows.Forms.ProgressBar progressBar_finishedRains;
        public System.Windows.Forms.Label label_FinishedRains;
    }
}
