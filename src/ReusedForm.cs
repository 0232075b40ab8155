using System.Windows.Forms;

namespace RainStat
{
    /// <summary>
    /// Base of the progress, help and about forms. Form1 creates each once and reuses it with Show,
    /// so closing it with its window button only hides it; closing for application exit closes it.
    /// </summary>
    public class ReusedForm : Form
    {
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
