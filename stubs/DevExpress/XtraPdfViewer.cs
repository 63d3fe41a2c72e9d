// Stand-in for DevExpress.XtraPdfViewer (DevExpress is not served by any registry here): the callers only name the namespace in a using directive and use no type of it.
namespace DevExpress.XtraPdfViewer { internal class NamespaceMarker { } }
