// Stand-in for the JKVIPSP update server, which cannot be had here. The program reaches it as its
// proxy (http_proxy): a CONNECT is answered with TLS under the certificate in CERT_PFX.
// UpdateServer.exe PORT VERSION INSTALLER_FILE CERT_PFX: .../api answers {"ver", "lnk", "md5"} for the
// installer, /jkvipsp/<installer's file name> sends it, anything else gets 404.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace JKVIPSP
{
    class UpdateServer
    {
        static void Main(string[] args)
        {
            string installer = args[2];
            string name = Path.GetFileName(installer);
            X509Certificate2 certificate = new X509Certificate2(args[3], "");
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        Stream stream = client.GetStream();
                        string[] line = ReadLine(stream);
                        Uri url;
                        if (line[0] == "CONNECT")
                        {
                            Write(stream, "HTTP/1.1 200 Connection established\r\n\r\n");
                            SslStream ssl = new SslStream(stream);
                            ssl.AuthenticateAsServer(certificate);
                            stream = ssl;
                            url = new Uri(new Uri("https://" + line[1]), ReadLine(stream)[1]);
                        }
                        else
                        {
                            url = new Uri(line[1]);
                        }
                        Console.WriteLine(url);
                        string status = "200 OK";
                        byte[] body = new byte[0];
                        if (url.AbsolutePath.EndsWith("/api"))
                        {
                            string md5 = BitConverter.ToString(MD5.Create().ComputeHash(File.ReadAllBytes(installer))).Replace("-", "");
                            string lnk = url.Scheme + "://" + url.Authority + "/jkvipsp/" + name;
                            body = Encoding.UTF8.GetBytes("{\"ver\": \"" + args[1] + "\", \"lnk\": \"" + lnk + "\", \"md5\": \"" + md5 + "\"}");
                        }
                        else if (url.AbsolutePath == "/jkvipsp/" + name)
                        {
                            body = File.ReadAllBytes(installer);
                        }
                        else
                        {
                            status = "404 Not Found";
                        }
                        Write(stream, "HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                        stream.Write(body, 0, body.Length);
                        stream.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        // The request line, split at its spaces, after the whole head has been read.
        static string[] ReadLine(Stream stream)
        {
            string head = "";
            int b;
            while (!head.EndsWith("\r\n\r\n") && (b = stream.ReadByte()) >= 0)
            {
                head += (char)b;
            }
            return head.Split(' ');
        }

        static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
