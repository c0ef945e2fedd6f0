using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Win
{
    /// <summary>
    /// Borderless form centred on the screen, with a 118-pixel header and a close picture at its
    /// top right.
    /// </summary>
    public class FrmBase : Form
    {
        protected PictureBox picCloser;

        private Panel panlHeader;

        public FrmBase()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            panlHeader = new Panel();
            panlHeader.Dock = DockStyle.Top;
            panlHeader.Height = 118;
            panlHeader.BackColor = Color.DeepSkyBlue;
            Controls.Add(panlHeader);
            // The close art is missing: a blank placeholder stands in for it.
            picCloser = new PictureBox();
            picCloser.Name = "picCloser";
            picCloser.Size = new Size(24, 24);
            picCloser.Location = new Point(panlHeader.Width - 32, 8);
            picCloser.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            picCloser.BackColor = Color.White;
            picCloser.Cursor = Cursors.Hand;
            panlHeader.Controls.Add(picCloser);
        }
    }
}
