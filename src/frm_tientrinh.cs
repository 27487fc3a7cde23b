using System.Windows.Forms;

namespace TaltaVel
{
    /// <summary>
    /// Progress window shown while frm_main reads the model.
    /// </summary>
    public partial class frm_tientrinh : Form
    {
        public frm_tientrinh()
        {
            InitializeComponent();
        }
        public void captionLable1(string noidung)
        {
            label1.Text = noidung;
            label1.Refresh();
        }
        public void captionLable2(string noidung)
        {
            label2.Text = noidung;
            label2.Refresh();
        }
        public void ProgessbarValueMin()
        {
            progressBar1.Value = progressBar1.Minimum;
        }
        public void ProgessbarValueMax()
        {
            progressBar1.Value = progressBar1.Maximum;
        }
    }
}
