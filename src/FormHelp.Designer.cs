namespace RainStat
{
    partial class FormHelp
    {
        private void InitializeComponent()
        {
            this.label_help = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_help
            // 
            this.label_help.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_help.Name = "label_help";
            this.label_help.Padding = new System.Windows.Forms.Padding(12);
            this.label_help.Text = "Порядок работы\r\n" +
                "1. Нажмите кнопку с лупой у поля исходного файла и выберите файл *.csv. " +
                "Ниже появятся количество строк, исследуемый период и количество дождей, " +
                "а в поле сохранения будет предложено имя <имя файла>_export.csv.\r\n" +
                "2. Нажмите кнопку с лупой у поля сохранения и укажите, куда записать отчёт. " +
                "Если файл с таким именем уже существует, он будет заменён.\r\n" +
                "3. Нажмите «Старт». Окно хода обработки покажет число обработанных дождей. " +
                "Если в файле найдены ошибки, расчёт не производится.\r\n\r\n" +
                "Формат исходного файла\r\n" +
                "Одна строка - одно измерение, поля разделены точкой с запятой, строки заголовка нет. " +
                "Поле 0 не читается; 1 - год (4 цифры); 2 - месяц; 3 - день; 4 - время Ч:ММ; " +
                "5 - осадки, мм, нарастающим итогом от начала дождя. " +
                "Каждый дождь начинается со строки, в которой осадки равны 0. " +
                "Дробная часть отделяется так, как принято в региональных настройках системы.\r\n" +
                "Пример строки: 1;2010;6;3;14:10;0.5\r\n\r\n" +
                "Отчёт\r\n" +
                "Для каждого дождя: номер, год, дата, сумма осадков, мм, продолжительность, мин, " +
                "и наибольшая средняя интенсивность, мм/мин, за 5, 10, 20, 40, 60, 90, 150, 300, " +
                "720, 1440 и 2880 минут. Файл записывается в кодировке Windows-1251.";
            // 
            // FormHelp
            // 
            this.ClientSize = new System.Drawing.Size(520, 320);
            this.Controls.Add(this.label_help);
            this.Name = "FormHelp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Справка";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_help;
    }
}
