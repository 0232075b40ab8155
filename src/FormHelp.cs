namespace RainStat
{
    /// <summary>
    /// Help on using the program and on the input file format.
    /// </summary>
    public partial class FormHelp : ReusedForm
    {
        public FormHelp()
        {
            InitializeComponent();
        }
    }
}
