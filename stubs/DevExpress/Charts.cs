// Stand-in for DevExpress.Charts (DevExpress is not served by any registry here): the callers only name DevExpress.Charts.Native in a using directive and use no type of it.
namespace DevExpress.Charts.Native { internal class NamespaceMarker { } }
