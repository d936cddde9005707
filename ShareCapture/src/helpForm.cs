/*
 * A help window whose picture, text and Close button come from InitializeComponent.
 */
using System;
using System.Windows.Forms;

namespace ShareCapture
{
    public partial class helpForm : Form
    {
        public helpForm()
        {
            InitializeComponent();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
