// Plain stand-in for the QuickBooks Desktop request processor (QBXMLRP2), written for this project.
// Inventory figures derived from the stored records: quantities on order / on sales order,
// assemblies that can be built, and BuildAssemblyAdd moving quantities on hand.
// InventoryAdjustmentAdd moves them too; deleting a build or adjustment moves them back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using static DALROTIX.Quick.Interop.QBXMLRP2.CompanyFile;

namespace DALROTIX.Quick.Interop.QBXMLRP2
{
    internal partial class RequestHandler
    {
        /// <summary>All item lines of a transaction, group lines replaced by their inner lines.</summary>
        internal static IEnumerable<XmlElement> ItemLines(XmlElement txn)
        {
            foreach (var l in Elements(txn).Where(IsLine))
            {
                if (Child(l, "ItemGroupRef") != null) { foreach (var n in Elements(l).Where(IsLine)) if (Child(n, "ItemRef") != null) yield return n; }
                else if (Child(l, "ItemRef") != null) yield return l;
            }
        }

        private static string LineItemID(XmlElement line) { return Text(Child(line, "ItemRef"), "ListID"); }

        private double OnSalesOrder(string itemID)
        {
            return company.Table("SalesOrder").Where(t => Text(t, "IsManuallyClosed") != "true" && Text(t, "IsFullyInvoiced") != "true")
                .SelectMany(ItemLines).Where(l => LineItemID(l) == itemID && Text(l, "IsManuallyClosed") != "true")
                .Sum(l => Math.Max(0, Num(l, "Quantity") - Num(l, "Invoiced")));
        }

        private double OnPurchaseOrder(string itemID)
        {
            return company.Table("PurchaseOrder").Where(t => Text(t, "IsManuallyClosed") != "true" && Text(t, "IsFullyReceived") != "true")
                .SelectMany(ItemLines).Where(l => LineItemID(l) == itemID && Text(l, "IsManuallyClosed") != "true")
                .Sum(l => Math.Max(0, Num(l, "Quantity") - Num(l, "ReceivedQuantity")));
        }

        private DateTime? NextDelivery(string itemID)
        {
            return company.Table("PurchaseOrder").Where(t => Text(t, "IsManuallyClosed") != "true" && Text(t, "IsFullyReceived") != "true"
                    && ItemLines(t).Any(l => LineItemID(l) == itemID && Num(l, "Quantity") > Num(l, "ReceivedQuantity")))
                .Select(t => Date(Text(t, "ExpectedDate") ?? Text(t, "DueDate") ?? Text(t, "TxnDate"))).Where(d => d != null).Min();
        }

        /// <summary>Component quantity needed by pending builds.</summary>
        private double ForPendingBuilds(string itemID)
        {
            double sum = 0;
            foreach (var b in company.Table("BuildAssembly").Where(b => Text(b, "IsPending") == "true"))
            {
                var assy = company.FindByRef("ItemInventoryAssemblyRef", Child(b, "ItemInventoryAssemblyRef"));
                if (assy == null) continue;
                sum += Children(assy, "ItemInventoryAssemblyLine").Where(l => Text(Child(l, "ItemInventoryRef"), "ListID") == itemID)
                    .Sum(l => Num(l, "Quantity") * Num(b, "QuantityToBuild"));
            }
            return sum;
        }

        /// <summary>Inventory items answer with on-order and on-sales-order figures from the open orders.</summary>
        private void RefreshItemQuantities(XmlElement item)
        {
            if (item.Name != "ItemInventoryRet" && item.Name != "ItemInventoryAssemblyRet") return;
            string id = Text(item, "ListID");
            if (id == null || Child(item, "QuantityOnHand") == null) return;
            var after = Child(item, "AverageCost") ?? Child(item, "QuantityOnHand");
            var qoo = Child(item, "QuantityOnOrder") ?? (XmlElement)item.InsertAfter(item.OwnerDocument.CreateElement("QuantityOnOrder"), after);
            qoo.InnerText = Qty(OnPurchaseOrder(id));
            var qso = Child(item, "QuantityOnSalesOrder") ?? (XmlElement)item.InsertAfter(item.OwnerDocument.CreateElement("QuantityOnSalesOrder"), qoo);
            qso.InnerText = Qty(OnSalesOrder(id));
        }

