/*
 * Appends a PendingStatus element to an outgoing request: PendingOnly when constructed with true,
 * NotPendingOnly when false. The flag is fixed at construction, so every request through one
 * instance carries the same value.
 */
namespace DALROTIX
{
    using DALROTIX.Quick;
    using System.Xml;

    internal class BuildAssyFilter : Filter
    {
        private bool pending;

        public BuildAssyFilter(bool isPending)
            : base(enFilterType.CBItemFilter)
        {
            this.pending = isPending;
        }

        protected override void FilterRequest(Session inSession, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
            testingClass(enObjectClass.BuildAssembly);
            string inValue = (this.pending ? "PendingOnly" : "NotPendingOnly");
            inSession.AppendRequest(xdocRequest, xelmRequest, "PendingStatus", inValue);
        }
    }
}
