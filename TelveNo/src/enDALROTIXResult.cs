/*
 * Declares three result severity levels: Notice, Warning and Error.
 */
using DALROTIX.Quick;

namespace DALROTIX
{
    public enum enDALROTIXResult { Notice, Warning, Error };
}