        /// <summary>How many assemblies the components on hand allow (inventory and assembly components only).</summary>
        private double CanBuild(XmlElement assembly)
        {
            double? result = null;
            foreach (var l in Children(assembly, "ItemInventoryAssemblyLine"))
            {
                var comp = company.FindByRef("ItemInventoryRef", Child(l, "ItemInventoryRef"));
                double need = Num(l, "Quantity");
                if (comp == null || need <= 0) continue;
                double n = Math.Floor(Num(comp, "QuantityOnHand") / need + 1e-9);
                result = result == null ? n : Math.Min(result.Value, n);
            }
            return Math.Max(0, result ?? 0);
        }

        private List<XmlElement> CanBuildQuery(XmlElement rq)
        {
            var assyRef = Child(rq, "ItemInventoryAssemblyRef");
            var assy = assyRef == null ? null : company.FindByRef("ItemInventoryAssemblyRef", assyRef);
            if (assy == null) throw new StatusError(500, string.Format("The inventory assembly \"{0}\" could not be found.", Text(assyRef, "FullName") ?? Text(assyRef, "ListID")));
            var r = output.CreateElement("ItemAssembliesCanBuildRet");
            var refE = (XmlElement)r.AppendChild(output.CreateElement("ItemInventoryAssemblyRef"));
            Add(refE, "ListID", Text(assy, "ListID"));
            Add(refE, "FullName", KeyName(assy));
            Add(r, "TxnDate", Text(rq, "TxnDate") ?? Today());
            Add(r, "QuantityCanBuild", Qty(CanBuild(assy)));
            return new List<XmlElement> { r };
        }

        /// <summary>
        /// Records a build: components go down and the assembly goes up by the quantity built (its
        /// average cost takes in the components' cost). Short of parts it is either marked pending
        /// (MarkPendingIfRequired) or refused with status 3370.
        /// </summary>
        private List<XmlElement> BuildAssemblyAdd(XmlElement rq)
        {
            var add = Child(rq, "BuildAssemblyAdd");
            var assy = company.FindByRef("ItemInventoryAssemblyRef", Child(add, "ItemInventoryAssemblyRef"));
            if (assy == null) throw new StatusError(3140, "There is an invalid reference to QuickBooks ItemInventoryAssembly in the BuildAssembly.");
            double qty = Num(add, "QuantityToBuild"), canBuild = CanBuild(assy);
            bool pending = canBuild < qty;
            if (pending && Text(add, "MarkPendingIfRequired") != "true")
                throw new StatusError(3370, string.Format("There is not enough quantity on hand of the components to build {0} of \"{1}\".", Qty(qty), KeyName(assy)));
            var ret = NewRet("BuildAssembly", add);
            Set(ret, "IsPending", pending ? "true" : "false");
            Set(ret, "QuantityToBuild", Qty(qty));
            var lines = Children(assy, "ItemInventoryAssemblyLine")
                .Select(l => new { Line = l, Comp = company.FindByRef("ItemInventoryRef", Child(l, "ItemInventoryRef")) })
                .Where(x => x.Comp != null).ToList();
            if (!pending)
            {
                double cost = 0;
                foreach (var x in lines)
                {
                    double used = Num(x.Line, "Quantity") * qty;
                    cost += used * Num(x.Comp, "AverageCost");
                    Set(x.Comp, "QuantityOnHand", Qty(Num(x.Comp, "QuantityOnHand") - used));
                }
                double oldQty = Num(assy, "QuantityOnHand"), newQty = oldQty + qty;
                if (newQty > 0) Set(assy, "AverageCost", Amount((oldQty * Num(assy, "AverageCost") + cost) / newQty));
                Set(assy, "QuantityOnHand", Qty(newQty));
            }
            Set(ret, "QuantityCanBuild", Qty(CanBuild(assy)));
            Set(ret, "QuantityOnHand", Text(assy, "QuantityOnHand") ?? "0");
            Set(ret, "QuantityOnSalesOrder", Qty(OnSalesOrder(Text(assy, "ListID"))));
            foreach (var x in lines)
            {
                var c = Add(ret, "ComponentItemLineRet", null);
                var ir = Add(c, "ItemRef", null);
                Add(ir, "ListID", Text(x.Comp, "ListID"));
                Add(ir, "FullName", KeyName(x.Comp));
                string desc = Text(x.Comp, "SalesDesc") ?? Text(x.Comp, "PurchaseDesc");
                if (desc != null) Add(c, "Desc", desc);
                Add(c, "QuantityOnHand", Text(x.Comp, "QuantityOnHand") ?? "0");
                Add(c, "QuantityNeeded", Qty(Num(x.Line, "Quantity") * qty));
            }
            store.DocumentElement.AppendChild(ret);
            company.MarkChanged();
            return new List<XmlElement> { Copy(ret) };
        }

