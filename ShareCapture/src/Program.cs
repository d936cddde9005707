/*
 * Only the launch that creates the named mutex runs, and later launches exit at once.
 */
using System;
using System.Windows.Forms;

namespace ShareCapture
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      bool created;

      using (System.Threading.Mutex mt = 
              new System.Threading.Mutex(true, "ShareCapture", out created))
        if (created == true)
        {
          Application.EnableVisualStyles();
          Application.SetCompatibleTextRenderingDefault(false);
          new optionsForm();
          // The message loop runs with no main form, so closing a form does not end it.
          Application.Run();
        }
    }
  }
}
