using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DalreVo;
using Xunit;

namespace Front.Tests.Wxpay
{
    /// <summary>
    /// The gateway stand-in for the whole collection: legacy service on 18916 (fixed in the plug-in),
    /// V2/H5 on a free port that DalreVo.ini beside DalreVo.dll points the plug-in at. The plug-in's
    /// settings are read afresh after the ini is written.
    /// </summary>
    public sealed class GatewayFixture : IDisposable
    {
        public readonly PayGateway.Gateway Gateway;
        public readonly string Dir = Path.GetDirectoryName(typeof(EvmetorWxpayMain).Assembly.Location);

        public GatewayFixture()
        {
            int v2 = FreePort();
            string b64 = PayGateway.GatewayCrypto.Resource("gateway_public.b64").Trim();
            File.WriteAllText(Path.Combine(Dir, "DalreVo.ini"),
                "[cfg]\nprotocol=http\ndomain_name=127.0.0.1:" + v2 + "\nrsa_index=90000001\nrsa_public_key=" + b64 + "\n");
            // 005 and 006 stand on 003's classes, so a test of theirs may have read DalreVo.ini already:
            // read it again.
            typeof(GParam).TypeInitializer.Invoke(null, null);
            foreach (string f in new[] { "ZalreNoOther.ini", "WxLastQueryOrder.ini", "WxpayResult.ini", "JalvinoVoicePlay.log" })
            {
                File.Delete(Path.Combine(Dir, f));
            }
            Gateway = new PayGateway.Gateway(18916, v2);
            Gateway.Start();
        }

        /// <summary>A port no one listens on now.</summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            Gateway.Dispose();
        }
    }

    [CollectionDefinition("Wxpay")]
    public class WxpayCollection : ICollectionFixture<GatewayFixture> { }

    /// <summary>Runs the till's call and answers the plug-in's windows on this thread, step by step.</summary>
    public sealed class Till : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 200 };
        private readonly List<Tuple<string, Func<Form, bool>, Action<Form>>> _steps = new List<Tuple<string, Func<Form, bool>, Action<Form>>>();
        private readonly DateTime _deadline;
        private int _next;
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;

        public Till(int seconds = 60)
        {
            _deadline = DateTime.Now.AddSeconds(seconds);
            _timer.Tick += delegate { Tick(); };
            _timer.Start();
        }

        /// <summary>When a form of that type is up and ready holds, act on it (once, in order).</summary>
        public Till On(string form, Func<Form, bool> ready, Action<Form> act)
        {
            _steps.Add(Tuple.Create(form, ready ?? (f => true), act));
            return this;
        }

        public bool Done { get { return _next == _steps.Count; } }

        private void Tick()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null && f.Visible && f.DialogResult == DialogResult.None)
                {
                    Messages.Add((string)text.GetValue(f));
                    f.DialogResult = Answer;
                    return;
                }
            }
            if (DateTime.Now > _deadline)
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                return;
            }
            if (_next < _steps.Count)
            {
                var s = _steps[_next];
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.GetType().FullName == (s.Item1.Contains(".") ? s.Item1 : "DalreVo." + s.Item1) && x.Visible);
                if (f != null && s.Item2(f))
                {
                    _next++;
                    f.BeginInvoke((MethodInvoker)delegate { s.Item3(f); });
                }
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        public static T Get<T>(object o, string member)
        {
            FieldInfo fi = o.GetType().GetField(member, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return (T)(fi != null ? fi.GetValue(o) : o.GetType().GetProperty(member, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o, null));
        }

        public static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>The form is the only visible window (Mono keeps hidden printing status forms open).</summary>
        public static bool Alone(Form f)
        {
            return Application.OpenForms.Cast<Form>().Count(x => x.Visible) == 1;
        }

        /// <summary>The text of a file another process writes, once it is there (30 s at most).</summary>
        public static string ReadOnceWritten(string file)
        {
            for (int i = 0; i < 300 && !File.Exists(file); i++) System.Threading.Thread.Sleep(100);
            return File.ReadAllText(file);
        }

        /// <summary>The cashier scans a payment code into the cashier window and presses Enter.</summary>
        public static void Scan(Form frmMain, string code)
        {
            Get<TextBox>(frmMain, "txtBarCode").Text = code;
            Call(frmMain, "btnOk_Click", null, EventArgs.Empty);
        }
    }
}
