/*
 * Declares managed views of COM objects for RSS feeds, items, item banners and collections of
 * each, so .NET code can call them without its own wrappers. Each I-prefixed interface gives the
 * members, and an empty interface with the same GUID adds a CoClass attribute, so "new CRSSFeed()"
 * and the others create the matching coclass. Strings travel as BSTRs, objects typed as object
 * travel as VARIANTs, and the interop layer turns collection enumeration into foreach. Feeds link
 * to channel collections, items to enclosure, category and banner collections and to a channel,
 * and feed and item collections can return filtered sub-collections.
 */
namespace JaltaVex
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 0x1040 combines the dual (0x40) and dispatchable (0x1000) flags, so the
    /// interface can be reached through its vtable or through IDispatch with the DispIds below. The
    /// runtime binds ComImport members to vtable slots in the order they are declared here, so
    /// adding, removing or reordering members misaligns every later call.
    /// </summary>
    [ComImport, Guid("982C102B-E56E-4604-95AA-7C30A7A935C5"), TypeLibType((short) 0x1040)]
    public interface IRSSFeed
    {
        /// <summary>
        /// Each property uses two slots, getter then setter, in that order; InternalCall means
        /// there is no managed body and the runtime forwards the call to the COM object.
        /// </summary>
        int RSSFeedId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// MarshalAs Interface returns the channel collection as a COM interface pointer wrapped in
        /// a runtime callable wrapper, not as a copy.
        /// </summary>
        CRSSChannelCollection Channels { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// bool crosses this COM interface as a VARIANT_BOOL by default, so the object sees -1 for
        /// true and 0 for false.
        /// </summary>
        bool IsPreview { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Has a getter only, so the COM side exposes no slot for setting it, and declaring a
        /// setter here would shift every later slot.
        /// </summary>
        bool IsTVTonic { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        bool OnChannelMenu { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        FeedState State { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The DispIds fix the dispatch number each method answers to for late-bound callers, so
        /// they must match the COM type and must not be renumbered.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        void Parse();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)]
        void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        void Refresh([In] bool vbOnDemand);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
        void SoftDelete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)]
        void HardDelete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
        void Save([In] bool bForceUpdate);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        void MakePerm();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)]
        void AcquireLicense();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)]
        void BackOfficeSubscribe();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        void BackOfficeUnsubscribe();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4c)]
        void Subscribe();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4d)]
        void Unsubscribe();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e)]
        bool IsSame([In, MarshalAs(UnmanagedType.BStr)] string bsUrl);
    }

    /// <summary>
    /// Shares its GUID with IRSSFeed so casts and QueryInterface resolve to the same COM interface;
    /// the CoClass attribute lets C# code write "new CRSSFeed()" and get a CRSSFeedClass instance.
    /// </summary>
    [ComImport, Guid("982C102B-E56E-4604-95AA-7C30A7A935C5"), CoClass(typeof(CRSSFeedClass))]
    public interface CRSSFeed : IRSSFeed
    {
    }

    /// <summary>
    /// Inherits IEnumerable so foreach works, but the enumerator comes from the COM object through
    /// the redeclared GetEnumerator below.
    /// </summary>
    [ComImport, Guid("60134AD1-C452-4405-9A58-E2E95398505E"), TypeLibType((short) 0x1040)]
    public interface IRSSFeedCollection : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes this the default member, and the index and result are both VARIANTs, so a
        /// caller may pass an int or a string and must cast the returned object; which index kinds
        /// the COM side accepts is decided there.
        /// </summary>
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// DispId -4 is the standard new-enumerator id; the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, so each element arrives as an object to be cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Takes the feed as a typed interface pointer, while the banner and item collections
        /// accept any IDispatch object in their Add.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] CRSSFeed pObject);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] CRSSFeed pObject);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)]
        CRSSFeed Find([In, MarshalAs(UnmanagedType.BStr)] string bsUrl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)]
        CRSSFeed FeedByIndex([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        /// <summary>
        /// The property name goes as a BSTR and the value as a VARIANT, and the result is a new
        /// collection interface rather than a list built in managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.Interface)]
        CRSSFeedCollection FeedsBy([In, MarshalAs(UnmanagedType.BStr)] string bsPropertyName, [In, MarshalAs(UnmanagedType.Struct)] object vPropertyVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void SoftDelete();
        /// <summary>
        /// The target collection is passed in by the caller as an interface pointer, so it must be
        /// created before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void MakeCopy([In, MarshalAs(UnmanagedType.Interface)] CRSSFeedCollection pCopy);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.Interface)]
        CRSSFeed ItemByIndex([In] int nIndex);
    }

    [ComImport, Guid("60134AD1-C452-4405-9A58-E2E95398505E"), CoClass(typeof(CRSSFeedCollectionClass))]
    public interface CRSSFeedCollection : IRSSFeedCollection
    {
    }

    /// <summary>
    /// Same dual, dispatchable layout as IRSSFeed; the declaration order of the properties and
    /// methods below is again the vtable order.
    /// </summary>
    [ComImport, Guid("483DC595-347B-4CF4-8BC7-BD88F0E0A57E"), TypeLibType((short) 0x1040)]
    public interface IRSSItem
    {
        int RSSItemId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        string Title { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string ItemGUID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// DateTime marshals by default as an OLE Automation DATE, a double counting days from 30
        /// December 1899, so values round-trip only within that type's range and precision.
        /// </summary>
        DateTime PubDate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        string Descriptor { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string ItemType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string ExpandedLocalPathName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        bool IsLocal { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        bool Touched { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        bool MarkedForDelete { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Enclosures, Categories and Banners are read-only and each returns a collection interface
        /// pointer owned by the COM item.
        /// </summary>
        CRSSEnclosureCollection Enclosures { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        CRSSCategoryCollection Categories { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        CRSSItemBannerCollection Banners { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Returns the item's channel as a CRSSChannel interface, giving navigation from an item
        /// back up to its channel.
        /// </summary>
        CRSSChannel Channel { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void SoftDelete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void HardDelete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In, MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In, MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        void Refresh([In] bool vbOnDemand);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        void Save([In] bool bForceUpdate);
        /// <summary>
        /// Both arguments are BSTRs and the result comes back as a VARIANT_BOOL, converted to bool
        /// by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        bool CategoryCheck([In, MarshalAs(UnmanagedType.BStr)] string bsDomain, [In, MarshalAs(UnmanagedType.BStr)] string bsValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        bool StatusCheck([In] ObjectStatus Status);
        /// <summary>
        /// The four Set...CP methods share one shape, a BSTR name and a typed value, and differ
        /// only in the value's marshaled type: DATE, BSTR, double or 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        void SetDateCP([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] DateTime newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        void SetStringCP([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        void SetDoubleCP([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] double newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        void SetLongCP([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] int newVal);
    }

    [ComImport, Guid("483DC595-347B-4CF4-8BC7-BD88F0E0A57E"), CoClass(typeof(CRSSItemClass))]
    public interface CRSSItem : IRSSItem
    {
    }

    /// <summary>
    /// Only the Id, Start and Duration properties are 32-bit ints; every other banner property is a
    /// BSTR string with a getter and a setter.
    /// </summary>
    [ComImport, Guid("4475D4DE-A23A-4EB5-B405-3AAADB061578"), TypeLibType((short) 0x1040)]
    public interface IRSSItemBanner
    {
        int RSSItemBannerId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        string ItemGUID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string Type { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string Medium { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string Provider { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string Region { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string Position { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Start and Duration are plain 32-bit ints with no unit stated in the interface, so their
        /// scale is set by the COM implementation.
        /// </summary>
        int Start { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        int Duration { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        string ClickThruCmd { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string TrackingUrl { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void HardDelete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void Save([In] bool bForceUpdate);
    }

    [ComImport, Guid("4475D4DE-A23A-4EB5-B405-3AAADB061578"), CoClass(typeof(CRSSItemBannerClass))]
    public interface CRSSItemBanner : IRSSItemBanner
    {
    }

    /// <summary>
    /// Exposes a default indexer, an enumerator, Add, ItemByIndex and Remove, but no Count, so
    /// callers that need a count must enumerate.
    /// </summary>
    [ComImport, Guid("58E76039-012C-4CE8-A07D-B6FE2827B9BA"), TypeLibType((short) 0x1040)]
    public interface IRSSItemBannerCollection : IEnumerable
    {
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// MarshalAs IDispatch sends the object through its IDispatch pointer, so the argument must
        /// be a COM-visible object, such as a CRSSItemBanner.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.IDispatch)] object pObject);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)]
        CRSSItemBanner ItemByIndex([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] CRSSItemBanner pItemBanner);
    }

    [ComImport, Guid("58E76039-012C-4CE8-A07D-B6FE2827B9BA"), CoClass(typeof(CRSSItemBannerCollectionClass))]
    public interface CRSSItemBannerCollection : IRSSItemBannerCollection
    {
    }

    /// <summary>
    /// The only collection here with a Count property; it also offers sorting, filtering by
    /// enclosure and lookup of an existing item.
    /// </summary>
    [ComImport, Guid("10024522-6CDB-48F4-9AEB-69E60D5F50F4"), TypeLibType((short) 0x1040)]
    public interface IRSSItemCollection : IEnumerable
    {
        /// <summary>
        /// DispId 1 serves both the dispatch property and its getter, so late-bound and early-bound
        /// reads reach the same member.
        /// </summary>
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.IDispatch)] object pObject);
        /// <summary>
        /// Sorts by a property named in a BSTR, with bAscending choosing the direction, and returns
        /// nothing, so the collection's own order changes rather than a new collection being made.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Sort([In, MarshalAs(UnmanagedType.BStr)] string bsPropertyName, [In] bool bAscending);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In, MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In, MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void SoftDelete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.Interface)]
        CRSSItem ItemByIndex([In] int nIndex);
        /// <summary>
        /// Filters items by a property of their enclosures and returns a new CRSSItemCollection;
        /// the value goes as a VARIANT, so its type must suit the named property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)] [return: MarshalAs(UnmanagedType.Interface)]
        CRSSItemCollection ItemsByEnclosuresWith([In, MarshalAs(UnmanagedType.BStr)] string bsEnclosurePropertyName, [In, MarshalAs(UnmanagedType.Struct)] object vEnclosurePropertyVal);
        /// <summary>
        /// Takes three BSTRs, a GUID, a title and a description, and returns a CRSSItem interface;
        /// how the three are matched is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)] [return: MarshalAs(UnmanagedType.Interface)]
        CRSSItem FindExistingItem([In, MarshalAs(UnmanagedType.BStr)] string bsGUID, [In, MarshalAs(UnmanagedType.BStr)] string bsTitle, [In, MarshalAs(UnmanagedType.BStr)] string bsDescription);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] CRSSItem pItem);
    }

    /// <summary>
    /// Pairs with IRSSItemCollection by GUID, and the CoClass attribute makes "new
    /// CRSSItemCollection()" create a CRSSItemCollectionClass instance.
    /// </summary>
    [ComImport, Guid("10024522-6CDB-48F4-9AEB-69E60D5F50F4"), CoClass(typeof(CRSSItemCollectionClass))]
    public interface CRSSItemCollection : IRSSItemCollection
    {
    }
}
