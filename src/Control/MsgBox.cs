using System.Windows.Forms;

namespace EVMETOR.XSK.Control
{
    /// <summary>
    /// Message boxes of the setup's own style.
    /// </summary>
    public static class MsgBox
    {
        public static void Information(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
