using System;
using System.Diagnostics;
using ShareCapture.FileTransfer;

namespace ShareCapture
{
  public static class AutoUpdate
  {
    /// <summary>
    /// Name of the downloaded new version; its config goes beside it with ".conf" appended,
    /// the pair the Updater looks for.
    /// </summary>
    private const string updateFile = "ShareCapture.update";

    /// <summary>
    /// True only when the server's version text is a greater version than currentVersion;
    /// an empty reply (also a failed request) or any other text is false.
    /// </summary>
    public static bool UpdateCheck(string currentVersion)
    {
      Version serverVersion;
      string text = MyWebRequest.Get(String.Format("http://{0}/version", Properties.Settings.Default.PublicServer));
      return Version.TryParse(text.Trim(), out serverVersion) && serverVersion > new Version(currentVersion);
    }

    /// <summary>
    /// Downloads the new version, hands it to Updater.exe and ends this program, so the
    /// Updater can swap the files. A failed download keeps this version running, and the next
    /// check tries again.
    /// </summary>
    public static void GetNewVersion()
    {
      string server = Properties.Settings.Default.PublicServer;
      try
      {
        HTTPDownload.Download(String.Format("http://{0}/ShareCapture.exe", server), updateFile);
        HTTPDownload.Download(String.Format("http://{0}/ShareCapture.exe.config", server), updateFile + ".conf");
      }
      catch (Exception)
      {
        return;
      }

      Process.Start("Updater.exe", String.Format("{0} {1} ShareCapture.exe", updateFile, Process.GetCurrentProcess().Id));
      optionsForm.ProgramExit();
    }
  }
}
