// Stand-in for DevExpress (namespaces the project imports but takes no types from), written for this project.
namespace DevExpress.XtraNavBar { internal static class NamespaceHolder { } }
namespace DevExpress.XtraLayout { internal static class NamespaceHolder { } }
namespace DevExpress.XtraLayout.Utils { internal static class NamespaceHolder { } }
