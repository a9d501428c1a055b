// Stand-in for crifanLib, the third-party C# web helper that no registry serves:
// only getUrlRespHtml, which SetNetPoint calls.
using System;
using System.Net;
using System.Text;

public class crifanLib
{
    public string getUrlRespHtml(string url, string charset)
    {
        try
        {
            using (WebClient client = new WebClient())
            {
                return Encoding.GetEncoding(charset).GetString(client.DownloadData(url));
            }
        }
        catch (Exception)
        {
            return "";
        }
    }
}
