/*
 * Wraps a WXCacheMgr collection of cache groups through the ManagedCollection base, built from an
 * existing component collection, as a new instance, or from an owner id plus the property that
 * holds the collection. Count and ObjectCount return 0 when no object is attached or the read
 * fails. Items come back as CacheGroup wrappers keyed by each group's CacheGroupId. GetItem reads
 * through the typed indexer and returns a wrapper even when no group is found, while GroupByIndex
 * goes through InvokeMethod and late binding and returns null when nothing comes back.
 */
using System;
using WXCacheMgr;
using VideoJock;
using System.Reflection;

namespace TVTonicMCE
{
    public class CacheGroupCollection : ManagedCollection<CCacheGroupCollection, CCacheGroup, CacheGroup>
    {
        /// <summary>
        /// Create a lazy collection wrapper for an existing instance.
        /// </summary>
        public CacheGroupCollection(CCacheGroupCollection col) : base(col) { }
        /// <summary>
        /// Create a collection wrapper for a new instance.
        /// </summary>
        public CacheGroupCollection() { }

        /// <summary>
        /// Create a collection wrapper for an instance obtained by getting ObjectName from prop
        /// </summary>
        public CacheGroupCollection(int nOwnerId, string sPropName)
            : base(nOwnerId, sPropName)
        { }

        #region WXCacheMgr.CCacheGroupCollection wrapper methods
        public int Count
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropIntValue("Count");
                   }
                   catch( Exception ) { return 0;  }
               }
        }
        /// <summary>
        /// No try/catch: if Object is null the interface cast yields null and indexing it throws
        /// NullReferenceException, and an element that is not a CCacheGroup makes the cast throw. A
        /// null element still yields a wrapper, left at id 0.
        /// </summary>
        public CacheGroup GetItem(Object oIndex)
        {
            CacheGroup oCacheGroup = new CacheGroup();
            CCacheGroup oObject = (CCacheGroup)((ICacheGroupCollection)this.Object)[oIndex];
            if (oObject != null)
                oCacheGroup.ObjectId = oObject.CacheGroupId;
            return oCacheGroup;
        }
        #region Properties: Plain (no constraints)
        public int ObjectCount
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropIntValue("ObjectCount");
                   }
                   catch( Exception ) { return 0;  }
               }
        }
        #endregion
        #region Methods

        public void Add(CacheGroup ArgpObject)
        {
            Object[] aryParms = new Object[] { ArgpObject.Object  };
            InvokeMethod("Add", aryParms);
            return;
        }
        public void Remove(CacheGroup ArgpObject)
        {
            Object[] aryParms = new Object[] { ArgpObject.Object  };
            InvokeMethod("Remove", aryParms);
            return;
        }
        /// <summary>
        /// Unlike GetItem, this returns null rather than an id-0 wrapper when the component returns
        /// nothing.
        /// </summary>
        public CacheGroup GroupByIndex(int ArgIndex)
        {
            Object[] aryParms = new Object[] { ArgIndex };
            Object oObject = InvokeMethod("GroupByIndex", aryParms);
            int nId;
            if (oObject != null)
            {
                // The id is read by name through late-bound reflection on the runtime type and
                // then unboxed with (int), which throws if the value comes back as another type.
                nId = (int)oObject.GetType().InvokeMember("CacheGroupId", BindingFlags.GetProperty, null, oObject, null);
                return new CacheGroup() { ObjectId = nId };
            }
            return null;
        }
        public void MakeCopy(CacheGroupCollection ArgpCopy)
        {
            // The argument wrapper must not be null; its underlying component object is what gets
            // passed.
            Object[] aryParms = new Object[] { ArgpCopy.Object  };
            InvokeMethod("MakeCopy", aryParms);
            return;
        }
        public void RefreshMoreRoundRobins(int ArgnMaxRoundRobins)
        {
            // The maximum is forwarded as given, with no range check in this wrapper.
            Object[] aryParms = new Object[] { ArgnMaxRoundRobins };
            InvokeMethod("RefreshMoreRoundRobins", aryParms);
            return;
        }
        #endregion
        #endregion
    }
}
