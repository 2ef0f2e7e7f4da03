using System.Windows.Forms;

namespace PSOCore
{
    /// <summary>
    /// Progress window of a run: one progress bar from 0 to 100.
    /// </summary>
    public class FormBar : Form
    {
        public ProgressBar pBar;

        public FormBar()
        {
            Text = "Průběh výpočtu";
            pBar = new ProgressBar();
            pBar.Minimum = 0;
            pBar.Maximum = 100;
            pBar.Dock = DockStyle.Fill;
            Controls.Add(pBar);
        }

        public void nastav(int hodnota)
        {
            pBar.Value = hodnota;
        }

        public int vratpBar()
        {
            return pBar.Value;
        }
    }
}
