using System.Diagnostics;
using System.IO;
using ViceController;
using Xunit;

namespace Front.Tests.Vice
{
    public class ViceStartTests
    {
        [Fact]
        public void InitVice_EmptyArgument_Returns1NamingIt()
        {
            string err;
            int rc = ViceManager.GetViceManager().InitVice(Path.GetTempPath(), "ZM9", "", "01", "01", "2", "1001", Process.GetCurrentProcess().Id, "mono-sgen", false, out err, "");
            Assert.Equal(1, rc);
            Assert.Contains("serverConnStr", err);
        }
    }
}
