using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// Where a masked dialog sits inside its owner's area: centred (Fit), or docked to a side at
    /// the area's full height or width.
    /// </summary>
    public enum PanelDockStyle { Fit, Left, Right, Top, Bottom }

    /// <summary>
    /// UI helpers: modal dialogs over a dimmed owner, methods called by name later on the UI
    /// thread, and debounced calls.
    /// </summary>
    public static class UIAssistor
    {
        private static readonly Dictionary<string, Timer> s_pending = new Dictionary<string, Timer>();

        /// <summary>
        /// Dims the owner (a form or any control) with a mask and shows the form modally inside the
        /// owner's area, less the offsets.
        /// </summary>
        public static DialogResult ShowMaskDialog(Control _owner, Form _form, PanelDockStyle _dock = PanelDockStyle.Fit,
            int _offsetLeft = 0, int _offsetTop = 0, int _offsetRight = 0, int _offsetBottom = 0)
        {
            if (_owner == null || _owner.IsDisposed || !_owner.Visible)
            {
                _form.StartPosition = FormStartPosition.CenterScreen;
                return _form.ShowDialog();
            }
            Rectangle area = _owner is Form ? _owner.Bounds : _owner.RectangleToScreen(_owner.ClientRectangle);
            Form mask = CreateMask(_owner, area);
            Rectangle inner = new Rectangle(area.X + _offsetLeft, area.Y + _offsetTop,
                Math.Max(1, area.Width - _offsetLeft - _offsetRight), Math.Max(1, area.Height - _offsetTop - _offsetBottom));
            int width = Math.Min(_form.Width, inner.Width);
            int height = Math.Min(_form.Height, inner.Height);
            Rectangle bounds;
            switch (_dock)
            {
                case PanelDockStyle.Left:
                    bounds = new Rectangle(inner.X, inner.Y, width, inner.Height);
                    break;
                case PanelDockStyle.Right:
                    bounds = new Rectangle(inner.Right - width, inner.Y, width, inner.Height);
                    break;
                case PanelDockStyle.Top:
                    bounds = new Rectangle(inner.X, inner.Y, inner.Width, height);
                    break;
                case PanelDockStyle.Bottom:
                    bounds = new Rectangle(inner.X, inner.Bottom - height, inner.Width, height);
                    break;
                default:
                    bounds = new Rectangle(inner.X + (inner.Width - width) / 2, inner.Y + (inner.Height - height) / 2, width, height);
                    break;
            }
            _form.StartPosition = FormStartPosition.Manual;
            _form.ShowInTaskbar = false;
            _form.Bounds = bounds;
            try
            {
                mask.Show(_owner.FindForm());
                return _form.ShowDialog(mask);
            }
            finally
            {
                mask.Close();
                mask.Dispose();
                Form ownerForm = _owner.FindForm();
                if (ownerForm != null && !ownerForm.IsDisposed)
                    ownerForm.Activate();
            }
        }

        /// <summary>
        /// A borderless form over the owner's area showing what the screen shows there, darkened.
        /// </summary>
        private static Form CreateMask(Control _owner, Rectangle _area)
        {
            Form mask = new Form();
            mask.Name = "frmMask";
            mask.FormBorderStyle = FormBorderStyle.None;
            mask.ShowInTaskbar = false;
            mask.StartPosition = FormStartPosition.Manual;
            mask.Bounds = _area;
            mask.BackColor = Color.FromArgb(90, 90, 90);
            try
            {
                _owner.Refresh();
                Bitmap picture = new Bitmap(_area.Width, _area.Height);
                using (Graphics g = Graphics.FromImage(picture))
                using (Brush brush = new SolidBrush(Color.FromArgb(128, 0, 0, 0)))
                {
                    g.CopyFromScreen(_area.Location, Point.Empty, _area.Size);
                    g.FillRectangle(brush, 0, 0, _area.Width, _area.Height);
                }
                mask.BackgroundImage = picture;
            }
            catch (Exception)
            {
                // Without a picture of the owner the mask stays a plain dark grey.
            }
            return mask;
        }

        /// <summary>
        /// Calls the target's method of that name (public or not) after the delay, on the UI
        /// thread. The method is chosen by the number and types of the arguments.
        /// </summary>
        public static void AsyncCall(object _target, string _methodName, object[] _args, int _delayMs)
        {
            Timer timer = new Timer();
            timer.Interval = Math.Max(1, _delayMs);
            timer.Tick += delegate
            {
                timer.Stop();
                timer.Dispose();
                Invoke(_target, _methodName, _args);
            };
            timer.Start();
        }

        /// <summary>
        /// Debounced call: a new request for the same target and method within the delay replaces
        /// the pending one (with its arguments), so a burst of requests makes one call. Nothing is
        /// called once the owner is disposed.
        /// </summary>
        public static void AsyncNotRepeatCall(Control _owner, object _target, string _methodName, object[] _args, int _delayMs)
        {
            string key = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(_target) + "|" + _methodName;
            Timer timer;
            if (s_pending.TryGetValue(key, out timer))
            {
                timer.Stop();
                timer.Dispose();
            }
            timer = new Timer();
            timer.Interval = Math.Max(1, _delayMs);
            Timer self = timer;
            timer.Tick += delegate
            {
                self.Stop();
                self.Dispose();
                Timer current;
                if (s_pending.TryGetValue(key, out current) && current == self)
                    s_pending.Remove(key);
                if (_owner != null && _owner.IsDisposed)
                    return;
                Invoke(_target, _methodName, _args);
            };
            s_pending[key] = timer;
            timer.Start();
        }

        /// <summary>
        /// Makes the control visible after the delay.
        /// </summary>
        public static void AsyncShowControl(Control _ctl, int _delayMs)
        {
            Timer timer = new Timer();
            timer.Interval = Math.Max(1, _delayMs);
            timer.Tick += delegate
            {
                timer.Stop();
                timer.Dispose();
                if (!_ctl.IsDisposed)
                    _ctl.Visible = true;
            };
            timer.Start();
        }

        private static void Invoke(object _target, string _methodName, object[] _args)
        {
            Control control = _target as Control;
            if (control != null && control.IsDisposed)
                return;
            object[] args = _args ?? new object[0];
            MethodInfo method = FindMethod(_target.GetType(), _methodName, args);
            if (method == null)
                throw new MissingMethodException(_target.GetType().FullName, _methodName);
            method.Invoke(_target, args);
        }

        private static MethodInfo FindMethod(Type _type, string _name, object[] _args)
        {
            for (Type type = _type; type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name != _name)
                        continue;
                    ParameterInfo[] parameters = method.GetParameters();
                    if (parameters.Length != _args.Length)
                        continue;
                    bool isMatch = true;
                    for (int i = 0; i < parameters.Length && isMatch; i++)
                    {
                        Type pt = parameters[i].ParameterType;
                        isMatch = _args[i] == null ? (!pt.IsValueType || Nullable.GetUnderlyingType(pt) != null) : pt.IsInstanceOfType(_args[i]);
                    }
                    if (isMatch)
                        return method;
                }
            }
            return null;
        }
    }
}
