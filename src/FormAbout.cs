namespace RainStat
{
    /// <summary>
    /// The program's name and what it does.
    /// </summary>
    public partial class FormAbout : ReusedForm
    {
        public FormAbout()
        {
            InitializeComponent();
        }
    }
}
