// Stand-in for the DevExpress.XtraBars sub-namespaces beside XtraBars.cs (Ribbon, Ribbon.Drawing, Docking, Alerter, Helpers, Localization, ViewInfo; DevExpress is not served by any registry here): the callers only name them in using directives and use no type of them.
namespace DevExpress.XtraBars.Ribbon { internal class NamespaceMarker { } }
namespace DevExpress.XtraBars.Ribbon.Drawing { internal class NamespaceMarker { } }
namespace DevExpress.XtraBars.Docking { internal class NamespaceMarker { } }
namespace DevExpress.XtraBars.Alerter { internal class NamespaceMarker { } }
namespace DevExpress.XtraBars.Helpers { internal class NamespaceMarker { } }
namespace DevExpress.XtraBars.Localization { internal class NamespaceMarker { } }
namespace DevExpress.XtraBars.ViewInfo { internal class NamespaceMarker { } }
