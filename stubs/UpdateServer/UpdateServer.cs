// Stand-in for the JKVIPSP update server, which cannot be had here.
// UpdateServer.exe PORT VERSION INSTALLER_FILE: .../api answers {"ver", "lnk", "md5"} for the
// installer, /jkvipsp/<installer's file name> sends it, anything else gets 404.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace JKVIPSP
{
    class UpdateServer
    {
        static void Main(string[] args)
        {
            string installer = args[2];
            string name = Path.GetFileName(installer);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + args[0] + "/");
            listener.Start();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                Console.WriteLine(context.Request.Url);
                string path = context.Request.Url.AbsolutePath;
                byte[] body = new byte[0];
                if (path.EndsWith("/api"))
                {
                    string md5 = BitConverter.ToString(MD5.Create().ComputeHash(File.ReadAllBytes(installer))).Replace("-", "");
                    string lnk = "http://" + context.Request.Headers["Host"] + "/jkvipsp/" + name;
                    body = Encoding.UTF8.GetBytes("{\"ver\": \"" + args[1] + "\", \"lnk\": \"" + lnk + "\", \"md5\": \"" + md5 + "\"}");
                }
                else if (path == "/jkvipsp/" + name)
                {
                    body = File.ReadAllBytes(installer);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
