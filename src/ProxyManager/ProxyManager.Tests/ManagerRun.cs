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
    }
}
