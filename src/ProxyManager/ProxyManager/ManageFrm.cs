using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ServiceProcess;
using System.IO;
using System.Threading;
using System.Reflection;

namespace RALDALIN.Client.ProxyManager
{
    public partial class ManageFrm : Form
    {
        private string proxy_name = "raldalin_proxy";
        private string fileName = "raldalin-proxy.cfg";
        private string fileNameYML = "tmp.yml";
        private string fileNameXML = "tmp.xml";
        public ManageFrm()
        {
            InitializeComponent();
        }

        private void ManageFrm_Load(object sender, EventArgs e)
        {
           
            loadRunInfo();
            ReadSaveData();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            if (txtAccessKey.Text.Trim() == "")
            {
                MessageBox.Show("请输入连接凭证");
                return;
            }
            btnStart.Enabled = false;
            btnStop.Enabled = false;
            ThreadPool.QueueUserWorkItem((x) =>
            {
                try
                {
                    SaveData();
                    copyFile();
                    Start(this.proxy_name);
                }
                catch (Exception)
                {
                }
                Action da = () =>
                {
                    loadRunInfo();
                };
                this.Invoke(da);
            }
            );
        }

        private void copyFile()
        {
            string sourceFile = string.Format("{0}\\{1}", AppDomain.CurrentDomain.BaseDirectory, fileNameYML);

            string destFile = string.Format("{0}\\{1}", AppDomain.CurrentDomain.BaseDirectory, "app-client.yml");
            bool isRewrite = true;
            System.IO.File.Copy(sourceFile, destFile, isRewrite);
            string text = System.IO.File.ReadAllText(destFile);
            text = text.Replace("raldalin-proxy-key", txtAccessKey.Text.Trim());
            System.IO.File.WriteAllText(destFile, text, Encoding.UTF8);

            string sourceFileXML = string.Format("{0}\\{1}", AppDomain.CurrentDomain.BaseDirectory, fileNameXML);

            destFile = string.Format("{0}\\{1}", AppDomain.CurrentDomain.BaseDirectory, "raldalin_proxy_service.xml");
            System.IO.File.Copy(sourceFileXML, destFile, isRewrite);
            text = System.IO.File.ReadAllText(destFile);
            text = text.Replace("logs", AppDomain.CurrentDomain.BaseDirectory+"logs");
            text = text.Replace("start.bat", AppDomain.CurrentDomain.BaseDirectory+"start.bat");
            text = text.Replace("stop.bat", AppDomain.CurrentDomain.BaseDirectory+"stop.bat");
            System.IO.File.WriteAllText(destFile, text, Encoding.UTF8);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            btnStart.Enabled = false;
            btnStop.Enabled = false;
            ThreadPool.QueueUserWorkItem((x) =>
            {
                Stop(this.proxy_name);
                Action da = () =>
                {
                    loadRunInfo();
                };
                this.Invoke(da);
           }
            );
        }

        public ServiceControllerStatus getServiceState(string serviceName)
        {
            ServiceController sc = ServiceController.GetServices().FirstOrDefault(service => service.ServiceName.ToLower() == serviceName.ToLower());
            if (sc == null)
            {
                return default(ServiceControllerStatus);
            }
            return sc.Status;
        }

        private void loadRunInfo()
        {
            try
            {
                ServiceController service = new ServiceController(proxy_name);
                if (service != null)
                {
                    service.Refresh();
                }
                if (service != null && service.Status == ServiceControllerStatus.Running)
                {
                    btnStart.Enabled = false;
                    btnStop.Enabled = true;
                    txtAccessKey.Enabled = false;
                    labStatus.Text = "运行中";
                }
                else
                {
                    btnStart.Enabled = true;
                    btnStop.Enabled = false;
                    txtAccessKey.Enabled = true;
                    labStatus.Text = "未运行";
                }
            }
            catch
            {
                btnStart.Enabled = true;
                btnStop.Enabled = false;
                txtAccessKey.Enabled = true;
                labStatus.Text = "未运行";
            }
        }

        /// <summary>  
        /// 开启服务  
        /// </summary>  
        /// <param name="serviceName">服务名称</param>  
        public Boolean Start(string serviceName)
        {
            try
            {
                ServiceController control = new ServiceController(serviceName);
                control.Refresh(); //刷新服务的状态
                if (control.Status == ServiceControllerStatus.Stopped)
                {
                    control.Start();
                }
                else
                {
                    return false;
                }
                control.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30));
                control.Refresh(); //刷新服务的状态
                if (control.Status == ServiceControllerStatus.Running)
                {
                    return true ;
                }
                else
                {
                    return false ;
                }
            }
            catch (Exception)
            {
                return false ;
            }
        }

        private void SaveData()
        {
            string exePath = Assembly.GetEntryAssembly().Location;
            using (StreamWriter sw =
                  new StreamWriter(string.Format("{0}\\{1}", Path.GetDirectoryName(exePath), fileName), false /*覆盖原始内容*/))
            {
                sw.WriteLine("#参数");
                WriteData(sw, "access", txtAccessKey.Text.Trim());
                sw.Close();
            }
        }

        /// <summary>
        /// 写入配置文件
        /// </summary>
        public static void WriteData(StreamWriter stream, string key, string value)
        {
            stream.WriteLine(string.Format("{0} = {1}", key, value));
        }

        private void ReadSaveData()
        {
            txtAccessKey.Text = GetAccessToken();
        }

        public  string GetAccessToken()
        {
            string path = string.Format("{0}\\{1}", System.AppDomain.CurrentDomain.BaseDirectory, fileName);
            if (!File.Exists(path))
            {
                return "";
            }
            string resp = string.Empty;
            using (StreamReader sr = new StreamReader(path))
            {
                string info = sr.ReadToEnd();
                sr.Close();
                string[] lines = info.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in lines)
                {
                    string[] splitLine = ReadLine(line);
                    if (splitLine != null)
                    {
                        switch (splitLine[0])
                        {
                            case "access":
                                resp = string.IsNullOrEmpty(splitLine[1]) ? resp : splitLine[1];
                                break;
                        }
                    }
                }
            }
            return resp;
        }

        public static string[] ReadLine(string s)
        {
            s = s.Trim();
            if (s.StartsWith("#"))
            {
                return null;
            }
            int i = s.IndexOf('=');
            if (i <= 0)
            {
                return null;
            }
            return new[] 
            {
                s.Substring(0,i).Trim().ToLower(),
                s.Substring(i+1).Trim()
            };

        }

        /// <summary>  
        /// 停止服务  
        /// </summary>  
        /// <param name="serviceName">服务名称</param>  
        public Boolean Stop(string serviceName)
        {
            try
            {
                ServiceController control = new ServiceController(serviceName);
                if (!control.CanStop)
                {
                    return false ;
                }
                control.Refresh(); //刷新服务的状态
                if (control.Status == ServiceControllerStatus.Running || control.Status == ServiceControllerStatus.Paused)
                {
                    control.Stop();
                }
                else
                {
                    return false ;
                }
                control.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 30));
                control.Refresh(); //刷新服务的状态
                if (control.Status == ServiceControllerStatus.Stopped)
                {
                    return true ;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false ;
            }
        }
    }
}
