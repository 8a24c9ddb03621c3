// Stand-in for DevExpress XPO, written for this project: own code from the callers
// (XPOBOM, XPOBOMDetail). The data layer is an in-memory store kept for the process; the
// connection string is accepted and not opened.
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpo.DB
{
    public enum AutoCreateOption
    {
        None,
        SchemaOnly,
        DatabaseAndSchema,
        SchemaAlreadyExists
    }
}

namespace DevExpress.Xpo
{
    /// <summary>The saved objects of one data layer.</summary>
    public interface IDataLayer
    {
        string ConnectionString { get; }
    }

    internal class MemoryDataLayer : IDataLayer
    {
        internal readonly List<XPObject> Objects = new List<XPObject>();
        public string ConnectionString { get; private set; }

        internal MemoryDataLayer(string connectionString)
        {
            ConnectionString = connectionString;
        }
    }

    public static class XpoDefault
    {
        private static IDataLayer dataLayer;

        /// <summary>The data layer new sessions use; one is made on first use when none is set.</summary>
        public static IDataLayer DataLayer
        {
            get
            {
                if (dataLayer == null)
                {
                    dataLayer = new MemoryDataLayer("");
                }
                return dataLayer;
            }
            set { dataLayer = value; }
        }

        private static readonly Dictionary<string, MemoryDataLayer> layers = new Dictionary<string, MemoryDataLayer>();

        /// <summary>The store of this connection string, the same one for the whole process.</summary>
        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption option)
        {
            lock (layers)
            {
                MemoryDataLayer layer;
                if (!layers.TryGetValue(connectionString ?? "", out layer))
                {
                    layer = new MemoryDataLayer(connectionString ?? "");
                    layers.Add(layer.ConnectionString, layer);
                }
                return layer;
            }
        }

        internal static MemoryDataLayer Store(Session session)
        {
            return (MemoryDataLayer)(session == null ? DataLayer : session.DataLayer);
        }
    }

    /// <summary>A unit of work on a data layer.</summary>
    public class Session
    {
        private static Session defaultSession;
        public IDataLayer DataLayer { get; private set; }

        public Session()
            : this(XpoDefault.DataLayer)
        {
        }

        public Session(IDataLayer layer)
        {
            DataLayer = layer;
        }

        /// <summary>The session on the current default data layer.</summary>
        public static Session DefaultSession
        {
            get
            {
                if (defaultSession == null || defaultSession.DataLayer != XpoDefault.DataLayer)
                {
                    defaultSession = new Session(XpoDefault.DataLayer);
                }
                return defaultSession;
            }
        }
    }

    /// <summary>A persistent object with an Oid; Save stores it in its session's data layer.</summary>
    public abstract class XPObject
    {
        private static int nextOid = 1;
        public int Oid { get; private set; }
        public Session Session { get; private set; }

        protected XPObject()
            : this(Session.DefaultSession)
        {
        }

        protected XPObject(Session session)
        {
            Session = session ?? Session.DefaultSession;
            AfterConstruction();
        }

        public virtual void AfterConstruction()
        {
        }

        protected void OnChanged(string propertyName, object oldValue, object newValue)
        {
        }

        public void Save()
        {
            MemoryDataLayer store = XpoDefault.Store(Session);
            lock (store.Objects)
            {
                if (Oid == 0)
                {
                    Oid = nextOid++;
                }
                if (!store.Objects.Contains(this))
                {
                    store.Objects.Add(this);
                }
            }
        }

        public void Delete()
        {
            MemoryDataLayer store = XpoDefault.Store(Session);
            lock (store.Objects)
            {
                store.Objects.Remove(this);
            }
        }
    }

    /// <summary>The saved objects of a type (and its subclasses) that meet the criteria.</summary>
    public class XPCollection : IEnumerable
    {
        private readonly List<XPObject> items = new List<XPObject>();

        public XPCollection(Type objectType)
            : this(objectType, null)
        {
        }

        public XPCollection(Type objectType, CriteriaOperator criteria)
            : this(Session.DefaultSession, objectType, criteria)
        {
        }

        public XPCollection(Session session, Type objectType, CriteriaOperator criteria)
        {
            MemoryDataLayer store = XpoDefault.Store(session);
            lock (store.Objects)
            {
                foreach (XPObject o in store.Objects)
                {
                    if (objectType.IsInstanceOfType(o) && (criteria == null || criteria.Fit(o)))
                    {
                        items.Add(o);
                    }
                }
            }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public object this[int index]
        {
            get { return items[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>The length of a string column.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SizeAttribute : Attribute
    {
        public int Size { get; private set; }

        public SizeAttribute(int size)
        {
            Size = size;
        }
    }

    /// <summary>The database type of a column.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DbTypeAttribute : Attribute
    {
        public string DbColumnTypeName { get; private set; }

        public DbTypeAttribute(string dbColumnTypeName)
        {
            DbColumnTypeName = dbColumnTypeName;
        }
    }
}
