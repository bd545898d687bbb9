/*
 * Wraps a WXCacheMgr collection of cache objects through the ManagedCollection base;
 * CacheGroup.Objects builds one from the group's id and the "Objects" property name. Count and
 * DiskSpaceUsed return 0 when no object is attached or the read fails. Lookups return CacheObject
 * wrappers keyed by CacheObjectId. GetItem uses the typed indexer and returns a wrapper even when
 * no object is found, while GetNewest, GetOldest, ObjectByIndex and GetNewestEx go through
 * InvokeMethod, read the id by late binding and return null when nothing comes back. ObjectCount
 * returns its count through an out parameter read back from the argument array.
 */
using System;
using VideoJock;
using WXCacheMgr;
using System.Reflection;

namespace TVTonicMCE
{
    public class CacheObjectCollection : ManagedCollection<WXCacheMgr.CCacheObjectCollection, WXCacheMgr.CCacheObject, CacheObject>
    {
        public CacheObjectCollection(CCacheObjectCollection col) : base(col) { }
        public CacheObjectCollection() { }
        /// <summary>
        /// CacheGroup.Objects uses this form with the group's ObjectId and "Objects".
        /// </summary>
        public CacheObjectCollection(int nOwnerId, string sPropName)
            : base(nOwnerId, sPropName)
        { }
        #region WXCacheMgr.CCacheObjectCollection wrapper methods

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
        /// No try/catch: a null Object makes the indexer throw NullReferenceException, and a null
        /// element still gives a wrapper left at id 0.
        /// </summary>
        public CacheObject GetItem(Object oIndex)
        {
            CacheObject oCacheObject = new CacheObject();
            CCacheObject oObject = (CCacheObject)((ICacheObjectCollection)this.Object)[oIndex];
            if (oObject != null)
                oCacheObject.ObjectId = oObject.CacheObjectId;
            return oCacheObject;
        }
        #region Properties: Plain (no constraints)

        public double DiskSpaceUsed
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropDoubleValue("DiskSpaceUsed");
                   }
                   catch( Exception ) { return 0;  }
               }
        }
        #endregion
        #region Methods

        public void Add(CacheObject ArgpObject)
        {
            Object[] aryParms = new Object[] { ArgpObject.Object  };
            InvokeMethod("Add", aryParms);
            return;
        }
        public void Remove(CacheObject ArgpObject)
        {
            Object[] aryParms = new Object[] { ArgpObject.Object  };
            InvokeMethod("Remove", aryParms);
            return;
        }
        /// <summary>
        /// The property name is forwarded unchecked; whether it names a real property is up to the
        /// component.
        /// </summary>
        public void Sort(string ArgbsPropertyName)
        {
            Object[] aryParms = new Object[] { ArgbsPropertyName };
            InvokeMethod("Sort", aryParms);
            return;
        }
        /// <summary>
        /// Returns null, not an id-0 wrapper, when the component returns nothing.
        /// </summary>
        public CacheObject GetNewest(ObjectStatus ArgenumStatus, bool ArgbIsNotInBlackOut)
        {
            Object[] aryParms = new Object[] { ArgenumStatus, ArgbIsNotInBlackOut };
            Object oObject = InvokeMethod("GetNewest", aryParms);
            int nId;
            if (oObject != null)
            {
                // The id is fetched by name through late-bound reflection and unboxed with (int),
                // which throws if it comes back as another type.
                nId = (int)oObject.GetType().InvokeMember("CacheObjectId", BindingFlags.GetProperty, null, oObject, null);
                return new CacheObject() { ObjectId = nId };
            }
            return null;
        }
        /// <summary>
        /// Takes only a status; unlike GetNewest there is no blackout flag.
        /// </summary>
        public CacheObject GetOldest(ObjectStatus ArgenumStatus)
        {
            Object[] aryParms = new Object[] { ArgenumStatus };
            Object oObject = InvokeMethod("GetOldest", aryParms);
            int nId;
            if (oObject != null)
            {
                nId = (int)oObject.GetType().InvokeMember("CacheObjectId", BindingFlags.GetProperty, null, oObject, null);
                return new CacheObject() { ObjectId = nId };
            }
            return null;
        }
        /// <summary>
        /// Same null-or-wrapper result and late-bound id read as GetNewest.
        /// </summary>
        public CacheObject ObjectByIndex(int ArgIndex)
        {
            Object[] aryParms = new Object[] { ArgIndex };
            Object oObject = InvokeMethod("ObjectByIndex", aryParms);
            int nId;
            if (oObject != null)
            {
                nId = (int)oObject.GetType().InvokeMember("CacheObjectId", BindingFlags.GetProperty, null, oObject, null);
                return new CacheObject() { ObjectId = nId };
            }
            return null;
        }
        /// <summary>
        /// The extra string names the property to sort by and is forwarded after the status and
        /// blackout flag.
        /// </summary>
        public CacheObject GetNewestEx(ObjectStatus ArgenumStatus, bool ArgbIsNotInBlackOut, string ArgbsSortBy)
        {
            Object[] aryParms = new Object[] { ArgenumStatus, ArgbIsNotInBlackOut, ArgbsSortBy };
            Object oObject = InvokeMethod("GetNewestEx", aryParms);
            int nId;
            if (oObject != null)
            {
                nId = (int)oObject.GetType().InvokeMember("CacheObjectId", BindingFlags.GetProperty, null, oObject, null);
                return new CacheObject() { ObjectId = nId };
            }
            return null;
        }
        /// <summary>
        /// The count is returned through the argument array rather than as a return value.
        /// </summary>
        public void ObjectCount(ObjectStatus ArgenumTargetStatus, RefreshType ArgenumTargetRT, out int ArgpnCount)
        {
            // The out parameter must be assigned before use, and this 0 also seeds slot 2 of the
            // array.
            ArgpnCount = 0;
            Object[] aryParms = new Object[] { ArgenumTargetStatus, ArgenumTargetRT, ArgpnCount };
            InvokeMethod("ObjectCount", aryParms);
            // Slot 2 is read back after the call, so the count changes from 0 only if InvokeMethod
            // writes the by-reference result into the array; the (int) unbox throws if that slot
            // holds another type.
            ArgpnCount = (int)aryParms[2];
            return;
        }
        public void MakeCopy(CacheObjectCollection ArgpCopy)
        {
            // The target wrapper must not be null; its underlying component collection is what
            // gets passed.
            Object[] aryParms = new Object[] { ArgpCopy.Object  };
            InvokeMethod("MakeCopy", aryParms);
            return;
        }
        public void DownloadOne()
        {
            // A null argument array, because the member takes no parameters.
            InvokeMethod("DownloadOne", null);
            return;
        }
        #endregion
        #endregion
    }
}
