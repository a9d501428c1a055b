/*
 * Starts the main form only when this process creates a named mutex. Otherwise it shows a message
 * and exits.
 */
using System;
using System.Windows.Forms;

namespace JKVIPSP
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool firstRun;
            //这个属性是与当前应用程序关联的产品名，比如Windows程序，他返回的就是程序集（assembly）的“AssemblyProduct”这个特性的值
            System.Threading.Mutex mutex = new System.Threading.Mutex(true, Application.ProductName, out firstRun);
            //如果是第一个实例
            if (firstRun)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
                mutex.ReleaseMutex();
            }
            //不是第一个实例
            else
            {
                MessageBox.Show("程序进程已经启动，请先关闭程序或进程再启动。");
                Application.Exit();
            }
        }
    }
}
