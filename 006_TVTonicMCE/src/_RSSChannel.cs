/*
 * Presents one channel object from the JaltaVex COM library as a Media Center model item. Each
 * property reads or writes the COM property of the same name through the base class's late-bound
 * helpers and, after a write, raises FirePropertyChanged with that name. Getters first read
 * Object, which triggers lazy resolution. They return an empty value such as 0, 0.0, "", false or
 * a default DateTime when nothing resolves or an exception escapes. Properties for related objects
 * return new wrappers keyed by an id or by this channel's ObjectId rather than raw COM objects.
 * The methods forward calls to the COM object by name and discard the results.
 */
using System;
using WXObjectStore;
using Microsoft.MediaCenter.UI;

namespace TVTonicMCE
{
    /// <summary>
    /// The base class is closed over JaltaVex.CRSSChannel, so Object resolves to, and is cast to,
    /// that interop type.
    /// </summary>
    public class _RSSChannel : ManagedObject<JaltaVex.CRSSChannel>
    {
        #region Constructors
        /// <summary>
        /// With id zero and no names, Object stays null until ObjectId is assigned; resolution is
        /// lazy, so setting the id later is enough.
        /// </summary>
        public _RSSChannel()
            : base(0)
        {
        }

        public _RSSChannel(int nObjectId)
            : base(nObjectId)
        {
        }

        /// <summary>
        /// Accepts the "plugin:" or "host:" prefixed form that the base constructor parses.
        /// </summary>
        public _RSSChannel(string sObjectName)
            : base(sObjectName)
        {
        }
        #endregion

        #region Properties

