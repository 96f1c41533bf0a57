// Namespaces the module's files import that supply none of the types used.
namespace Microsoft.WinControls.ComModel { }
namespace Microsoft.WinControls.Composite.Simple { }
namespace Microsoft.WinControls.Common.Notify.Responsive { }
namespace Microsoft.WinControls.Designers.CacheDao.Schema { }
namespace Microsoft.WinControls.Designers.Designer.Serializer { }
namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace { }
namespace Microsoft.WinControls.Designers.Element.Designer { }
namespace WinModules.Common.NotifyCenter { }
namespace WinModules.LabelBuilder.BaseInfoManage { }
namespace WinModules.LabelBuilder.AppFace { }
namespace WinModules.LabelBuilder.AppFace.Child { }
