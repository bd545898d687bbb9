/*
 * Wraps a COM item banner record: id, provider, type, position, region, tracking URL,
 * click-through command, start, duration, medium and item GUID. All of these can be read and
 * written, and the object can be saved or hard-deleted. Getters return "" or 0 when Object is null
 * or on any exception. Each setter writes through and then fires a change notification named after
 * the COM member.
 */
using System;

using JaltaVex;
namespace TVTonicMCE
{
    /// <summary>
    /// Keyed by ObjectId; the banner collection fills it from RSSItemBannerId.
    /// </summary>
    public class RSSItemBanner
        : ManagedObject<CRSSItemBanner>
    {

        public RSSItemBanner()
            : base(0)
        {
        }

        public RSSItemBanner(int nObjectId)
            : base(nObjectId)
        {
        }

        public RSSItemBanner(string sObjectName)
            : base(sObjectName)
        {
        }

#region RSSItemBannerId

        /// <summary>
        /// The id the collection copies into each new wrapper's ObjectId. 0 is also the fallback
        /// when unbound.
        /// </summary>
        public int RSSItemBannerId
        {
            get
            {
                try
                {
                    if (Object == null)
                        return 0;
                    return GetPropIntValue("RSSItemBannerId");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                SetPropIntValue("RSSItemBannerId", value);
                FirePropertyChanged("RSSItemBannerId");
            }
        }
#endregion
#region Provider

        /// <summary>
        /// Free text in both directions, with no validation here.
        /// </summary>
        public string Provider
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("Provider");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("Provider", value);
                FirePropertyChanged("Provider");
            }
        }
#endregion
#region Type

        /// <summary>
        /// Stored as text, not as an enum, so any string is passed through.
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
#region Position

        /// <summary>
        /// Position and Region are plain strings. No parsing or range check happens in this
        /// wrapper.
        /// </summary>
        public string Position
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("Position");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("Position", value);
                FirePropertyChanged("Position");
            }
        }
#endregion
#region Region

        public string Region
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("Region");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("Region", value);
                FirePropertyChanged("Region");
            }
        }
#endregion
#region TrackingUrl

        /// <summary>
        /// The URL is only stored and returned here; nothing in this class requests it.
        /// </summary>
        public string TrackingUrl
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("TrackingUrl");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("TrackingUrl", value);
                FirePropertyChanged("TrackingUrl");
            }
        }
#endregion
#region ClickThruCmd

        /// <summary>
        /// The command text is stored and returned as is; nothing in this class runs it.
        /// </summary>
        public string ClickThruCmd
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("ClickThruCmd");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("ClickThruCmd", value);
                FirePropertyChanged("ClickThruCmd");
            }
        }
#endregion
#region Start

        /// <summary>
        /// Start and Duration are plain ints in the same unused-by-this-class unit. For example,
        /// Start 30 and Duration 15 end at 45, but an unbound or failed read gives 0 for both,
        /// which looks like a zero-length banner at the beginning.
        /// </summary>
        public int Start
        {
            get
            {
                try
                {
                    if (Object == null)
                        return 0;
                    return GetPropIntValue("Start");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                SetPropIntValue("Start", value);
                FirePropertyChanged("Start");
            }
        }
#endregion
#region Duration

        /// <summary>
        /// Falls back to 0 like Start, so 0 cannot be told from a real zero duration.
        /// </summary>
        public int Duration
        {
            get
            {
                try
                {
                    if (Object == null)
                        return 0;
                    return GetPropIntValue("Duration");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                SetPropIntValue("Duration", value);
                FirePropertyChanged("Duration");
            }
        }
#endregion
#region Medium

        /// <summary>
        /// Text in both directions.
        /// </summary>
        public string Medium
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("Medium");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                SetPropStringValue("Medium", value);
                FirePropertyChanged("Medium");
            }
        }
#endregion
#region ItemGUID

        /// <summary>
        /// Kept as a string rather than a System.Guid, so no format check happens on either read or
        /// write.
        /// </summary>
        public string ItemGUID
        {
            get
            {
                try
                {
                    if (Object == null)
                        return "";
                    return GetPropStringValue("ItemGUID");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                // Every setter writes to COM first and raises the change event after it, whether
                // or not the write succeeded.
                SetPropStringValue("ItemGUID", value);
                FirePropertyChanged("ItemGUID");
            }
        }
#endregion

#region Methods
        /// <summary>
        /// Forwarded with no arguments.
        /// </summary>
        public void HardDelete()
        {			
            InvokeMethod("HardDelete");
        }

        /// <summary>
        /// The flag is the only argument to the COM Save.
        /// </summary>
        public void Save(bool ArgbForceUpdate)
        {
            object[] parms = { ArgbForceUpdate };			
            InvokeMethod("Save",parms);
        }
#endregion
    }
}
