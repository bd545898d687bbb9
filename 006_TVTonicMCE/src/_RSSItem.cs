/*
 * Maps each property of a JaltaVex.CRSSItem to a typed .NET property by passing its name to the
 * ManagedObject helpers. These are typed getters such as GetPropStringValue, or GetProperty with a
 * cast. Each COM method becomes a wrapper that packs its arguments into an object array for
 * InvokeMethod. Setters write through, then call FirePropertyChanged with the same name directly
 * on the calling thread. Collection properties build a new wrapper from ObjectId and the property
 * name on each read. RSSItem derives from this class and hides several of these members with new.
 */
using System;
using Microsoft.MediaCenter.UI;

namespace TVTonicMCE {
    /// <summary>
    /// Wraps a JaltaVex.CRSSItem object; every scalar getter returns a default ("" / 0 / false /
    /// MinValue) when the object is missing or the call throws.
    /// </summary>
    public class _RSSItem : ManagedObject<JaltaVex.CRSSItem> {

        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public _RSSItem()
            : base(0) {
        }
        /// <summary>
        /// Constructor that uses the Object Id
        /// </summary>
        /// <param name="nObjectId"></param>
        public _RSSItem(int nObjectId)
            : base(nObjectId) {
        }
        /// <summary>
        /// Construcot that uses the Object Name
        /// </summary>
        /// <param name="sObjectName"></param>
        public _RSSItem(string sObjectName)
            : base(sObjectName) {
        }
        #endregion

        #region COM Property Accessors

