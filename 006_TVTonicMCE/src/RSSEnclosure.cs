/*
 * Wraps a COM enclosure object. It exposes the enclosure's id and custom properties, cache state
 * read from COM, and calls for cache registration, refresh, deletion, saving and a delete
 * notification. Getters other than CacheObject and CustomProperties catch every exception and
 * return a fallback: "" for text, 0 for numbers, DateTime.MinValue for dates, refreshUnknown and
 * statusFileNotFound for the enums. Unlike RSSChannelImage, LocalPathName and Type can be set
 * here. Setters write through the Set... helpers, then raise a change notification under the COM
 * member name.
 */
using System;

using JaltaVex;
namespace TVTonicMCE
{
    /// <summary>
    /// Keyed by ObjectId like the other wrappers. The enclosure collection creates it with the
    /// parameterless constructor and then assigns the id.
    /// </summary>
    public class RSSEnclosure
        : ManagedObject<CRSSEnclosure>
    {

        public RSSEnclosure()
            : base (0)
        {
        }

        public RSSEnclosure(int nObjectId)
            : base(nObjectId)
        {
        }

        public RSSEnclosure(string sObjectName)
            : base(sObjectName)
        {
        }

#region CustomProperties
        /// <summary>
        /// The returned collection is built through the owner-id constructor, from this enclosure's
        /// ObjectId and the name "CustomProperties". Each get therefore produces a new collection
        /// wrapper.
        /// </summary>
        public CustomPropertyCollection CustomProperties
        {
            get {
                // No try/catch here, so a failed read, or a result that is not a
                // CCustomPropertyCollection, throws to the caller.
                CCustomPropertyCollection col = (CCustomPropertyCollection)GetProperty("CustomProperties");
                return new CustomPropertyCollection(ObjectId, "CustomProperties");
            }

        }
#endregion
#region RSSEnclosureId

        /// <summary>
        /// The enclosure collection copies this value into each new wrapper's ObjectId.
        /// </summary>
        public int RSSEnclosureId
        {
            get
            {
                try
                {
                    if (Object == null)
                        return 0;
                    return GetPropIntValue("RSSEnclosureId");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                // Setting the id writes it to the COM object; change notification fires after the
                // write, also when the write failed, since SetPropIntValue swallows errors.
                SetPropIntValue("RSSEnclosureId", value);
                FirePropertyChanged("RSSEnclosureId");
            }
        }
#endregion
#region CacheObject


        /// <summary>
        /// This getter has no try/catch, unlike the scalar getters. A null COM result gives a
        /// CacheObject without an assigned id, and any other result must cast to ICacheObject.
        /// </summary>
        public CacheObject CacheObject
        {
            get
            {
                CacheObject cacheObject = new CacheObject();
                ICacheObject comCacheObject = (ICacheObject)GetProperty("CacheObject");
                if (comCacheObject != null)
                {
                    cacheObject.ObjectId = comCacheObject.CacheObjectId;
                }
                return cacheObject;
            }
        }
#endregion
#region RefreshType

        public RefreshType RefreshType
        {
            get
            {
                try
                {
                    // Unknown stands for both an unbound wrapper and a failed read.
                    if (Object == null)
                        return RefreshType.refreshUnknown;
                    return (RefreshType)GetProperty("RefreshType");
                }
                catch (Exception)
                {
                    return RefreshType.refreshUnknown;
                }
            }
            // SetProperty receives the enum boxed as object. Nothing on this side checks that it
            // is a defined RefreshType value.
            set
            {
                SetProperty("RefreshType", value);
                FirePropertyChanged("RefreshType");
            }
        }
#endregion
#region URL

        public string URL
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("URL");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
#endregion
#region PollingRate

        /// <summary>
        /// Text in both directions, with no parsing here.
        /// </summary>
        public string PollingRate
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("PollingRate");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("PollingRate", value);
                FirePropertyChanged("PollingRate");
            }
        }
#endregion
#region LastRefresh

        /// <summary>
        /// DateTime.MinValue stands for unbound or unreadable, so check for it before comparing
        /// refresh times.
        /// </summary>
        public DateTime LastRefresh
        {
            get
            {
                try
                {
                    if (Object == null)
                        return DateTime.MinValue;
                    return GetPropDateTimeValue("LastRefresh");
                }
                catch (Exception)
                {
                    return DateTime.MinValue;
                }
            }
        }
#endregion
#region ExpandedLocalPathName

        public string ExpandedLocalPathName
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("ExpandedLocalPathName");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
#endregion
#region LocalPathName

        /// <summary>
        /// LocalPathName is settable here, but ExpandedLocalPathName is read-only. After a write,
        /// the expanded form is only available by reading it back from COM.
        /// </summary>
        public string LocalPathName
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("LocalPathName");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("LocalPathName", value);
                FirePropertyChanged("LocalPathName");
            }
        }
#endregion
#region DiskSpaceUsed

        /// <summary>
        /// The fallback 0 matches an enclosure that uses no disk space.
        /// </summary>
        public double DiskSpaceUsed
        {
            get
            {
                try
                {
                    if (Object == null)
                        return 0;
                    return GetPropDoubleValue("DiskSpaceUsed");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
#endregion
#region Type

        /// <summary>
        /// Unlike in RSSChannelImage, Type has a setter here, which writes through like the others.
        /// </summary>
        public string Type
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("Type");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("Type", value);
                FirePropertyChanged("Type");
            }
        }
#endregion
#region Status

        public ObjectStatus Status
        {
            get
            {
                try
                {
                    // FileNotFound is returned for an unbound wrapper or a read error, as well as for a
                    // real failure reported by COM.
                    if (Object == null)
                        return ObjectStatus.statusFileNotFound;
                    return (ObjectStatus)GetProperty("Status");
                }
                catch (Exception)
                {
                    return ObjectStatus.statusFileNotFound;
                }
            }
        }
#endregion
#region PubDate

        /// <summary>
        /// Falls back to DateTime.MinValue, like LastRefresh.
        /// </summary>
        public DateTime PubDate
        {
            get
            {
                try
                {
                    if (Object == null)
                        return DateTime.MinValue;
                    return GetPropDateTimeValue("PubDate");
                }
                catch (Exception)
                {
                    return DateTime.MinValue;
                }
            }
        }
#endregion
#region Info

        public string Info
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("Info");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
#endregion
#region ObjectType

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
        /// The cache manager's COM object goes first, then the group name. A null ArgpCacheMgr
        /// throws before COM is called.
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

        /// <summary>
        /// The on-demand flag is the only argument.
        /// </summary>
        public void Refresh(bool ArgvbOnDemand)
        {
            object[] parms = { ArgvbOnDemand };			
            InvokeMethod("Refresh",parms);
        }

        public void HardDelete()
        {			
            InvokeMethod("HardDelete");
        }

        public void SoftDelete()
        {			
            InvokeMethod("SoftDelete");
        }

        public void Save(bool ArgbForceUpdate)
        {
            object[] parms = { ArgbForceUpdate };			
            InvokeMethod("Save",parms);
        }

        /// <summary>
        /// Takes no arguments and is forwarded by name like HardDelete and SoftDelete.
        /// </summary>
        public void DeleteNotify()
        {			
            InvokeMethod("DeleteNotify");
        }
#endregion
    }
}
