/*
 * Persists one component row of a bill of materials through DevExpress XPO, linked to its assembly
 * by AssyID and ordered by Sequence. Each property setter returns early when the value is
 * unchanged; otherwise it calls OnChanged with the old and new values so XPO records the change.
 * GetBOMDetail loads the rows for one assembly and returns them keyed by sequence.
 */
using System.Collections.Generic;
using DALROTIX;
using DevExpress.Xpo;

namespace DALROTIX
{
    public class XPOBOMDetail : XPObject
    {
        string _AssyID;
        int _Sequence;
        string _Designator;
        string _Note;

        /// <summary>
        /// The parameterless constructor uses XPO's default session; the Session overload binds the
        /// object to the given session.
        /// </summary>
        public XPOBOMDetail() { }
        public XPOBOMDetail(Session session)
            : base(session)
        { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// AssyID as a branch:AssyID combination
        /// </summary>
        public string AssyID
        {
            get
            {
                return _AssyID;
            }
            set
            {
                string oldAssyID = _AssyID;
                if (oldAssyID == value)
                    return;
                _AssyID = value;
                OnChanged("AssyID", oldAssyID, value);
            }
        }
        /// <summary>
        /// 1 - 100
        /// Sequence number of this component in the bill of materials
        /// </summary>
        public int Sequence
        {
            get
            {
                return _Sequence;
            }
            set
            {
                int oldSequence = _Sequence;
                if (oldSequence == value)
                    return;
                _Sequence = value;
                OnChanged("Sequence", oldSequence, value);
            }
        }
        /// <summary>
        /// 255 characters
        /// List of designators for this component
        /// </summary>
        [Size(255)]
        public string Designator
        {
            get
            {
                return _Designator;
            }
            set
            {
                string oldDesignator = _Designator;
                if (oldDesignator == value)
                    return;
                _Designator = value;
                OnChanged("Designator", oldDesignator, value);
            }
        }

        /// <summary>
        /// Stored as a Memo column rather than a sized string, unlike Designator, which is limited
        /// to 255 characters.
        /// </summary>
        [DbType("Memo")]
        public string Note
        {
            get
            {
                return _Note;
            }
            set
            {
                string oldNote = _Note;
                if (oldNote == value) return;
                _Note = value;
                OnChanged("Note", oldNote, value);
            }
        }

        /// <summary>
        /// Returns an empty list when XPOBOM reports no data. Rows are matched on AssyID equal to
        /// the assembly's FullName and keyed by Sequence, so rows stored as 3, 1, 2 come back
        /// ordered 1, 2, 3. Two rows with the same Sequence make SortedList.Add throw.
        /// </summary>
        public static SortedList<int, XPOBOMDetail> GetBOMDetail(DALROTIX.Quick.Assembly workAssy)
        {
            SortedList<int, XPOBOMDetail> newBOMDetailSorted = new SortedList<int, XPOBOMDetail>();

            if (!XPOBOM.DataAvailable)
            {
                return newBOMDetailSorted;
            }

            // AssyID is the ID of the assembly part, not the Bill ID!
            DevExpress.Data.Filtering.CriteriaOperator filter =
                new DevExpress.Data.Filtering.BinaryOperator("AssyID", workAssy.FullName, 
                    DevExpress.Data.Filtering.BinaryOperatorType.Equal);
            // Built without a session argument, so it reads through XPO's default session.
            XPCollection newBOMDetailList = new XPCollection(typeof(XPOBOMDetail), filter);

            foreach (XPOBOMDetail bomd in newBOMDetailList)
            {
                newBOMDetailSorted.Add(bomd.Sequence, bomd);
            }
            return newBOMDetailSorted;
        }
    }
}
