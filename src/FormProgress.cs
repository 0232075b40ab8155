namespace RainStat
{
    /// <summary>
    /// Shows the progress of dataProcessing. Form1 sets the labels and the bar through Invoke.
    /// </summary>
    public partial class FormProgress : ReusedForm
    {
        public FormProgress()
        {
            InitializeComponent();
        }
    }
}
