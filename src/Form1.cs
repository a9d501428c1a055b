using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace JKVIPSP
{
    public partial class Form1 : Form
    {
        public string ver_old = Application.ProductVersion;
        public string qudaohao = "1001";
        public string macaddr = GetMACADDR.GetNetworkAdpaterID();
        public string path_abs_skin = Application.StartupPath + "\\skin";
        public string downloadfilename;
        public bool downloadok;

        public Form1()
        {
            Text = "JKVIPSP";
            Load += new EventHandler(Form1_Load);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The completed-download handler moves files inside this folder, so it must exist
            // before the network thread starts.
            Directory.CreateDirectory(path_abs_skin);
            Work_net work_net = new SetNetPoint(this);
            Thread thread = new Thread(work_net.Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void client_DownloadFileCompleted1(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                // Only a download that finished without error or cancellation gets its real name;
                // File.Move throws if that name already exists.
                File.Move(path_abs_skin + "\\tempexe", path_abs_skin + "\\" + downloadfilename);
                downloadok = true;
            }
        }
    }
}
