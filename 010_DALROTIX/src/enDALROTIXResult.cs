using DALROTIX.Quick;
using DALROTIX.TelveNoObjects;
using DALROTIX.Import;

namespace DALROTIX
{
    /// <summary>
    /// Severity levels for import results, lowest to highest.
    /// </summary>
    public enum enDALROTIXResult { Notice, Warning, Error };
}
