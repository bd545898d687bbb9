/*
 * Wraps a COM enclosure collection and returns RSSEnclosure wrappers keyed by each element's
 * RSSEnclosureId. Count and AllEnclosuresAvailable read through the base helpers and fall back to
 * 0 or false when unbound or on error. The remaining members forward to the COM method of the same
 * name; those taking wrappers pass their Object, while Add passes its argument untouched.
 */
using System;

using JaltaVex;
namespace TVTonicMCE
{
    public class RSSEnclosureCollection
        : ManagedCollection<CRSSEnclosureCollection,CRSSEnclosure,RSSEnclosure>
    {
        public RSSEnclosureCollection(CRSSEnclosureCollection col)
            : base(col)
        {
        }

        public RSSEnclosureCollection()
        {
        }

        public RSSEnclosureCollection(int nOwnerId, string sPropName)
            : base(nOwnerId, sPropName)
        {
        }
#region Count

        /// <summary>
        /// Returns 0 for an empty collection and also for an unbound or failing one.
        /// </summary>
        public int Count
        {
            get
            {
                try
                {
                    if (Object == null)
                        return 0;
                    return GetPropIntValue("Count");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

		/// <summary>
		/// A null element still returns a wrapper, just without an assigned id, so callers cannot
		/// detect a miss by checking for null.
		/// </summary>
		public RSSEnclosure GetItem(object oIndex)
		{
			RSSEnclosure retObject = new RSSEnclosure();
			CRSSEnclosure enclosure = (CRSSEnclosure)((IRSSEnclosureCollection)Object)[oIndex];
			if (enclosure != null)
			{
				retObject.ObjectId = enclosure.RSSEnclosureId;
			}
			return retObject;
		}

#endregion
#region AllEnclosuresAvailable

        /// <summary>
        /// Returns false for an unbound wrapper, a failed read, or a non-bool reply, which throws
        /// on unboxing and is caught. False therefore does not prove that any enclosure is missing.
        /// </summary>
        public bool AllEnclosuresAvailable
        {
            get
            {
                try
                {
                    if (Object == null)
                        return false;
                    return (bool)GetProperty("AllEnclosuresAvailable");
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
#endregion

#region Methods
        /// <summary>
        /// ArgpObject is passed as is; a wrapper is not unwrapped here.
        /// </summary>
        public void Add(object ArgpObject)
        {
            object[] parms = { ArgpObject };			
            InvokeMethod("Add",parms);
        }

        /// <summary>
        /// Registers the whole collection under a group name with the cache manager's COM object.
        /// </summary>
        public void Register(CacheMgr ArgpCacheMgr,string ArgbsGroupName)
        {
            object[] parms = { ArgpCacheMgr.Object, ArgbsGroupName };			
            InvokeMethod("Register",parms);
        }

        public void Unregister(CacheMgr ArgpCacheMgr,string ArgbsGroupName)
        {
            object[] parms = { ArgpCacheMgr.Object, ArgbsGroupName };			
            InvokeMethod("Unregister",parms);
        }

        public void SoftDelete()
        {			
            InvokeMethod("SoftDelete");
        }

        public void Refresh(bool ArgvbOnDemand)
        {
            object[] parms = { ArgvbOnDemand };			
            InvokeMethod("Refresh",parms);
        }

        /// <summary>
        /// A null reply gives null. Otherwise RSSEnclosureId is read by reflection and must unbox
        /// as int.
        /// </summary>
        public RSSEnclosure EnclosureByIndex(int ArgnIndex)
        {
            object[] parms = { ArgnIndex };			
            object obj = InvokeMethod("EnclosureByIndex",parms);

            if (obj == null)
                return null;

            RSSEnclosure newObj = new RSSEnclosure();
            newObj.ObjectId = (int)obj.GetType().InvokeMember("RSSEnclosureId",System.Reflection.BindingFlags.GetProperty,null,obj,null);
            return newObj;
        }

        /// <summary>
        /// A null ArgpEnclosure throws before COM is called, because its Object is read first.
        /// </summary>
        public void Remove(RSSEnclosure ArgpEnclosure)
        {
            object[] parms = { ArgpEnclosure.Object };			
            InvokeMethod("Remove",parms);
        }

        /// <summary>
        /// For example, if COM returns an enclosure whose RSSEnclosureId is 7, the result is a new
        /// RSSEnclosure with ObjectId 7.
        /// </summary>
        public RSSEnclosure ItemByIndex(int ArgnIndex)
        {
            object[] parms = { ArgnIndex };			
            object obj = InvokeMethod("ItemByIndex",parms);

            if (obj == null)
                return null;

            RSSEnclosure newObj = new RSSEnclosure();
            newObj.ObjectId = (int)obj.GetType().InvokeMember("RSSEnclosureId",System.Reflection.BindingFlags.GetProperty,null,obj,null);
            return newObj;
        }
#endregion
    }
}
