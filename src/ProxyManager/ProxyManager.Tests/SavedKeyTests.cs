using System.IO;
using Xunit;

namespace RALDALIN.Client.ProxyManager.Tests
{
    public class SavedKeyTests
    {
        private static readonly string cfg = Path.Combine(ManagerRun.Dir, "raldalin-proxy.cfg");

        [Fact]
        public void OpeningShowsTheKeySavedWithNewlineEndings()
        {
            File.WriteAllText(cfg, "#参数\naccess = key-A1\n");
            ManagerRun.With(form => Assert.Equal("key-A1", ManagerRun.Text(form, "txtAccessKey")));
        }

        [Fact]
        public void LinesAreReadByTheirRules()
        {
            Assert.Null(ManageFrm.ReadLine("#access = key-B2"));
            Assert.Null(ManageFrm.ReadLine("access"));
            Assert.Null(ManageFrm.ReadLine("= key-B2"));
            Assert.Equal(new[] { "access", "key-C3" }, ManageFrm.ReadLine("  ACCESS =  key-C3 "));

            File.WriteAllText(cfg, "access = key-C3\r\naccess = \r\n");
            ManagerRun.With(form => Assert.Equal("key-C3", form.GetAccessToken()));
        }
    }
}
