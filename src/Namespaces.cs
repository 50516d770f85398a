// Namespaces the first commit imports that hold no type of their own.
namespace FormBase { }
namespace PublicTool.HeplerClass.ControlExtensions { }
namespace PublicTool.GQ { }
namespace PublicTool.Controls { }
namespace Yaowi.Common { }
namespace Yaowi.Common.XmlSerializer { }
namespace DocManagerNamespace { }
namespace DataSourceManager { }
namespace NorviTra.Controls.Prints { }
namespace NorviTra.Hepler.Convert { }
namespace YbXXauUEgq { }
namespace DrawToolLib.NavigationPage { }
