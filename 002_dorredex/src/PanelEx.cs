/*
 * Panel that draws a one-pixel border on one edge or around all four, chosen by BorderType and
 * colored by BorderColor. Both constructors turn on double buffering and redraw-on-resize so the
 * border follows the panel's size. The container constructor also adds the panel to that
 * container. OnPaint draws the border after the base painting, and Dispose releases the internal
 * components container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dorredex
{
    public class PanelEx : System.Windows.Forms.Panel
    {
        #region 构造
        public PanelEx()
        {
            // ResizeRedraw matters because the border coordinates depend on Width and Height.
            // Without it, a resize would leave the old line where it was.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }
        private System.ComponentModel.IContainer components;
        public PanelEx(System.ComponentModel.IContainer container)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region 属性
        /// <summary>
        /// 边框线
        /// </summary>
        private System.Windows.Forms.DockStyle _borderType;

        /// <summary>
        /// 颜色
        /// </summary>
        private Color _borderColor = Color.FromArgb(165, 172, 181);

        /// <summary>
        /// 边框线
        /// </summary>
        [Browsable(true), Description("显示边框")]
        public DockStyle BorderType
        {
            get
            {
                return _borderType;
            }
            set
            {
                // Neither setter invalidates the control, so a new BorderType or BorderColor shows
                // only at the next repaint.
                _borderType = value;
            }
        }
        /// <summary>
        /// 边框颜色
        /// </summary>
        [Description("边框颜色"), Browsable(true)]
        public System.Drawing.Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
            }
        }
        #endregion

        #region 公开方法
        /// <summary>
        /// 重写OnPaint
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base paint raises Paint first, so the border is drawn over what handlers paint.
            base.OnPaint(pe);
            Pen mypen = new Pen(_borderColor, 1);
            // DockStyle is reused as an edge selector. Top, Left, Right and Bottom each draw one
            // line, Fill draws the full outline, and None draws nothing.
            switch (_borderType)
            {
                case DockStyle.Top:
                    // Coordinates stop at Width - 1 and Height - 1 because pixels are counted from
                    // 0. For example, a 200x50 panel draws its top line from x 0 to 199 and its
                    // bottom line at y 49.
                    pe.Graphics.DrawLine(mypen, 0, 0, Width - 1, 0);
                    break;
                case DockStyle.Left:
                    pe.Graphics.DrawLine(mypen, 0, 0, 0, (Height - 1));
                    break;
                case DockStyle.Right:
                    pe.Graphics.DrawLine(mypen, Width - 1, 0, Width - 1, (Height - 1));
                    break;
                case DockStyle.Bottom:
                    pe.Graphics.DrawLine(mypen, 0, (Height - 1), Width - 1, (Height - 1));
                    break;
                case DockStyle.Fill:
                    // DrawRectangle covers one pixel more than the width and height it is given,
                    // so passing Width - 1 and Height - 1 keeps the right and bottom edges inside
                    // the client area.
                    pe.Graphics.DrawRectangle(mypen, 0, 0, Width - 1, (Height - 1));
                    break;
            }
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// 必需的方法 - 不要修改此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        #region 清理资源
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, when disposing is
            // true. The base call runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


    }
}
