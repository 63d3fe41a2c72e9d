// Stand-in for DevExpress.XtraExport (DevExpress is not served by any registry here): the callers only name the namespace in a using directive and use no type of it.
namespace DevExpress.XtraExport { internal class NamespaceMarker { } }
