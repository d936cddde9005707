using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ShareCapture;
using ShareCapture.Properties;
using Xunit;

// The tests share Settings.Default and the screen
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A server process on a free loopback port, ended on Dispose.
    /// </summary>
    sealed class Server : IDisposable
    {
        public readonly int Port = FreePort();
        public readonly string Folder = TempFolder();
        readonly Process process;

        /// <summary>
        /// The share/update server stand-in of stubs/.
        /// </summary>
        public Server() : this("python3", "server.py {0} {1}") { }

        public Server(string program, string arguments)
        {
            process = Process.Start(new ProcessStartInfo(program, String.Format(arguments, Port, Folder)) { UseShellExecute = false });
            Helpers.WaitFor(() => { try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch (SocketException) { return false; } });
        }

        public string Address { get { return "127.0.0.1:" + Port; } }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    static class Helpers
    {
        /// <summary>
        /// Pumps the form's messages until done holds, failing after 20 seconds.
        /// </summary>
        public static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Lets running workers finish where nothing shows that they did.
        /// </summary>
        public static void Settle()
        {
            Stopwatch watch = Stopwatch.StartNew();
            WaitFor(() => watch.ElapsedMilliseconds > 1500);
        }

        /// <summary>
        /// The program's form, made as Program makes it, talking to the given share server.
        /// </summary>
        public static optionsForm NewForm(string publicServer)
        {
            // Mono's Reset keeps the values in memory, so each is set to its default
            foreach (SettingsProperty setting in Settings.Default.Properties)
                Settings.Default[setting.Name] = TypeDescriptor.GetConverter(setting.PropertyType).ConvertFromInvariantString((string)setting.DefaultValue);
            Settings.Default["PublicServer"] = publicServer;
            return new optionsForm();
        }

        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        public static void Call(object form, string method, EventArgs e = null)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, e ?? EventArgs.Empty });
        }

        /// <summary>
        /// Presses and releases the keys, in order, through the form's hook handlers.
        /// </summary>
        public static void Press(optionsForm form, params Keys[] keys)
        {
            foreach (Keys key in keys)
                form.Hook_KeyDown(null, new KeyEventArgs(key));
            Array.Reverse(keys);
            foreach (Keys key in keys)
                form.Hook_KeyUp(null, new KeyEventArgs(key));
        }
    }
}
