/*
 * Runs as a hidden, minimized form that hosts an IPC remoting endpoint and passes commands from
 * another process on to display screens. On load it registers the IPC channel and a singleton
 * CmdShipper service, sets the shipper's item-list flag and channel status, and then starts two
 * background threads. The receive thread polls CmdShipper. It runs type-0 commands on the UI
 * thread through label1.Invoke and sends type-1 commands with a non-negative screen id straight to
 * DisplayManager. Once a second, the watch thread checks that the process named by
 * StartParam.ProcessId and ProcessName still exists. When that process is gone, it calls Exit,
 * which aborts both threads, unregisters the channel and ends the application.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Threading;
using System.Diagnostics;

namespace ViceDisplay
{
    public class FrmMain : Form
    {
        /// <summary>
        /// Kept as a field so that both Exit and the error path in FrmMain_Load can stop and
        /// unregister it.
        /// </summary>
        IpcServerChannel channel;
        Thread _receiveThread;
        Thread _watchThread;
        /// <summary>
        /// Holds at most one settings window; null or disposed means none is open.
        /// </summary>
        FrmSetting _frmSetting;
        SettingManager _sManager;
        DisplayManager _dManager;

        /// <summary>   
        /// 必需的设计器变量。   
        /// </summary>   
        private System.ComponentModel.IContainer components;
        private Label label1;

        public FrmMain()
        {
            InitializeComponent();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Keeps the form hidden even though Load is running.
                SetVisibleCore(false);

                channel = new IpcServerChannel(StartParam.IpcPortName);
                ChannelServices.RegisterChannel(channel, false);
                // Singleton mode makes every remote client call the same server-side CmdShipper
                // object.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(ViceController.CmdShipper), StartParam.IpcServerUri, WellKnownObjectMode.Singleton);

                _sManager = SettingManager.GetSettingManager();
                // The item-list setting is passed on as 1 when true and 0 when false.
                ViceController.CmdShipper.SetShowItemListFlag(_sManager.LoadVitalSettingFromXML().IsShowItemList ? 1 : 0);
                ViceController.CmdShipper.SetChannelStatus(0);
                {
                    _dManager = DisplayManager.GetDisplayManager();
                }

                // Both threads are background threads, so they do not keep the process alive after
                // Application.Exit.
                _watchThread = new Thread(new ThreadStart(_watchRun));
                _watchThread.IsBackground = true;
                _watchThread.Start();

                _receiveThread = new Thread(new ThreadStart(_receiveRun));
                _receiveThread.IsBackground = true;
                _receiveThread.Start();
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
                // If the failure happened before the channel was created, channel is null here,
                // and the empty catch absorbs the resulting exception.
                try
                {
                    channel.StopListening(null);
                    ChannelServices.UnregisterChannel(channel);
                }
                catch (Exception)
                {
                }

                System.Windows.Forms.Application.Exit();
            }
        }

        private void _receiveRun()
        {
            while (true)
            {
                // A ThreadAbortException from Exit is caught silently, but the runtime rethrows it
                // at the end of the catch, so the loop ends.
                try
                {
                    DisplayManager dManager;
                    ViceController.ViceCmd cmd = ViceController.CmdShipper.GetViceCmd();
                    if (cmd != null)
                    {
                        if (cmd.CmdType == 0)//主控制命令
                        {
                            // Invoke makes Execut run on the UI thread, where forms can be
                            // created, and blocks this thread until it returns.
                            label1.Invoke(new ExecutCmd(Execut), cmd);
                        }
                        else if (cmd.CmdType == 1)//分控屏命令
                        {
                            dManager = DisplayManager.GetDisplayManager();
                            // Commands with a negative ScreenId are dropped.
                            if (cmd.ScreenId > -1)
                            {
                                dManager.ExecutCmd(cmd);
                            }
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
                // Waits 10 ms between polls so the loop does not spin.
                Thread.Sleep(10);
            }
        }

        private void _watchRun()
        {
            while (true)
            {
                // Stays true unless a process matches both the id and the name, so a reused id
                // under another name still counts as gone.
                bool brk = true;
                Thread.Sleep(1000);

                try
                {
                    foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses())
                    {
                        if (p.Id == StartParam.ProcessId && p.ProcessName == StartParam.ProcessName)
                        {
                            brk = false;
                            break;
                        }
                    }

                    if (brk)
                    {
                        // Exit is marshalled onto the UI thread through the form's Invoke.
                        this.Invoke(new Action<string>(Exit), "");
                    }
                }
                catch (ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
        }

        protected void Execut(ViceController.ViceCmd cmd)
        {
            if (cmd == null)
            {
                return;
            }

            // Each key in Cmds is handled in turn and the values are ignored; an entry that throws
            // is logged, and the remaining entries still run.
            foreach (KeyValuePair<string, string> kv in cmd.Cmds)
            {
                try
                {
                    if (kv.Key == "show_vice")
                    {
                        ShowVice(cmd.ScreenId);
                    }
                    else if (kv.Key == "show_setting")
                    {
                        {
                            if (_frmSetting == null || _frmSetting.IsDisposed)
                            {
                                // A new settings window opens only while the display manager
                                // reports it is not initialized.
                                if (!_dManager.IsInit)
                                {
                                    _frmSetting = new FrmSetting();
                                    _frmSetting.FrmClosedEvent += new Action<string>(frmStting_FrmClosedEvent);
                                    _frmSetting.Show();
                                }
                            }
                            if (_frmSetting != null)
                            {
                                _frmSetting.BringToFront();
                            }
                        }
                    }
                    else if (kv.Key == "exit")
                    {
                        Exit("");
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
        }

        private void ShowVice(int id)
        {
            // Settings are reloaded on every show, so changes saved from the settings window take
            // effect.
            _sManager.LoadSetting();

            if (_sManager.Setting.IsUseVice)
            {
                // Closing the old display before Init and Show lets a repeated show_vice rebuild
                // the display.
                _dManager.CloseVice();

                _dManager.Init();
                int showrst = _dManager.Show(id);

                ViceController.CmdShipper.SetShowItemListFlag((_sManager.Setting.IsShowItemList ? 1 : 0));
                // The result of Show is reported back through the shipper as the vice status.
                ViceController.CmdShipper.SetViceFromStatus(showrst);//显示副控设备状态
            }
            else
            {
                try
                {
                    // When the vice display is disabled, the whole process shuts down.
                    Exit("");
                }
                catch (Exception)
                {
                }
            }
        }

        private void Exit(string msg)
        {
            try
            {
                // Each shutdown step has its own try, so one failure does not skip the steps after
                // it.
                _receiveThread.Abort();
            }
            catch (Exception)
            {
            }

            try
            {
                _watchThread.Abort();
            }
            catch (Exception)
            {
            }

            try
            {
                if (channel != null)
                {
                    channel.StopListening(null);
                    ChannelServices.UnregisterChannel(channel);
                }
            }
            catch (Exception)
            {
            }

            System.Windows.Forms.Application.Exit();
        }

        private void frmStting_FrmClosedEvent(string obj)
        {
            // The field is cleared before Dispose, so the next show_setting sees no window and
            // creates a fresh one.
            System.Windows.Forms.Form frm = _frmSetting;
            _frmSetting = null;
            try
            {
                frm.Dispose();
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a 24x20 borderless, disabled, minimized form that does not appear in the taskbar;
        /// label1 is the control the receive thread uses for Invoke.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "X";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(24, 20);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Enabled = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