        /// <summary>
        /// Posts an inventory adjustment: each line's QuantityAdjustment (NewQuantity or
        /// QuantityDifference) sets the item's quantity on hand at its average cost, a
        /// ValueAdjustment (a new quantity or difference, and NewValue) also sets its value. The line
        /// keeps what moved as QuantityDifference and ValueDifference.
        /// </summary>
        private void AdjustInventory(XmlElement ret)
        {
            var lines = Children(ret, "InventoryAdjustmentLineRet")
                .Select(l => new { Line = l, Item = company.FindByRef("ItemInventoryRef", Child(l, "ItemRef")) }).ToList();
            var bad = lines.FirstOrDefault(x => x.Item == null);
            if (bad != null)
                throw new StatusError(3140, string.Format("There is an invalid reference to QuickBooks ItemInventory \"{0}\" in the InventoryAdjustment.", Text(Child(bad.Line, "ItemRef"), "FullName") ?? Text(Child(bad.Line, "ItemRef"), "ListID")));
            foreach (var x in lines)
            {
                var adj = Child(x.Line, "QuantityAdjustment") ?? Child(x.Line, "ValueAdjustment");
                double oldQty = Num(x.Item, "QuantityOnHand"), avg = Num(x.Item, "AverageCost");
                double newQty = adj == null ? oldQty : Child(adj, "NewQuantity") != null ? Num(adj, "NewQuantity") : oldQty + Num(adj, "QuantityDifference");
                bool value = adj != null && Child(adj, "NewValue") != null;
                double newValue = value ? Num(adj, "NewValue") : newQty * avg;
                Set(x.Item, "QuantityOnHand", Qty(newQty));
                if (value && newQty != 0) Set(x.Item, "AverageCost", Amount(newValue / newQty));
                if (adj != null) x.Line.RemoveChild(adj);
                var before = Child(x.Line, "DataExtRet");
                Set(x.Line, "QuantityDifference", Qty(newQty - oldQty), before);
                Set(x.Line, "ValueDifference", Amount(newValue - oldQty * avg), before);
            }
        }

        /// <summary>Takes back a deleted adjustment's QuantityDifference and ValueDifference.</summary>
        private void UndoAdjustment(XmlElement txn)
        {
            foreach (var l in Children(txn, "InventoryAdjustmentLineRet"))
            {
                var item = Child(l, "ItemRef") == null ? null : company.FindByRef("ItemInventoryRef", Child(l, "ItemRef"));
                if (item == null) continue;
                double qty = Num(item, "QuantityOnHand"), avg = Num(item, "AverageCost");
                double newQty = qty - Num(l, "QuantityDifference"), newValue = qty * avg - Num(l, "ValueDifference");
                Set(item, "QuantityOnHand", Qty(newQty));
                if (newQty != 0 && Math.Abs(newValue - newQty * avg) >= 0.005) Set(item, "AverageCost", Amount(newValue / newQty));
            }
        }

        /// <summary>Takes back a deleted build that was not pending: components up, the assembly down (and its cost).</summary>
        private void UndoBuild(XmlElement build)
        {
            if (Text(build, "IsPending") == "true") return;
            double cost = 0;
            foreach (var c in Children(build, "ComponentItemLineRet"))
            {
                var comp = company.FindByRef("ItemInventoryRef", Child(c, "ItemRef"));
                if (comp == null) continue;
                double used = Num(c, "QuantityNeeded");
                cost += used * Num(comp, "AverageCost");
                Set(comp, "QuantityOnHand", Qty(Num(comp, "QuantityOnHand") + used));
            }
            var assy = company.FindByRef("ItemInventoryAssemblyRef", Child(build, "ItemInventoryAssemblyRef"));
            if (assy == null) return;
            double oldQty = Num(assy, "QuantityOnHand"), newQty = oldQty - Num(build, "QuantityToBuild");
            double newValue = oldQty * Num(assy, "AverageCost") - cost;
            if (newQty > 0 && newValue >= 0) Set(assy, "AverageCost", Amount(newValue / newQty));
            Set(assy, "QuantityOnHand", Qty(newQty));
        }
    }
}
