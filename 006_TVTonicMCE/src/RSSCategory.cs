/*
 * Wraps a COM category object and its COM collection for managed callers. Each property or method
 * is forwarded to the COM member of the same name, passed as a string. Property getters return ""
 * or 0 when Object is null or when the read throws, so an empty value cannot be told apart from an
 * unbound wrapper. The collection returns new RSSCategory wrappers that carry only the COM
 * object's RSSCategoryId as their ObjectId, not the COM object itself.
 */
using System;

using JaltaVex;
namespace TVTonicMCE
{
    /// <summary>
    /// Each constructor hands its argument straight to the base. The parameterless one passes 0,
    /// and the collection's lookups start from it before they assign the real id.
    /// </summary>
    public class RSSCategory
        : ManagedObject<CRSSCategory>
    {

        public RSSCategory()
            : base(0)
        {
        }

        public RSSCategory(int nObjectId)
            : base(nObjectId)
        {
        }

        public RSSCategory(string sObjectName)
            : base(sObjectName)
        {
        }

#region CategoryValue

        /// <summary>
        /// The string passed to the base accessors picks the COM member. Renaming this C# property
        /// leaves that string unchanged, so the string must keep following the COM name.
        /// </summary>
        public string CategoryValue
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("CategoryValue");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                // The setter has no try/catch, unlike the getter. If SetPropStringValue throws,
                // the exception reaches the caller and FirePropertyChanged on the next line never
                // runs.
                SetPropStringValue("CategoryValue", value);
                FirePropertyChanged("CategoryValue");
            }
        }
#endregion
#region Domain

        public string Domain
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("Domain");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("Domain", value);
                FirePropertyChanged("Domain");
            }
        }
#endregion
#region RSSCategoryId

        /// <summary>
        /// The collection copies this value into a new wrapper's ObjectId, so it is the key the
        /// managed side uses to reach the same category again.
        /// </summary>
        public int RSSCategoryId
        {
            get
            {
                try
                {
                    if (Object == null)
                        return 0;
                    return GetPropIntValue("RSSCategoryId");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                SetPropIntValue("RSSCategoryId", value);
                FirePropertyChanged("RSSCategoryId");
            }
        }
#endregion
#region ObjectType

        /// <summary>
        /// Read-only, with no setter, so the value is whatever COM reports for the object.
        /// </summary>
        public string ObjectType
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("ObjectType");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
#endregion

#region Methods
        /// <summary>
        /// The flag is sent as the only element of the argument array. How Save uses
        /// ArgbForceUpdate is up to the COM method.
        /// </summary>
        public void Save(bool ArgbForceUpdate)
        {
            object[] parms = { ArgbForceUpdate };			
            InvokeMethod("Save",parms);
        }

        public void HardDelete()
        {			
            InvokeMethod("HardDelete");
        }
#endregion
    }

    /// <summary>
    /// The generic arguments are the COM collection type, its COM element type and the managed
    /// element wrapper. An instance can wrap an existing COM collection, be created empty-handed,
    /// or be located by owner id and property name.
    /// </summary>
    public class RSSCategoryCollection
        : ManagedCollection<CRSSCategoryCollection, CRSSCategory, RSSCategory>
    {
        public RSSCategoryCollection(CRSSCategoryCollection col)
            : base(col)
        {
        }

        public RSSCategoryCollection()
        {
        }

        public RSSCategoryCollection(int nOwnerId, string sPropName)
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
        /// Indexes the COM collection through its interface with oIndex as given. A found element
        /// yields a wrapper whose ObjectId is its RSSCategoryId; for example, id 42 gives an
        /// RSSCategory with ObjectId 42. A null element still yields the wrapper from the
        /// parameterless constructor, never null.
        /// </summary>
        public RSSCategory GetItem(object oIndex)
        {
            RSSCategory retObject = new RSSCategory();
            CRSSCategory category = (CRSSCategory)((IRSSCategoryCollection)Object)[oIndex];
            if (category != null)
            {
                retObject.ObjectId = category.RSSCategoryId;
            }
            return retObject;
        }
#endregion
#region Methods
        public void Add(object ArgpObject)
        {
            object[] parms = { ArgpObject };			
            InvokeMethod("Add",parms);
        }

        /// <summary>
        /// Unlike GetItem, this returns null when the COM call returns null. Otherwise it reads
        /// RSSCategoryId from the reply by late-bound reflection and unboxes it as int, so the
        /// reply must carry that property as a boxed int.
        /// </summary>
        public RSSCategory CategoryByIndex(int ArgnIndex)
        {
            object[] parms = { ArgnIndex };			
            object obj = InvokeMethod("CategoryByIndex",parms);

            if (obj == null)
                return null;

            RSSCategory newObj = new RSSCategory();
            newObj.ObjectId = (int)obj.GetType().InvokeMember("RSSCategoryId",System.Reflection.BindingFlags.GetProperty,null,obj,null);
            return newObj;
        }

        /// <summary>
        /// The reply is unboxed straight to bool, so a null or non-bool reply throws instead of
        /// reading as false.
        /// </summary>
        public bool CategoryExists(string ArgbsDomain,string ArgbsValue)
        {
            object[] parms = { ArgbsDomain, ArgbsValue };			
            object obj = InvokeMethod("CategoryExists",parms);
		
            return (bool)obj;
        }

        /// <summary>
        /// Sends the wrapped COM object rather than the managed wrapper. A null ArgpCategory throws
        /// before COM is called.
        /// </summary>
        public void Remove(RSSCategory ArgpCategory)
        {
            object[] parms = { ArgpCategory.Object };			
            InvokeMethod("Remove",parms);
        }

        /// <summary>
        /// Uses the same null check and id lookup as CategoryByIndex, but calls the COM member
        /// ItemByIndex.
        /// </summary>
        public RSSCategory ItemByIndex(int ArgnIndex)
        {
            object[] parms = { ArgnIndex };			
            object obj = InvokeMethod("ItemByIndex",parms);

            if (obj == null)
                return null;

            RSSCategory newObj = new RSSCategory();
            newObj.ObjectId = (int)obj.GetType().InvokeMember("RSSCategoryId",System.Reflection.BindingFlags.GetProperty,null,obj,null);
            return newObj;
        }
#endregion
    }
}