        #region Title Property
        /// <summary>
        /// Title
        /// </summary>
        public string Title {
            // The raw value is returned with no cleanup; RSSItem.Title replaces newlines and trims
            // on top of it.
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("Title");
                } catch (Exception) {
                }
                return "";
            }
            // The write comes before the notice, so handlers that read Title see the new value.
            // There is no try here: a failing write throws to the caller and no notice is raised.
            set {
                SetPropStringValue("Title", value);
                FirePropertyChanged("Title");
            }
        }
        #endregion Title

        #region Link Property
        /// <summary>
        /// Link
        /// </summary>
        public string Link {
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("Link");
                } catch (Exception) {
                }
                return "";
            }
            set {
                SetPropStringValue("Link", value);
                FirePropertyChanged("Link");
            }
        }
        #endregion Link

        #region Description Property
        /// <summary>
        /// Description
        /// </summary>
        public string Description {
            // Raw text that may hold markup and entities; RSSItem.Description strips the tags and
            // decodes common entities.
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("Description");
                } catch (Exception) {
                }
                return "";
            }
            set {
                SetPropStringValue("Description", value);
                FirePropertyChanged("Description");
            }
        }
        #endregion Description

        #region Author Property
        /// <summary>
        /// Author
        /// </summary>
        public string Author {
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("Author");
                } catch (Exception) {
                }
                return "";
            }
            set {
                SetPropStringValue("Author", value);
                FirePropertyChanged("Author");
            }
        }
        #endregion Author

        #region Comments Property
        /// <summary>
        /// Comments
        /// </summary>
        public string Comments {
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("Comments");
                } catch (Exception) {
                }
                return "";
            }
            set {
                SetPropStringValue("Comments", value);
                FirePropertyChanged("Comments");
            }
        }
        #endregion Comments

        #region PubDate Property
        /// <summary>
        /// PubDate
        /// </summary>
        public DateTime PubDate {
            // RSSItem.DropText formats this value directly, including the MinValue fallback.
            get {
                try {
                    if (Object == null) {
                        return DateTime.MinValue;
                    }
                    return GetPropDateTimeValue("PubDate");
                } catch (Exception) {
                }
                return DateTime.MinValue;
            }
            set {
                SetPropDateTimeValue("PubDate", value);
                FirePropertyChanged("PubDate");
            }
        }
        #endregion PubDate

        #region ItemGUID Property
        /// <summary>
        /// ItemGUID
        /// </summary>
        public string ItemGUID {
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("ItemGUID");
                } catch (Exception) {
                }
                return "";
            }
            set {
                SetPropStringValue("ItemGUID", value);
                FirePropertyChanged("ItemGUID");
            }
        }
        #endregion ItemGUID

        #region Enclosures Collection
        /// <summary>
        /// Each read returns a new RSSEnclosureCollection built from ObjectId and the property
        /// name, so two reads never give the same instance.
        /// </summary>
        public RSSEnclosureCollection Enclosures {
            get {
                // This read is not wrapped in try, so unlike the scalar getters a value of another
                // type makes the cast throw to the caller.
                JaltaVex.CRSSEnclosureCollection comEnclosures = (JaltaVex.CRSSEnclosureCollection)GetProperty("Enclosures", null);
                return new RSSEnclosureCollection(
                    ObjectId,
                    "Enclosures"
                    );
            }
        }
        #endregion Enclosures Collection

        #region Categories Collection
        /// <summary>
        /// Same shape as Enclosures: the cast isn't inside a try, so a value of another type throws
        /// to the caller. RSSItem.GetCategory reads the COM collection directly instead.
        /// </summary>
        public RSSCategoryCollection Categories {
            get {
                JaltaVex.CRSSCategoryCollection comCategories = (JaltaVex.CRSSCategoryCollection)GetProperty("Categories", null);
                return new RSSCategoryCollection(
                    ObjectId,
                    "Categories"
                    );
            }
        }
        #endregion Categories Collection

        #region CustomProperties Collection
        public CustomPropertyCollection CustomProperties {
            get {
                JaltaVex.CCustomPropertyCollection comProperties = (JaltaVex.CCustomPropertyCollection)GetProperty("CustomProperties", null);
                return new CustomPropertyCollection(
                    ObjectId,
                    "CustomProperties"
                    );
            }
        }
        #endregion CustomProperties Collection

        #region RSSItemId Property
        /// <summary>
        /// RSSItemId
        /// </summary>
        public int RSSItemId {
            // RSSItem.IsPlaying treats the 0 fallback as meaning no item, so an unloaded wrapper
            // never matches the active item.
            get {
                try {
                    if (Object == null) {
                        return 0;
                    }
                    return GetPropIntValue("RSSItemId");
                } catch (Exception) {
                }
                return 0;
            }
            set {
                SetPropIntValue("RSSItemId", value);
                FirePropertyChanged("RSSItemId");
            }
        }
        #endregion RSSItemId

        #region Source Property
        /// <summary>
        /// Source
        /// </summary>
        public string Source {
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("Source");
                } catch (Exception) {
                }
                return "";
            }
            set {
                SetPropStringValue("Source", value);
                FirePropertyChanged("Source");
            }
        }
        #endregion Source

        #region SourceURL Property
        /// <summary>
        /// SourceURL
        /// </summary>
        public string SourceURL {
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("SourceURL");
                } catch (Exception) {
                }
                return "";
            }
            set {
                SetPropStringValue("SourceURL", value);
                FirePropertyChanged("SourceURL");
            }
        }
        #endregion SourceURL

        #region ObjectType Property
        /// <summary>
        /// ObjectType
        /// </summary>
        public string ObjectType {
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("ObjectType");
                } catch (Exception) {
                }
                // Read-only here; there is no setter to write the type back.
                return "";
            }
        }
        #endregion ObjectType

        #region Touched Property
        /// <summary>
        /// Touched
        /// </summary>
        public bool Touched {
            // Bool properties use GetProperty and an unboxing cast rather than a typed helper, so
            // a null or non-bool result throws and the catch turns it into false.
            get {
                try {
                    if (Object == null) {
                        return false;
                    }
                    return (bool)GetProperty("Touched", null);
                } catch (Exception) {
                }
                return false;
            }
            // SetProperty takes its arguments as an array, so the value is wrapped in a
            // one-element array.
            set {
                SetProperty("Touched", new object[] { value });
                FirePropertyChanged("Touched");
            }
        }
        #endregion Touched

        #region LastPlay Property
        /// <summary>
        /// LastPlay
        /// </summary>
        public DateTime LastPlay {
            get {
                try {
                    if (Object == null) {
                        return DateTime.MinValue;
                    }
                    return GetPropDateTimeValue("LastPlay");
                } catch (Exception) {
                }
                return DateTime.MinValue;
            }
            set {
                SetPropDateTimeValue("LastPlay", value);
                FirePropertyChanged("LastPlay");
            }
        }
        #endregion LastPlay

        #region IsLocal Property
        /// <summary>
        /// IsLocal
        /// </summary>
        public bool IsLocal {
            // Read-only. RSSItem.CheckItem and RSSItem.Image act only when this reads true.
            get {
                try {
                    if (Object == null) {
                        return false;
                    }
                    return (bool)GetProperty("IsLocal", null);
                } catch (Exception) {
                }
                return false;
            }
        }
        #endregion IsLocal

        #region Type Property
        /// <summary>
        /// Type
        /// </summary>
        public string Type {
            // RSSItem.IsQuickTime passes this value to the plug-in's ClassifyVideoEx.
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("Type");
                } catch (Exception) {
                }
                return "";
            }
        }
        #endregion Type

        #region ExpandedLocalPathName Property
        /// <summary>
        /// ExpandedLocalPathName
        /// </summary>
        public string ExpandedLocalPathName {
            // RSSItem uses this as the file to size-check and as the folder for the item's image.
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("ExpandedLocalPathName");
                } catch (Exception) {
                }
                return "";
            }
        }
        #endregion ExpandedLocalPathName

        #region FileFormat Property
        /// <summary>
        /// FileFormat
        /// </summary>
        public string FileFormat {
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("FileFormat");
                } catch (Exception) {
                }
                return "";
            }
        }
        #endregion FileFormat

        #region PlayCount Property
        /// <summary>
        /// PlayCount
        /// </summary>
        public int PlayCount {
            // Read-only; 0 stands for both no plays and an unreadable value.
            get {
                try {
                    if (Object == null) {
                        return 0;
                    }
                    return GetPropIntValue("PlayCount");
                } catch (Exception) {
                }
                return 0;
            }
        }
        #endregion PlayCount

        #region Descriptor Property
        /// <summary>
        /// Descriptor
        /// </summary>
        public string Descriptor {
            // XML text that RSSItem.GetDescriptorValue parses on every call.
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("Descriptor");
                } catch (Exception) {
                }
                return "";
            }
            set {
                SetPropStringValue("Descriptor", value);
                FirePropertyChanged("Descriptor");
            }
        }
        #endregion Descriptor

        #region Priority Property
        /// <summary>
        /// Priority
        /// </summary>
        public string Priority {
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("Priority");
                } catch (Exception) {
                }
                return "";
            }
            set {
                SetPropStringValue("Priority", value);
                FirePropertyChanged("Priority");
            }
        }
        #endregion Priority

        #region ItemType Property
        /// <summary>
        /// ItemType
        /// </summary>
        public string ItemType {
            get {
                try {
                    if (Object == null) {
                        return "";
                    }
                    return GetPropStringValue("ItemType");
                } catch (Exception) {
                }
                return "";
            }
        }
        #endregion ItemType

        #region Banners Collection
        public RSSItemBannerCollection Banners {
            get {
                JaltaVex.CRSSItemBannerCollection comBanners = (JaltaVex.CRSSItemBannerCollection)GetProperty("Banners", null);
                return new RSSItemBannerCollection(
                    ObjectId,
                    "Banners"
                    );
            }
        }
        #endregion Banners Collection

        #region Duration Property
        /// <summary>
        /// Duration
        /// </summary>
        public double Duration {
            // 0.0 stands for both a zero duration and an unreadable value.
            get {
                try {
                    if (Object == null) {
                        return 0.0;
                    }
                    return GetPropDoubleValue("Duration");
                } catch (Exception) {
                }
                return 0.0;
            }
            set {
                SetPropDoubleValue("Duration", value);
                FirePropertyChanged("Duration");
            }
        }
        #endregion Duration

        #region MarkedForDelete Property
        /// <summary>
        /// MarkedForDelete
        /// </summary>
        public bool MarkedForDelete {
            get {
                try {
                    if (Object == null) {
                        return false;
                    }
                    return (bool)GetProperty("MarkedForDelete", null);
                } catch (Exception) {
                }
                return false;
            }
            // RSSItem.MarkedForDelete hides this setter and adds a change check plus a channel
            // notice on top of it.
            set {
                SetProperty("MarkedForDelete", new object[] { value });
                FirePropertyChanged("MarkedForDelete");
            }
        }
        #endregion MarkedForDelete

        #region Deleted Property
        /// <summary>
        /// Deleted
        /// </summary>
        public bool Deleted {
            // RSSItem.Deleted hides this and asks StatusCheck(statusDeleted) instead of reading
            // the property.
            get {
                try {
                    if (Object == null) {
                        return false;
                    }
                    return (bool)GetProperty("Deleted", null);
                } catch (Exception) {
                }
                return false;
            }
        }
        #endregion Deleted

        #endregion

        #region COM Method Wrappers

        #region SoftDelete
        /// <summary>
        /// No arguments are passed, as null. Exceptions reach the caller; RSSItem.SoftDelete adds
        /// playback handling and logging around this call.
        /// </summary>
        public void SoftDelete() {
            InvokeMethod("SoftDelete", null);
        }
        #endregion SoftDelete

        #region HardDelete
        /// <summary>
        /// Same call shape as SoftDelete; exceptions are not caught.
        /// </summary>
        public void HardDelete() {
            InvokeMethod("HardDelete", null);
        }
        #endregion HardDelete

        #region Register
        /// <summary>
        /// Passes the CacheMgr's underlying Object, not the wrapper. A null ArgpCacheMgr throws
        /// NullReferenceException before InvokeMethod is reached.
        /// </summary>
        public void Register(CacheMgr ArgpCacheMgr, string ArgbsGroupName) {
            object[] args = new object[2];
            args[0] = ArgpCacheMgr.Object;
            args[1] = ArgbsGroupName;
            InvokeMethod("Register", args);
        }
        #endregion Register

        #region Unregister
        /// <summary>
        /// Mirrors Register with the same argument order.
        /// </summary>
        public void Unregister(CacheMgr ArgpCacheMgr, string ArgbsGroupName) {
            object[] args = new object[2];
            args[0] = ArgpCacheMgr.Object;
            args[1] = ArgbsGroupName;
            InvokeMethod("Unregister", args);
        }
        #endregion Unregister

        #region Refresh
        /// <summary>
        /// The flag is boxed into a one-element argument array.
        /// </summary>
        public void Refresh(bool ArgvbOnDemand) {
            object[] args = new object[1];
            args[0] = ArgvbOnDemand;
            InvokeMethod("Refresh", args);
        }
        #endregion Refresh

        #region Save
        /// <summary>
        /// Same single boxed argument as Refresh.
        /// </summary>
        public void Save(bool ArgbForceUpdate) {
            object[] args = new object[1];
            args[0] = ArgbForceUpdate;
            InvokeMethod("Save", args);
        }
        #endregion Save

        #region CategoryCheck
        /// <summary>
        /// The result is unboxed to bool with no catch, so a null or non-bool return throws to the
        /// caller.
        /// </summary>
        public bool CategoryCheck(string ArgbsDomain, string ArgbsValue) {
            object[] args = new object[2];
            args[0] = ArgbsDomain;
            args[1] = ArgbsValue;
            return (bool)InvokeMethod("CategoryCheck", args);
        }
        #endregion CategoryCheck

        #region StatusCheck
        /// <summary>
        /// The enum value is passed boxed. RSSItem.Deleted catches and logs exceptions from this
        /// call.
        /// </summary>
        public bool StatusCheck(JaltaVex.ObjectStatus ArgStatus) {
            object[] args = new object[1];
            args[0] = ArgStatus;
            return (bool)InvokeMethod("StatusCheck", args);
        }
        #endregion StatusCheck

        #region SetDateCP
        /// <summary>
        /// The Set*CP wrappers all pass the name first and the value second.
        /// </summary>
        public void SetDateCP(string ArgbsName, DateTime ArgnewVal) {
            object[] args = new object[2];
            args[0] = ArgbsName;
            args[1] = ArgnewVal;
            InvokeMethod("SetDateCP", args);
        }
        #endregion SetDateCP

        #region SetStringCP
        public void SetStringCP(string ArgbsName, string ArgnewVal) {
            object[] args = new object[2];
            args[0] = ArgbsName;
            args[1] = ArgnewVal;
            InvokeMethod("SetStringCP", args);
        }
        #endregion SetStringCP

        #region SetDoubleCP
        public void SetDoubleCP(string ArgbsName, double ArgnewVal) {
            object[] args = new object[2];
            args[0] = ArgbsName;
            args[1] = ArgnewVal;
            InvokeMethod("SetDoubleCP", args);
        }
        #endregion SetDoubleCP

        #region SetLongCP
        /// <summary>
        /// Takes an int value despite the Long in its name.
        /// </summary>
        public void SetLongCP(string ArgbsName, int ArgnewVal) {
            object[] args = new object[2];
            args[0] = ArgbsName;
            args[1] = ArgnewVal;
            InvokeMethod("SetLongCP", args);
        }
        #endregion SetLongCP

        #endregion
    }
}
