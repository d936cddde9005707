using System.Text;
using System.Net;
using System.IO;

namespace ShareCapture.FileTransfer
{
  public class MyWebRequest
  {
    /// <summary>
    /// Returns the whole response body as text, or an empty string when the request or read throws,
    /// so callers cannot tell failure from an empty page.
    /// </summary>
    public static string Get(string url)
    {
      try
      {
        HttpWebRequest wq = 
          (HttpWebRequest)WebRequest.Create(url);
        HttpWebResponse wr = (HttpWebResponse)wq.GetResponse();
        Stream sr = wr.GetResponseStream();

        StringBuilder sb = new StringBuilder();

        byte[] buffer = new byte[16];
        string text = null;
        int count = 0;

        do
        {
          count = sr.Read(buffer, 0, buffer.Length);
          if(count!=0)
          {
            // Decoding each chunk alone as ASCII is only exact for single-byte text; other bytes
            // become replacement characters.
            text = System.Text.Encoding.ASCII.GetString(buffer, 0, count);
            sb.Append(text);
          }
        } while (count > 0);
        // An open response keeps its connection, and the third request to a host then waits forever
        wr.Close();
        return sb.ToString();
      }
      catch { }
      return "";
    }
  }
}
