/*
 * Copies an HTTP response body into a file at savePath, replacing any existing file. Exceptions
 * reach the caller, but the finally block closes the file and the response first.
 */
using System.Net;
using System.IO;
namespace ShareCapture.FileTransfer
{
  public class HTTPDownload
  {
    public static void Download(string url, string savePath)
    {
      FileStream fs= null;
      HttpWebResponse wr = null;
      try
      {
        HttpWebRequest wq = 
          (HttpWebRequest)WebRequest.Create(url);

        wr = (HttpWebResponse)wq.GetResponse();
        Stream sr = wr.GetResponseStream();
        fs = new FileStream(savePath, FileMode.Create);
        byte[] buffer = new byte[1024];

        int count = 0;
        do
        {
          // Read may return fewer bytes than asked for, and only 0 marks the end of the stream.
          count = sr.Read(buffer, 0, buffer.Length);
          if(count!=0)
          {
            fs.Write(buffer, 0, count);
          }
        } while (count > 0);

      }
      finally
      {
        if(fs!=null)
          fs.Close();
        // An open response keeps its connection, and the third request to a host then waits forever
        if(wr!=null)
          wr.Close();
      }
    }
  }
}
