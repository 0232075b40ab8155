namespace RainStat
{
    partial class FormAbout
    {
        private void InitializeComponent()
        {
            this.label_about = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_about
            // 
            this.label_about.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_about.Name = "label_about";
            this.label_about.Padding = new System.Windows.Forms.Padding(12);
            this.label_about.Text = "RainStat\r\n\r\n" +
                "Обработка данных осадкомера: программа читает файл CSV, разделяет его на дожди " +
                "и сохраняет для каждого дождя дату, сумму осадков, продолжительность " +
                "и наибольшую среднюю интенсивность за 5-2880 минут.";
            // 
            // FormAbout
            // 
            this.ClientSize = new System.Drawing.Size(360, 140);
            this.Controls.Add(this.label_about);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "О программе";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label_about;
    }
}
