using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ShareCapture
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Capture worker: e.Argument is the monitor index, e.Result a new bitmap of that
        /// monitor's bounds.
        /// </summary>
        public void CaptureScreenShot(object sender, DoWorkEventArgs e)
        {
            Rectangle bounds = Screen.AllScreens[(int)e.Argument].Bounds;
            Bitmap image = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(image))
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            e.Result = image;
        }
    }
}
