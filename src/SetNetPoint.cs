/*
 * A network work item that asks an update endpoint for the latest version, sending the form's
 * ver_old, qudaohao and macaddr values. If the returned version differs, it either starts an
 * already-downloaded installer whose MD5 matches, or begins an asynchronous download whose
 * completion goes to a handler on the form. Every exception is swallowed.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace JKVIPSP
{
    class SetNetPoint : Work_net
    {
        public SetNetPoint(Form1 _form1)
            : base(_form1)
        {
        }

        public override void Run()
        {
            try
            {
                string ver, url;

                string ver_url = "https://updates.example/jkvipsp/api?v="+_form1.ver_old+"&q="+_form1.qudaohao+"&m="+_form1.macaddr+"&a=s";

                crifanLib crifan = new crifanLib();
                string ver_json;
                // An empty response skips the update check. Invalid JSON or a missing ver, lnk or
                // md5 key throws, and the catch below swallows it.
                ver_json = crifan.getUrlRespHtml(ver_url, "gb2312");

                //更新程序
                if (!ver_json.Equals(""))
                {
                    //解析Json字符串
                    JObject jsonObj = (JObject)JsonConvert.DeserializeObject(ver_json);

                    ver = jsonObj["ver"].ToString();
                    //判断当前运行版本是否最新。
                    if (ver.Equals(_form1.ver_old))
                    {
                        //最新版本
                    }
                    else
                    {
                        url = jsonObj["lnk"].ToString();
                        string md5Code = jsonObj["md5"].ToString();

                        _form1.downloadfilename = System.IO.Path.GetFileName(url);

                        string localFile = _form1.path_abs_skin + "\\" + _form1.downloadfilename;
                        if (File.Exists(localFile))
                        {
                            MD5Code md5 = new MD5Code();
                            // The local hash is uppercased and compared with case-sensitive
                            // Equals, so only an uppercase md5 value from the server can match.
                            string localMd5 = md5.GetMD5HashFromFile(localFile).ToUpper();
                            if (md5Code.Equals(localMd5))
                            {
                                // The installer starts with the /silent argument, and this process
                                // exits at once.
                                Process.Start(localFile, "/silent");
                                Environment.Exit(0);
                            }
                            else
                            {
                                File.Delete(localFile);
                                _form1.downloadok = false;
                                //使用WebClient 开线程下载文件，下载过程中，程序人能正常操作。
                                using (System.Net.WebClient client = new System.Net.WebClient())
                                {
                                    // The download is saved under the fixed name tempexe, not
                                    // under downloadfilename. Only the handler attached below is
                                    // notified when it completes.
                                    client.DownloadFileAsync(new Uri(url), _form1.path_abs_skin + "\\tempexe");

                                    client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(_form1.client_DownloadFileCompleted1);
                                }
                            }
                        }
                        else
                        {
                            _form1.downloadok = false;
                            //使用WebClient 开线程下载文件，下载过程中，程序人能正常操作。
                            using (System.Net.WebClient client = new System.Net.WebClient())
                            {
                                client.DownloadFileAsync(new Uri(url), _form1.path_abs_skin + "\\tempexe");

                                client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(_form1.client_DownloadFileCompleted1);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
