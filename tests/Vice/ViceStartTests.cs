/*
 * Tests the till's side of the second screen, reached through the ViceManager from GetViceManager.
 * InitVice starts ViceDisplay.exe from a given folder and watches a given process id and name.
 * Display reads the manager's private _viceProcess by reflection, so tests can check or kill the
 * display process. Waits poll or use WaitForExit with generous limits, since the display is a
 * separate program, and Dispose closes the manager so no display outlives its test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using ViceController;
using Xunit;

namespace Front.Tests.Vice
{
    /// <summary>
    /// The till's side of the second screen: ViceManager starts ViceDisplay.exe from the test's
    /// output folder and talks to it over the IPC channel, as the till does.
    /// </summary>
    public class ViceStartTests : IDisposable
    {
        private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        // Another process sees a Mono program under the runtime's name.
        private static readonly string SelfName = Type.GetType("Mono.Runtime") != null ? "mono-sgen" : Process.GetCurrentProcess().ProcessName;
        private readonly ViceManager _m = ViceManager.GetViceManager();

        private int Start(string startupPath, string serverConnStr, int processId, string processName, out string err)
        {
            // Passes the fixed HBPOSEV9 edition, branch, stock, till and operator values; only the
            // folder, connection string and watched process vary.
            return _m.InitVice(startupPath, "HBPOSEV9", serverConnStr, "01", "01", "2", "1001", processId, processName, false, out err, "");
        }

        private int Start()
        {
            string err;
            // The display watches this test process under the name another process would see.
            return Start(Dir, "Server=localhost,1;Connect Timeout=1", Process.GetCurrentProcess().Id, SelfName, out err);
        }

        private Process Display()
        {
            return (Process)typeof(ViceManager).GetField("_viceProcess", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_m);
        }

        /// <summary>
        /// Only sleeps between checks and pumps no messages; the thirty-second default allows for
        /// the display starting up.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, int milliseconds = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Thread.Sleep(100);
            }
            return condition();
        }

        public void Dispose()
        {
            _m.Close();
        }

        [Fact]
        public void J1_InitVice_StartsDisplay_AndASecondCallReturns6()
        {
            Assert.Equal(0, Start());
            Assert.True(_m.IsOn);
            Assert.False(Display().HasExited);
            // A second InitVice while the display runs returns 6 rather than starting another one.
            Assert.Equal(6, Start());
        }

        [Theory]
        [InlineData("", "参数[serverConnStr]未传入值", 1)]
        [InlineData("Server=localhost,1", "", 2)]
        public void J1_InitVice_RefusesEmptyArgumentAndMissingExe(string serverConnStr, string message, int code)
        {
            string err;
            string empty = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(empty);
            Assert.Equal(code, Start(empty, serverConnStr, Process.GetCurrentProcess().Id, SelfName, out err));
            Assert.Equal(message, err);
            Assert.False(_m.IsOn);
        }

        [Fact]
        public void J12_J13_Close_EndsDisplay_AndStatusReadsBack()
        {
            // No saved settings: HBPOSEV9 shows the item list by default.
            File.Delete(Path.Combine(Dir, "ViceSetting.xml"));
            Assert.Equal(0, Start());
            Assert.True(_m.ShowViceFrom());
            // ViceFromStatus reads 0 once the window is shown and 1 after Close.
            Assert.True(WaitFor(() => _m.ViceFromStatus == 0));
            Assert.Equal(1, _m.ShowItemListStatus);
            Process display = Display();
            _m.Close();
            Assert.False(_m.IsOn);
            Assert.Equal(1, _m.ViceFromStatus);
            Assert.True(display.WaitForExit(30000));
        }

        [Fact]
        public void J14_DisplayExits_WhenTheTillProcessEnds()
        {
            // A sleep process acts as the till; once it is killed, the display must exit by itself
            // within thirty seconds.
            Process till = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false });
            string err;
            Assert.Equal(0, Start(Dir, "Server=localhost,1;Connect Timeout=1", till.Id, "sleep", out err));
            Process display = Display();
            till.Kill();
            Assert.True(display.WaitForExit(30000));
        }

        [Fact]
        public void J15_Controller_NoticesADisplayThatDied()
        {
            Assert.Equal(0, Start());
            // Killing the display from outside must turn IsOn false without any call to Close.
            Display().Kill();
            Assert.True(WaitFor(() => !_m.IsOn));
        }
    }
}
