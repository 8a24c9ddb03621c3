// Plain stand-in for the QuickBooks Desktop request processor (QBXMLRP2), written for this project.
// Custom fields: DataExtDefRet records, and DataExtRet values kept inside their owner's Ret.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using static DALROTIX.Quick.Interop.QBXMLRP2.CompanyFile;

namespace DALROTIX.Quick.Interop.QBXMLRP2
{
    internal partial class RequestHandler
    {
        private XmlElement FindDef(string owner, string name)
        {
            return company.Table("DataExtDef").FirstOrDefault(d => (Text(d, "OwnerID") ?? "0") == (owner ?? "0")
                && string.Equals(Text(d, "DataExtName"), name, StringComparison.OrdinalIgnoreCase));
        }

        private List<XmlElement> DataExtDefQuery(XmlElement rq)
        {
            var owners = Children(rq, "OwnerID").Select(e => e.InnerText).ToList();
            var assigned = Children(rq, "AssignToObject").Select(e => e.InnerText).ToList();
            var include = new HashSet<string>(Children(rq, "IncludeRetElement").Select(e => e.InnerText));
            var result = new List<XmlElement>();
            foreach (var d in company.Table("DataExtDef"))
            {
                if (owners.Count > 0 && !owners.Contains(Text(d, "OwnerID") ?? "0")) continue;
                if (assigned.Count > 0 && !Children(d, "AssignToObject").Any(a => assigned.Contains(a.InnerText))) continue;
                var r = (XmlElement)output.ImportNode(d, true);
                if (include.Count > 0) foreach (var c in Elements(r)) if (!include.Contains(c.Name)) r.RemoveChild(c);
                result.Add(r);
            }
            return result;
        }

        private List<XmlElement> DataExtDefAdd(XmlElement rq)
        {
            var add = Child(rq, "DataExtDefAdd");
            string owner = Text(add, "OwnerID") ?? "0", name = Text(add, "DataExtName");
            if (FindDef(owner, name) != null)
                throw new StatusError(3100, string.Format("The name \"{0}\" of the list element is already in use.", name));
            var def = store.CreateElement("DataExtDefRet");
            Add(def, "OwnerID", owner);
            Add(def, "DataExtID", (company.Table("DataExtDef").Select(d => (int)Num(d, "DataExtID")).DefaultIfEmpty(0).Max() + 1).ToString(Inv));
            foreach (var c in Elements(add)) if (c.Name != "OwnerID") def.AppendChild(store.ImportNode(c, true));
            store.DocumentElement.AppendChild(def);
            company.MarkChanged();
            return new List<XmlElement> { Copy(def) };
        }

        private List<XmlElement> DataExtDefMod(XmlElement rq)
        {
            var mod = Child(rq, "DataExtDefMod");
            string owner = Text(mod, "OwnerID"), name = Text(mod, "DataExtName");
            var def = FindDef(owner, name);
            if (def == null) throw new StatusError(3120, string.Format("Object \"{0}\" specified in the request cannot be found.", name));
            foreach (var a in Children(mod, "AssignToObject"))
                if (!Children(def, "AssignToObject").Any(x => x.InnerText == a.InnerText))
                    def.InsertAfter(store.ImportNode(a, true), Children(def, "AssignToObject").LastOrDefault() ?? Child(def, "DataExtType"));
            foreach (var a in Children(mod, "RemoveFromObject"))
                foreach (var x in Children(def, "AssignToObject").Where(x => x.InnerText == a.InnerText)) def.RemoveChild(x);
            string newName = Text(mod, "DataExtNewName");
            if (newName != null)
            {
                foreach (var v in AllValues(owner, name)) Set(v, "DataExtName", newName);
                Set(def, "DataExtName", newName);
            }
            company.MarkChanged();
            return new List<XmlElement> { Copy(def) };
        }