        public int Priority
        {
            get
            {
                try
                {
                    // Reading Object here resolves and caches the COM instance, so the helper call
                    // below reuses it instead of resolving again.
                    if (Object == null)
                    {
                        return 0;
                    }
                    // Also yields 0 when the COM value is not a boxed int, because GetPropIntValue
                    // swallows that cast failure.
                    return GetPropIntValue("Priority");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                // SetProperty reports nothing, so the change notification on the next line is
                // raised even if the write was dropped because no object resolved.
                SetPropIntValue("Priority", value);
                FirePropertyChanged("Priority");
            }
        }

        /// <summary>
        /// Read-only here; there is no setter, so this wrapper never writes the value.
        /// </summary>
        public double DiskSpaceUsed
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return 0.0;
                    }
                    return GetPropDoubleValue("DiskSpaceUsed");
                }
                catch (Exception)
                {
                    return 0.0;
                }
            }
        }

        public double MaxDiskSpace
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return 0.0;
                    }
                    // Gives 0.0 both when no object resolves and when the COM value is not a boxed
                    // double.
                    return GetPropDoubleValue("MaxDiskSpace");
                }
                catch (Exception)
                {
                    return 0.0;
                }
            }
            set
            {
                SetPropDoubleValue("MaxDiskSpace", value);
                FirePropertyChanged("MaxDiskSpace");
            }
        }

        public double MinDiskSpace
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return 0.0;
                    }
                    return GetPropDoubleValue("MinDiskSpace");
                }
                catch (Exception)
                {
                    return 0.0;
                }
            }
            set
            {
                // No relation to MaxDiskSpace is checked here; the value is passed straight to the
                // COM property.
                SetPropDoubleValue("MinDiskSpace", value);
                FirePropertyChanged("MinDiskSpace");
            }
        }

        public string Title
        {
            get
            {
                try
                {
                    // String getters return "" only when no object resolves. Once an object
                    // exists, a null or non-string value comes back as "N/A" from
                    // GetPropStringValue.
                    if (Object == null)
                    {
                        return "";
                    }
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

        public string Link
        {
            get
            {
                try
                {
                    // The same pattern as Title: "" means no object, "N/A" means the COM property
                    // gave nothing usable.
                    if (Object == null)
                    {
                        return "";
                    }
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

        public string Description
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }
                    return GetPropStringValue("Description");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("Description", value);
                FirePropertyChanged("Description");
            }
        }

        public string Language
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }
                    return GetPropStringValue("Language");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                // As with the other string setters, the value is passed as a single-element
                // argument array and then change is announced under the same name.
                SetPropStringValue("Language", value);
                FirePropertyChanged("Language");
            }
        }

        public string Copyright
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }
                    return GetPropStringValue("Copyright");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("Copyright", value);
                FirePropertyChanged("Copyright");
            }
        }

        public string ManagingEditor
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }
                    return GetPropStringValue("ManagingEditor");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("ManagingEditor", value);
                FirePropertyChanged("ManagingEditor");
            }
        }

        public string WebMaster
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }
                    return GetPropStringValue("WebMaster");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("WebMaster", value);
                FirePropertyChanged("WebMaster");
            }
        }

        public DateTime PubDate
        {
            get
            {
                try
                {
                    // Here the no-object fallback is new DateTime(), that is DateTime.MinValue.
                    // GetPropDateTimeValue's own fallback is a different fixed date, so callers
                    // checking for "no date" must allow for both.
                    if (Object == null)
                    {
                        return new DateTime();
                    }
                    return GetPropDateTimeValue("PubDate");
                }
                catch (Exception)
                {
                    return new DateTime();
                }
            }
            set
            {
                // Date writes go through SetPropDateTimeValue, which logs any failure that escapes
                // SetProperty.
                SetPropDateTimeValue("PubDate", value);
                FirePropertyChanged("PubDate");
            }
        }

        public DateTime LastBuildDate
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return new DateTime();
                    }
                    // The same two fallbacks as PubDate apply: DateTime.MinValue without an
                    // object, and the helper's fixed date for a null or non-date value.
                    return GetPropDateTimeValue("LastBuildDate");
                }
                catch (Exception)
                {
                    return new DateTime();
                }
            }
            set
            {
                SetPropDateTimeValue("LastBuildDate", value);
                FirePropertyChanged("LastBuildDate");
            }
        }

        public string Generator
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }
                    return GetPropStringValue("Generator");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("Generator", value);
                FirePropertyChanged("Generator");
            }
        }

        public string Docs
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }
                    return GetPropStringValue("Docs");
                }
                catch (Exception)
                {
                    return "";
                }

            }
            set
            {
                SetPropStringValue("Docs", value);
                FirePropertyChanged("Docs");
            }
        }

        public int TTL
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return 0;
                    }
                    // Gives 0 both when no object resolves and when the value is not a boxed int.
                    return GetPropIntValue("TTL");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                SetPropIntValue("TTL", value);
                FirePropertyChanged("TTL");
            }
        }

        public string Rating
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }
                    return GetPropStringValue("Rating");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("Rating", value);
                FirePropertyChanged("Rating");
            }
        }

        /// <summary>
        /// A wrapper is always returned. When the COM property yields null, its ObjectId stays 0,
        /// so its own Object resolves to null. There is no try here, so a value of another COM type
        /// throws an InvalidCastException to the caller.
        /// </summary>
        public RSSChannelImage Image
        {
            get
            {
                RSSChannelImage image = new RSSChannelImage();

                JaltaVex.CRSSChannelImage comImage = (JaltaVex.CRSSChannelImage)GetProperty("Image", null);
                if (comImage != null)
                {
                    // The wrapper is re-keyed by the COM image's id, so it resolves the image
                    // through its own lookup rather than holding this reference.
                    image.ObjectId = comImage.RSSChannelImageId;
                }
                return image;
            }
        }

        public RSSCategoryCollection Categories
        {
            get
            {
                JaltaVex.CRSSCategoryCollection comCategories = (JaltaVex.CRSSCategoryCollection)GetProperty("Categories", null);
                // The collection wrapper is keyed by this channel's ObjectId and the property
                // name. A channel built from a plug-in or host name has ObjectId 0 here.
                return new RSSCategoryCollection(ObjectId, "Categories");
            }
        }

        public int RSSChannelId
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return 0;
                    }

                    // This reads the id from the COM object, which can differ from the wrapper's
                    // own ObjectId used for lookup.
                    return GetPropIntValue("RSSChannelId");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                SetPropIntValue("RSSChannelId", value);
                FirePropertyChanged("RSSChannelId");
            }
        }

        public CustomPropertyCollection CustomProperties
        {
            get
            {
                JaltaVex.CCustomPropertyCollection comProperties = (JaltaVex.CCustomPropertyCollection)GetProperty("CustomProperties", null);
                // Built the same way as Categories, from ObjectId and the property name.
                return new CustomPropertyCollection(ObjectId, "CustomProperties");
            }
        }

        /// <summary>
        /// Read-only; the value comes from the COM object unchanged.
        /// </summary>
        public string ExpandedLocalPathName
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }

                    return GetPropStringValue("ExpandedLocalPathName");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Follows the Image pattern: always a wrapper, with ObjectId set from CacheGroupId only
        /// when the COM group is non-null, and no try around the cast.
        /// </summary>
        public CacheGroup CacheGroup
        {
            get
            {
                CacheGroup group = new CacheGroup();

                JaltaVex.ICacheGroup comGroup = (JaltaVex.ICacheGroup)GetProperty("CacheGroup", null);
                if (comGroup != null)
                {
                    group.ObjectId = comGroup.CacheGroupId;
                }
                return group;
            }
        }

        public string ServiceUUID
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }

                    return GetPropStringValue("ServiceUUID");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public string ObjectType
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }

                    return GetPropStringValue("ObjectType");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public bool DownloadsDisabled
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return false;
                    }

                    // Boolean getters unbox GetProperty's result directly. A null result throws on
                    // unboxing and is caught here, so it becomes false.
                    return (bool)GetProperty("DownloadsDisabled", null);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            set
            {
                // The argument array is passed directly as SetProperty's params array, so the COM
                // setter receives exactly one boxed bool.
                SetProperty("DownloadsDisabled", new object[] { value });
                FirePropertyChanged("DownloadsDisabled");
            }
        }

        public string ChannelFormat
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }

                    return GetPropStringValue("ChannelFormat");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("ChannelFormat", value);
                FirePropertyChanged("ChannelFormat");
            }
        }

        public string CustomProperty
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }

                    return GetPropStringValue("CustomProperty");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("CustomProperty", value);
                FirePropertyChanged("CustomProperty");
            }
        }

        public string AdService
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }

                    return GetPropStringValue("AdService");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("AdService", value);
                FirePropertyChanged("AdService");
            }
        }

        public bool OnChannelMenu
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return false;
                    }

                    return (bool)GetProperty("OnChannelMenu", null);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            set
            {
                SetProperty("OnChannelMenu", new object[] { value });
                FirePropertyChanged("OnChannelMenu");
            }
        }

        public bool IsPreview
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return false;
                    }

                    // A missing object, a null value and a non-bool value all read as false, so
                    // false cannot be told apart from a failure.
                    return (bool)GetProperty("IsPreview", null);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            set
            {
                SetProperty("IsPreview", new object[] { value });
                FirePropertyChanged("IsPreview");
            }
        }

        /// <summary>
        /// Read-only; it uses the same direct unboxing and the false fallback as the other boolean
        /// getters.
        /// </summary>
        public bool IsTVTonic
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return false;
                    }

                    return (bool)GetProperty("IsTVTonic", null);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public string Program
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }

                    return GetPropStringValue("Program");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("Program", value);
                FirePropertyChanged("Program");
            }
        }

        public string TrackingLevel
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }

                    return GetPropStringValue("TrackingLevel");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("TrackingLevel", value);
                FirePropertyChanged("TrackingLevel");
            }
        }

        public int CacheGroupId
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return 0;
                    }

                    // This is the raw id stored on the COM object; the CacheGroup property builds
                    // a wrapper from the group object's own id instead.
                    return GetPropIntValue("CacheGroupId");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                SetPropIntValue("CacheGroupId", value);
                FirePropertyChanged("CacheGroupId");
            }
        }

        public string TalriTorCategory
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return "";
                    }

                    return GetPropStringValue("TalriTorCategory");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("TalriTorCategory", value);
                FirePropertyChanged("TalriTorCategory");
            }
        }

        public bool DownloadsDisableable
        {
            get
            {
                try
                {
                    if (Object == null)
                    {
                        return false;
                    }

                    // The same pattern as DownloadsDisabled: a null or non-bool value is caught
                    // and read as false.
                    return (bool)GetProperty("DownloadsDisableable", null);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            set
            {
                SetProperty("DownloadsDisableable", new object[] { value });
                FirePropertyChanged("DownloadsDisableable");
            }
        }
    
        #endregion

        #region Methods
        /// <summary>
        /// Passes the cache manager's Object value, not the wrapper itself, as the single argument.
        /// A null ArgpCacheMgr throws before InvokeMethod is reached.
        /// </summary>
        public void Register(CacheMgr ArgpCacheMgr)
        {
            object[] args = { ArgpCacheMgr.Object };

            InvokeMethod("Register",  args);
        }

        public void Unregister(CacheMgr ArgpCacheMgr)
        {
            object[] args = { ArgpCacheMgr.Object };

            // Mirrors Register; the result and any failure from InvokeMethod are discarded.
            InvokeMethod("Unregister", args);
        }

        public void SoftDelete()
        {
            // A null args array invokes the COM method with no arguments. InvokeMethod swallows
            // failures, so the caller gets no signal.
            InvokeMethod("SoftDelete", null);
        }

        public void HardDelete()
        {
            InvokeMethod("HardDelete", null);  
        }

        public void Save(Boolean ArgbForceUpdate)
        {
            object[] args = { ArgbForceUpdate };

            // The flag is boxed as the only argument to the COM Save method, and the return value
            // is ignored.
            InvokeMethod("Save", args);
        }
        #endregion


    }//clss: _RSSChannel
        
}
