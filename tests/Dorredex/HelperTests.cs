/*
 * Exercises the dorredex helpers in MU and the PanelEx control: an HTTP POST round trip against a
 * local listener, the topmost message boxes answered by a ModalWatcher, the exception text built
 * by GED, and the border PanelEx paints around its Paint handlers' drawing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using dorredex;
using Front.Tests.Common;
using Xunit;

namespace Front.Tests.Dorredex
{
    public class HelperTests
    {
        [Fact]
        public async Task HttpReq_PostsJsonToServer_ReturnsItsReply()
        {
            // Binding to port 0 lets the system pick a free port; the listener is stopped at once
            // so HttpListener can take that port for its prefix.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string prefix = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            using (var server = new HttpListener())
            {
                server.Prefixes.Add(prefix);
                server.Start();
                // Serves exactly one request, replying with JSON that echoes the method, the
                // content type and the raw body, so the assertion sees what HttpReq sent.
                Task serve = Task.Run(() =>
                {
                    HttpListenerContext ctx = server.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes("{\"method\":\"" + ctx.Request.HttpMethod + "\",\"type\":\"" + ctx.Request.ContentType + "\",\"got\":" + body + "}");
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                });

                string rsp = MU.HttpReq(prefix + "api/pay", "{\"subject\":\"苹果\"}");

                // Awaiting the server task lets any exception it threw fail the test.
                await serve;
                Assert.Equal("{\"method\":\"POST\",\"type\":\"application/json;charset=utf-8\",\"got\":{\"subject\":\"苹果\"}}", rsp);
            }
        }

        [Fact]
        public void ShowTop_ShowsTheMessage_DefaultButtonAnswers()
        {
            var results = new DialogResult[4];
            ModalWatcher boxes;
            // With Answer null the watcher presses each box's default button; boxes is declared
            // outside the using so its Messages stay readable afterwards.
            using (boxes = new ModalWatcher { Answer = null })
            {
                results[0] = MU.ShowYNtop("是否退款？");
                results[1] = MU.ShowOKCancel_top("是否撤销？");
                results[2] = MU.ShowYesNoCancel_top("是否重试？");
                results[3] = MU.ShowOK_top("交易成功");
            }
            Assert.Equal(new[] { DialogResult.Yes, DialogResult.OK, DialogResult.Yes, DialogResult.OK }, results);
            Assert.Equal(new[] { "是否退款？", "是否撤销？", "是否重试？", "交易成功" }, boxes.Messages);
        }

        [Fact]
        public void GED_NamesExceptionAndInnerException()
        {
            string text = MU.GED(new InvalidOperationException("外层", new ArgumentException("内层")));

            Assert.StartsWith("异常类型：InvalidOperationException\r\n异常消息：外层\r\n", text);
            Assert.Contains("InnerException异常类型：ArgumentException\r\n异常消息：内层\r\n", text);
            // A null exception gives an empty string.
            Assert.Equal("", MU.GED(null));
        }

        [Fact]
        public void PanelEx_Fill_DrawsOnePixelBorder_AndRaisesPaint()
        {
            using (var panel = new PanelEx { BorderType = DockStyle.Fill, BorderColor = Color.Red, BackColor = Color.White, Size = new Size(20, 10) })
            using (var bmp = new Bitmap(20, 10))
            {
                // A Paint handler's drawing stays inside the border.
                panel.Paint += (s, e) => e.Graphics.FillRectangle(Brushes.Blue, 8, 4, 2, 2);
                panel.DrawToBitmap(bmp, new Rectangle(0, 0, 20, 10));

                // Corners and the bottom edge carry the one-pixel red border, the middle does not,
                // and (9,5) inside the 8..9, 4..5 square shows the Paint handler ran.
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(19, 9).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(10, 9).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(10, 5).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(9, 5).ToArgb());
            }
        }
    }
}