        private List<XmlElement> DataExtDefDel(XmlElement rq)
        {
            var del = Child(rq, "DataExtDefDel") ?? rq;
            string owner = Text(del, "OwnerID"), name = Text(del, "DataExtName");
            var def = FindDef(owner, name);
            if (def == null) throw new StatusError(3120, string.Format("Object \"{0}\" specified in the request cannot be found.", name));
            foreach (var v in AllValues(owner, name)) v.ParentNode.RemoveChild(v);
            def.ParentNode.RemoveChild(def);
            company.MarkChanged();
            var r = output.CreateElement("DataExtDefDelRet");
            Add(r, "OwnerID", owner ?? "0");
            Add(r, "DataExtName", name);
            Add(r, "TimeDeleted", Now());
            return new List<XmlElement> { r };
        }

        private IEnumerable<XmlElement> AllValues(string owner, string name)
        {
            return store.DocumentElement.GetElementsByTagName("DataExtRet").OfType<XmlElement>()
                .Where(v => (Text(v, "OwnerID") ?? "0") == (owner ?? "0") && string.Equals(Text(v, "DataExtName"), name, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>The record (or transaction line) a DataExtAdd/Mod/Del points at.</summary>
        private XmlElement DataExtTarget(XmlElement e)
        {
            XmlElement target = null;
            string listType = Text(e, "ListDataExtType"), txnType = Text(e, "TxnDataExtType"), otherType = Text(e, "OtherDataExtType");
            if (listType != null)
            {
                var r = Child(e, "ListObjRef");
                target = company.FindList(listType == "Item" ? ItemTables : new[] { listType }, Text(r, "ListID"), Text(r, "FullName"));
            }
            else if (txnType != null)
            {
                target = company.Table(txnType).FirstOrDefault(t => Text(t, "TxnID") == Text(e, "TxnID"));
                string lineID = Text(e, "TxnLineID");
                if (target != null && !string.IsNullOrEmpty(lineID))
                    target = target.GetElementsByTagName("TxnLineID").OfType<XmlElement>().Where(l => l.InnerText == lineID)
                        .Select(l => (XmlElement)l.ParentNode).FirstOrDefault();
            }
            else if (otherType == "Company") target = company.Table("Company").FirstOrDefault();
            if (target == null)
                throw new StatusError(3120, string.Format("Object \"{0}\" specified in the request cannot be found.",
                    Text(e, "TxnLineID") ?? Text(e, "TxnID") ?? Text(Child(e, "ListObjRef"), "ListID") ?? Text(Child(e, "ListObjRef"), "FullName")));
            return target;
        }

        private List<XmlElement> DataExtSet(XmlElement rq)
        {
            var e = Child(rq, "DataExtAdd") ?? Child(rq, "DataExtMod");
            string owner = Text(e, "OwnerID") ?? "0", name = Text(e, "DataExtName");
            var def = FindDef(owner, name);
            if (def == null) throw new StatusError(3120, string.Format("Object \"{0}\" specified in the request cannot be found.", name));
            var target = DataExtTarget(e);
            var value = Children(target, "DataExtRet").FirstOrDefault(v => (Text(v, "OwnerID") ?? "0") == owner
                && string.Equals(Text(v, "DataExtName"), name, StringComparison.OrdinalIgnoreCase));
            if (value == null)
            {
                value = store.CreateElement("DataExtRet");
                Add(value, "OwnerID", owner);
                Add(value, "DataExtName", Text(def, "DataExtName"));
                Add(value, "DataExtType", Text(def, "DataExtType"));
                Add(value, "DataExtValue", "");
                target.AppendChild(value);
            }
            Set(value, "DataExtValue", Text(e, "DataExtValue") ?? "");
            company.MarkChanged();
            return new List<XmlElement> { Copy(value) };
        }

        private List<XmlElement> DataExtDel(XmlElement rq)
        {
            var e = Child(rq, "DataExtDel");
            string owner = Text(e, "OwnerID") ?? "0", name = Text(e, "DataExtName");
            var target = DataExtTarget(e);
            foreach (var v in Children(target, "DataExtRet").Where(v => (Text(v, "OwnerID") ?? "0") == owner
                && string.Equals(Text(v, "DataExtName"), name, StringComparison.OrdinalIgnoreCase)))
                target.RemoveChild(v);
            company.MarkChanged();
            var r = output.CreateElement("DataExtDelRet");
            foreach (var c in Elements(e)) r.AppendChild(output.ImportNode(c, true));
            Add(r, "TimeDeleted", Now());
            return new List<XmlElement> { r };
        }
    }
}
