using System;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RALDALIN.Client.ProxyManager.Tests
{
    public class ServiceTests
    {
        public ServiceTests()
        {
            ManagerRun.ClearWritten();
            ManagerRun.Install("raldalin_proxy", "Stopped");
        }

        [Fact]
        public void ConnectWritesSettingsAndStartsServiceThenStopStopsIt()
        {
            ManagerRun.With(form =>
            {
                ManagerRun.Click(form, "btnStart", " key-A1 ");
                Assert.Equal("运行中", ManagerRun.Text(form, "labStatus"));
                Assert.Equal("Running", ManagerRun.ServiceFile("raldalin_proxy"));
                Assert.Contains("access = key-A1", File.ReadAllText(Path.Combine(ManagerRun.Dir, "raldalin-proxy.cfg")));
                Assert.Contains("key-A1", File.ReadAllText(Path.Combine(ManagerRun.Dir, "app-client.yml")));
                string xml = File.ReadAllText(Path.Combine(ManagerRun.Dir, "raldalin_proxy_service.xml"));
                Assert.Contains(ManagerRun.Dir + "start.bat", xml);
                Assert.Contains(ManagerRun.Dir + "stop.bat", xml);
                Assert.Contains(ManagerRun.Dir + "logs", xml);

                ManagerRun.Click(form, "btnStop", "key-A1");
                Assert.Equal("未运行", ManagerRun.Text(form, "labStatus"));
                Assert.Equal("Stopped", ManagerRun.ServiceFile("raldalin_proxy"));
                Assert.True(ManagerRun.Read(form, () => form.Controls["btnStart"].Enabled));
            });
        }

        [Fact]
        public void EmptyKeyIsRefusedWithAMessage()
        {
            ManagerRun.With(form =>
            {
                IAsyncResult click = form.BeginInvoke((Action)(() =>
                {
                    form.Controls["txtAccessKey"].Text = "  ";
                    ((Button)form.Controls["btnStart"]).PerformClick();
                }));
                Form box = null;
                for (int i = 0; i < 100 && box == null; i++)
                {
                    Thread.Sleep(100);
                    box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                }
                Assert.NotNull(box);
                box.Invoke((Action)box.Close);
                form.EndInvoke(click);
                Assert.False(File.Exists(Path.Combine(ManagerRun.Dir, "raldalin-proxy.cfg")));
                Assert.False(File.Exists(Path.Combine(ManagerRun.Dir, "app-client.yml")));
                Assert.Equal("Stopped", ManagerRun.ServiceFile("raldalin_proxy"));
            });
        }

        [Fact]
        public void ServiceNotInstalledIsNotStarted()
        {
            ManagerRun.Install("raldalin_proxy", null);
            ManagerRun.With(form =>
            {
                ManagerRun.Click(form, "btnStart", "key-A1");
                Assert.Equal("未运行", ManagerRun.Text(form, "labStatus"));
                Assert.False(form.Start("raldalin_proxy"));
            });
        }

        [Fact]
        public void MissingTemplateLeavesServiceStoppedAndButtonsBack()
        {
            string template = Path.Combine(ManagerRun.Dir, "tmp.yml");
            File.Move(template, template + ".away");
            try
            {
                ManagerRun.With(form =>
                {
                    ManagerRun.Click(form, "btnStart", "key-A1");
                    Assert.Equal("未运行", ManagerRun.Text(form, "labStatus"));
                    Assert.True(ManagerRun.Read(form, () => form.Controls["btnStart"].Enabled));
                    Assert.Equal("Stopped", ManagerRun.ServiceFile("raldalin_proxy"));
                });
            }
            finally
            {
                File.Move(template + ".away", template);
            }
        }

        [Fact]
        public void CallsByNameStartStopAndGiveState()
        {
            ManagerRun.Install("other_service", "Stopped");
            ManagerRun.With(form =>
            {
                Assert.True(form.Start("other_service"));
                Assert.Equal(ServiceControllerStatus.Running, form.getServiceState("OTHER_service"));
                Assert.False(form.Start("other_service"));
                Assert.True(form.Stop("other_service"));
                Assert.Equal(ServiceControllerStatus.Stopped, form.getServiceState("other_service"));
                Assert.False(form.Stop("other_service"));
                Assert.Equal(default(ServiceControllerStatus), form.getServiceState("no_such_service"));
            });
            ManagerRun.Install("other_service", null);
        }
    }
}
