using System;
using System.IO;
using System.Net;

namespace ShareCapture.FileTransfer
{
  public class FTP
  {
    /// <summary>
    /// Stores the local file as remoteName in the webroot path on the user's FTP server, with
    /// port, passive mode and credentials from the settings. A failure throws.
    /// </summary>
    public static void Upload(string host, string localPath, string remoteName)
    {
      UriBuilder uri = new UriBuilder("ftp", host, Properties.Settings.Default.FTPPort,
        Properties.Settings.Default.FTPPath.Trim('/') + "/" + remoteName);
      FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri.Uri);
      request.Method = WebRequestMethods.Ftp.UploadFile;
      request.UsePassive = Properties.Settings.Default.FTPPassive;
      request.Credentials = new NetworkCredential(Properties.Settings.Default.FTPUsername, Properties.Settings.Default.FTPPassword);

      byte[] data = File.ReadAllBytes(localPath);
      request.ContentLength = data.Length;
      using (Stream rs = request.GetRequestStream())
        rs.Write(data, 0, data.Length);
      using (request.GetResponse())
      {
      }
    }
  }
}
