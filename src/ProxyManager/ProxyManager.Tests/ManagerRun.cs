using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RALDALIN.Client.ProxyManager.Tests
{
    /// <summary>
    /// 以程序自己的 Main 打开管理窗口，供测试读取和操作
    /// </summary>
    static class ManagerRun
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        public static void With(Action<ManageFrm> use)
        {
            Thread thread = new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(Dir, "ProxyManager.exe")));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ManageFrm form = null;
            for (int i = 0; i < 300 && form == null; i++)
            {
                Thread.Sleep(100);
                form = Application.OpenForms.OfType<ManageFrm>().FirstOrDefault();
            }
            try
            {
                use(form);
            }
            finally
            {
                form.Invoke((Action)form.Close);
                thread.Join();
            }
        }

        public static T Read<T>(Form form, Func<T> read)
        {
            return (T)form.Invoke(read);
        }

        public static string Text(Form form, string control)
        {
            return Read(form, () => form.Controls[control].Text);
        }

        /// <summary>
        /// 填入凭证，点击按钮，等到它的工作线程重新启用一个按钮
        /// </summary>
        public static void Click(Form form, string button, string accessKey)
        {
            form.Invoke((Action)(() =>
            {
                form.Controls["txtAccessKey"].Text = accessKey;
                ((Button)form.Controls[button]).PerformClick();
            }));
            for (int i = 0; i < 300 && !Read(form, () => form.Controls["btnStart"].Enabled || form.Controls["btnStop"].Enabled); i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 在替身服务管理器中安装服务，status 为 null 时卸载
        /// </summary>
        public static void Install(string serviceName, string status)
        {
            string file = ServicePath(serviceName);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Delete(file);
            if (status != null)
            {
                File.WriteAllText(file, status);
            }
        }

        public static string ServiceFile(string serviceName)
        {
            return File.ReadAllText(ServicePath(serviceName));
        }

        private static string ServicePath(string serviceName)
        {
            return Path.Combine(Path.GetTempPath(), "services", serviceName);
        }

        public static void ClearWritten()
        {
            foreach (string name in new[] { "raldalin-proxy.cfg", "app-client.yml", "raldalin_proxy_service.xml" })
            {
                File.Delete(Path.Combine(Dir, name));
            }
        }
    }
}
