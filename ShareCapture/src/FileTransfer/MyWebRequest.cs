using System.Text;
using System.Net;
using System.IO;

namespace ShareCapture.FileTransfer
{
  public class MyWebRequest
  {
    /// <summary>
    /// Returns the whole response body as UTF-8 text, or an empty string when the request or read
    /// throws, so callers cannot tell failure from an empty page.
    /// </summary>
    public static string Get(string url)
    {
      HttpWebResponse wr = null;
      try
      {
        HttpWebRequest wq = 
          (HttpWebRequest)WebRequest.Create(url);
        wr = (HttpWebResponse)wq.GetResponse();
        Stream sr = wr.GetResponseStream();

        StringBuilder sb = new StringBuilder();

        byte[] buffer = new byte[16];
        // The decoder keeps a character whose bytes are split between two reads
        Decoder decoder = System.Text.Encoding.UTF8.GetDecoder();
        char[] text = new char[buffer.Length];
        int count = 0;

        do
        {
          count = sr.Read(buffer, 0, buffer.Length);
          if(count!=0)
          {
            sb.Append(text, 0, decoder.GetChars(buffer, 0, count, text, 0));
          }
        } while (count > 0);
        return sb.ToString();
      }
      catch { }
      finally
      {
        // An open response keeps its connection, and the third request to a host then waits forever
        if(wr!=null)
          wr.Close();
      }
      return "";
    }
  }
}
