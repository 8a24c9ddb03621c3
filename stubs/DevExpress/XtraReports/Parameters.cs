// Stand-in for DevExpress XtraReports/XtraPrinting, written for this project.
using System.Collections.ObjectModel;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ParameterCollection : Collection<Parameter> { }
}

namespace DevExpress.XtraReports { internal static class NamespaceHolder { } }
