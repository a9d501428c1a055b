using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace JKVIPSP.Tests
{
    public class SetNetPointTests
    {
        static readonly string dir = AppDomain.CurrentDomain.BaseDirectory;
        readonly List<Process> started = new List<Process>();
        int port;
        string work;

        [Fact]
        public void Update_check_downloads_a_newer_installer_and_runs_it_at_the_next_start()
        {
            work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            // The subjectAltName makes TLS accept this certificate for updates.example, the host
            // the program asks for.
            Process.Start("openssl", "req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=updates.example -addext subjectAltName=DNS:updates.example -keyout " + work + "/key.pem -out " + work + "/cert.pem").WaitForExit();
            // The empty password matches how UpdateServer opens the PFX.
            Process.Start("openssl", "pkcs12 -export -passout pass: -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -inkey " + work + "/key.pem -in " + work + "/cert.pem -out " + work + "/cert.pfx").WaitForExit();
            string installer = Path.Combine(work, "setup.sh");
            // The installer records its arguments in work/args, showing how the program launched
            // it.
            File.WriteAllText(installer, "#!/bin/sh\necho \"$@\" > " + work + "/args\n");
            string skin = Path.Combine(dir, "skin");
            string local = Path.Combine(skin, "setup.sh");
            // A leftover skin folder could satisfy the File.Exists wait without a download.
            if (Directory.Exists(skin))
            {
                Directory.Delete(skin, true);
            }
            // Port 0 picks a free port; stopping the listener frees it for UpdateServer.
            TcpListener free = new TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            try
            {
                // With XDG_CONFIG_HOME at work, this trusts the certificate in a store there.
                Mono("/usr/lib/mono/4.5/cert-sync.exe --user " + work + "/cert.pem").WaitForExit();
                Process server = StartServer("9.9.9 " + installer);
                Mono("JKVIPSP.exe");
                Assert.True(Until(() => File.Exists(local), 30000));
                Assert.Equal(File.ReadAllBytes(installer), File.ReadAllBytes(local));

                // The downloaded copy lacks the execute bit the next start needs.
                Process.Start("chmod", "+x " + local).WaitForExit();
                Assert.True(Mono("JKVIPSP.exe").WaitForExit(30000));
                Assert.True(Until(() => File.Exists(work + "/args"), 10000));
                Assert.Equal("/silent", File.ReadAllText(work + "/args").Trim());

                server.Kill();
                Directory.Delete(skin, true);
                // The server now reports the built version, so nothing may be fetched.
                string ver_old = typeof(Form1).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
                server = StartServer(ver_old + " " + installer);
                Mono("JKVIPSP.exe");
                Task<string> request = server.StandardOutput.ReadLineAsync();
                Assert.True(request.Wait(30000));
                Assert.StartsWith("https://updates.example/jkvipsp/api?v=" + ver_old, request.Result);
                // Gives a wrongly started download time to land; skin exists because Form1_Load
                // creates it.
                Thread.Sleep(3000);
                Assert.Empty(Directory.GetFiles(skin));
            }
            finally
            {
                foreach (Process process in started)
                {
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
            }
        }

        Process StartServer(string arguments)
        {
            Process server = Mono("UpdateServer.exe " + port + " " + arguments + " " + work + "/cert.pfx");
            Until(() =>
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            }, 10000);
            return server;
        }

        static bool Until(Func<bool> done, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }

        Process Mono(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", arguments);
            info.WorkingDirectory = dir;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            // Mono routes the program's requests through UpdateServer, which answers CONNECT
            // itself.
            info.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + port;
            // Lets skin\tempexe and similar Windows paths resolve on Linux.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = work;
            Process process = Process.Start(info);
            started.Add(process);
            return process;
        }
    }
}
