namespace Microsoft.WinModules.Properties
{
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
[System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
internal class Resources {
    
    private static System.Resources.ResourceManager resourceMan;
    
    private static System.Globalization.CultureInfo resourceCulture;
    
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources() {
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager {
        get {
            if ((resourceMan == null)) {
                resourceMan = new System.Resources.ResourceManager("Microsoft.WinModules.Properties.Resources", typeof(Resources).Assembly);
            }
            return resourceMan;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Globalization.CultureInfo Culture {
        get {
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }
    
    internal static System.Drawing.Bitmap _new {
        get {
            object obj = ResourceManager.GetObject("new", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap add {
        get {
            object obj = ResourceManager.GetObject("add", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap alignBottom {
        get {
            object obj = ResourceManager.GetObject("alignBottom", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap alignLeft {
        get {
            object obj = ResourceManager.GetObject("alignLeft", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap alignRight {
        get {
            object obj = ResourceManager.GetObject("alignRight", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap alignTop {
        get {
            object obj = ResourceManager.GetObject("alignTop", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap behind {
        get {
            object obj = ResourceManager.GetObject("behind", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap behind_del {
        get {
            object obj = ResourceManager.GetObject("behind_del", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap bitmap {
        get {
            object obj = ResourceManager.GetObject("bitmap", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap btnClose2 {
        get {
            object obj = ResourceManager.GetObject("btnClose2", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap chkList {
        get {
            object obj = ResourceManager.GetObject("chkList", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap clear {
        get {
            object obj = ResourceManager.GetObject("clear", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap config {
        get {
            object obj = ResourceManager.GetObject("config", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap config_disabled {
        get {
            object obj = ResourceManager.GetObject("config_disabled", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap config_enable {
        get {
            object obj = ResourceManager.GetObject("config_enable", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap confirm {
        get {
            object obj = ResourceManager.GetObject("confirm", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap confirm_return {
        get {
            object obj = ResourceManager.GetObject("confirm_return", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap copy {
        get {
            object obj = ResourceManager.GetObject("copy", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap ctl_label {
        get {
            object obj = ResourceManager.GetObject("ctl_label", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap delete {
        get {
            object obj = ResourceManager.GetObject("delete", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap docs {
        get {
            object obj = ResourceManager.GetObject("docs", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap edit {
        get {
            object obj = ResourceManager.GetObject("edit", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }

    internal static System.Drawing.Bitmap exit {
        get {
            object obj = ResourceManager.GetObject("exit", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap export {
        get {
            object obj = ResourceManager.GetObject("export", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }

    internal static System.Drawing.Bitmap import {
        get {
            object obj = ResourceManager.GetObject("import", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Icon label {
        get {
            object obj = ResourceManager.GetObject("label", resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
    }

    internal static System.Drawing.Bitmap label01 {
        get {
            object obj = ResourceManager.GetObject("label01", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap label02 {
        get {
            object obj = ResourceManager.GetObject("label02", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap lbl {
        get {
            object obj = ResourceManager.GetObject("lbl", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap lblTime {
        get {
            object obj = ResourceManager.GetObject("lblTime", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap open {
        get {
            object obj = ResourceManager.GetObject("open", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap paste {
        get {
            object obj = ResourceManager.GetObject("paste", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap print {
        get {
            object obj = ResourceManager.GetObject("print", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap resize_all {
        get {
            object obj = ResourceManager.GetObject("resize_all", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap resize_height {
        get {
            object obj = ResourceManager.GetObject("resize_height", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap resize_width {
        get {
            object obj = ResourceManager.GetObject("resize_width", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap save {
        get {
            object obj = ResourceManager.GetObject("save", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap saveAs {
        get {
            object obj = ResourceManager.GetObject("saveAs", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap saveNew {
        get {
            object obj = ResourceManager.GetObject("saveNew", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap select {
        get {
            object obj = ResourceManager.GetObject("select", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap selectFile {
        get {
            object obj = ResourceManager.GetObject("selectFile", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap tip {
        get {
            object obj = ResourceManager.GetObject("tip", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap title_small_dot {
        get {
            object obj = ResourceManager.GetObject("title_small_dot", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap titleBlock {
        get {
            object obj = ResourceManager.GetObject("titleBlock", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap titleGrid {
        get {
            object obj = ResourceManager.GetObject("titleGrid", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap undo {
        get {
            object obj = ResourceManager.GetObject("undo", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap warn {
        get {
            object obj = ResourceManager.GetObject("warn", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap zoom {
        get {
            object obj = ResourceManager.GetObject("zoom", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static System.Drawing.Bitmap zoomIncrease {
        get {
            object obj = ResourceManager.GetObject("zoomIncrease", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }

    internal static System.Drawing.Bitmap zoomReduce {
        get {
            object obj = ResourceManager.GetObject("zoomReduce", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
}
