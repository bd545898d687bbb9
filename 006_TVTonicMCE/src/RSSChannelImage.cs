/*
 * Wraps a COM channel image object. It exposes image metadata (title, link, size, id), cache state
 * read back from COM (URL, polling rate, last refresh, local paths, disk use, status, publish
 * date), and calls for cache registration, refresh, deletion and saving. Every getter except
 * CacheObject catches all exceptions and returns a fallback: "" for text, 0 for numbers,
 * DateTime.MinValue for dates, refreshUnknown and statusFileNotFound for the enums. Register and
 * Unregister tie the image to a CacheMgr by passing its Object with a group name. Setters write
 * through the Set... helpers and then raise a change notification named after the COM member.
 */
using System;

using JaltaVex;
namespace TVTonicMCE
{
    /// <summary>
    /// Instances are keyed by ObjectId. The constructors take 0, an id or a name, each passed
    /// straight to the base.
    /// </summary>
    public class RSSChannelImage  : ManagedObject<CRSSChannelImage>
    {

        public RSSChannelImage()
            : base(0)
        {
        }

        public RSSChannelImage(int nObjectId)
            : base(nObjectId)
        {
        }

        public RSSChannelImage(string sObjectName)
            : base(sObjectName)
        {
        }

#region Title

        public string Title
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("Title");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("Title", value);
                FirePropertyChanged("Title");
            }
        }
#endregion
#region Link

        public string Link
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("Link");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("Link", value);
                FirePropertyChanged("Link");
            }
        }
#endregion
#region Width

        /// <summary>
        /// Width and Height both read 0 when unavailable, so callers should guard any ratio. For
        /// example, Width 144 divided by a fallback Height of 0 throws DivideByZeroException in
        /// integer division.
        /// </summary>
        public int Width
        {
            get
            {
                try
                {
                    if (Object == null)
                        return 0;
                    return GetPropIntValue("Width");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                SetPropIntValue("Width", value);
                FirePropertyChanged("Width");
            }
        }
#endregion
#region Height

        public int Height
        {
            get
            {
                try
                {
                    if (Object == null)
                        return 0;
                    return GetPropIntValue("Height");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                SetPropIntValue("Height", value);
                FirePropertyChanged("Height");
            }
        }
#endregion
#region RSSChannelImageId

        public int RSSChannelImageId
        {
            get
            {
                try
                {
                    if (Object == null)
                        return 0;
                    return GetPropIntValue("RSSChannelImageId");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                SetPropIntValue("RSSChannelImageId", value);
                FirePropertyChanged("RSSChannelImageId");
            }
        }
#endregion
#region CacheObject


        /// <summary>
        /// This getter has no try/catch, so a throwing read reaches the caller, and a result that
        /// is not an ICacheObject fails the cast. A null result still gives a CacheObject, just
        /// without an assigned id. Otherwise the new wrapper takes CacheObjectId, and every get
        /// builds a new wrapper.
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

        /// <summary>
        /// The boxed result is unboxed to the enum. A boxed value of another type throws on
        /// unboxing and is turned into refreshUnknown by the catch.
        /// </summary>
        public RefreshType RefreshType
        {
            get
            {
                try
                {
                    if (Object == null)
                        return RefreshType.refreshUnknown;
                    return (RefreshType)GetProperty("RefreshType");
                }
                catch (Exception)
                {
                    return RefreshType.refreshUnknown;
                }
            }
            set
            {
                // Passed to COM untyped; change notification follows the write, failed or not.
                SetProperty("RefreshType", value);
                FirePropertyChanged("RefreshType");
            }
        }
#endregion
#region URL

        /// <summary>
        /// URL is read-only, as are LastRefresh, both path names, DiskSpaceUsed, Type, Status,
        /// PubDate, Info and ObjectType. Of the cache values, only PollingRate and RefreshType can
        /// be written.
        /// </summary>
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
        /// Kept as text in both directions, so no parsing or range check happens on the managed
        /// side.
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
        /// DateTime.MinValue means no value here, so compare against it before doing date
        /// arithmetic. Otherwise DateTime.Now minus the fallback gives a span of about two thousand
        /// years rather than an error.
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

        /// <summary>
        /// Both this and LocalPathName are read straight from COM; no path expansion is done in
        /// this wrapper.
        /// </summary>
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
        }
#endregion
#region DiskSpaceUsed

        /// <summary>
        /// Returns 0 for an unbound wrapper or a failed read, the same value as an image that uses
        /// no space.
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
        }
#endregion
#region Status

        public ObjectStatus Status
        {
            get
            {
                try
                {
                    // FileNotFound is also reported for an unbound wrapper or a read error.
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
        /// Sends the cache manager's COM object and the group name, in that order. A null
        /// ArgpCacheMgr throws before COM is called. Unregister sends the same pair in the same
        /// order.
        /// </summary>
        public void Register(CacheMgr ArgpCacheMgr, string ArgbsGroupName)
        {
            object[] parms = { ArgpCacheMgr.Object, ArgbsGroupName };
            InvokeMethod("Register", parms);
        }

        public void Unregister(CacheMgr ArgpCacheMgr, string ArgbsGroupName)
        {
            object[] parms = { ArgpCacheMgr.Object, ArgbsGroupName };
            InvokeMethod("Unregister", parms);
        }

        /// <summary>
        /// The flag is the only argument. What a refresh does with it is up to the COM method.
        /// </summary>
        public void Refresh(bool ArgvbOnDemand)
        {
            object[] parms = { ArgvbOnDemand };
            InvokeMethod("Refresh", parms);
        }

        /// <summary>
        /// SoftDelete and HardDelete both call InvokeMethod without an argument array.
        /// </summary>
        public void SoftDelete()
        {
            InvokeMethod("SoftDelete");
        }

        public void HardDelete()
        {
            InvokeMethod("HardDelete");
        }

        /// <summary>
        /// Takes the same single flag as the Save methods of the other wrappers here.
        /// </summary>
        public void Save(bool ArgbForceUpdate)
        {
            object[] parms = { ArgbForceUpdate };
            InvokeMethod("Save", parms);
        }
#endregion
    }
}
