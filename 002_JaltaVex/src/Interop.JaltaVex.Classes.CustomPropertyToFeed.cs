/*
 * Managed wrappers for COM coclasses of a feed object model: custom properties, RSS categories,
 * channels, channel images, enclosures, feeds and collections of each. Every member is extern with
 * InternalCall and has no managed body, so the runtime forwards each call to the COM object that
 * `new` creates from the class Guid. A feed's Channels property leads to a channel collection.
 * From there ChannelByIndex or ItemByIndex yields a channel, whose Image, CacheGroup, Feed and
 * Items properties reach the related objects. Each non-collection class has Save(bForceUpdate) and
 * HardDelete, and the cache-aware ones Register and Unregister with an ICacheMgr.
 */
namespace JaltaVex
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wraps one custom property. Values are read through the LongValue and StringValue getters but
    /// written only through the Set methods. No getters exist here for double or date values.
    /// FAggregatable in the type-library flags marks a coclass that an outer COM object can
    /// aggregate.
    /// </summary>
    [ComImport, Guid("A90C35F6-1ACE-488E-9605-4CDF812AE4FF"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FAggregatable), ClassInterface(ClassInterfaceType.None)]
    public class CCustomPropertyClass : ICustomProperty, CCustomProperty
    {
        /// <summary>
        /// Read-only on this wrapper; writes go through SetLongValue.
        /// </summary>
        public virtual extern int LongValue { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The getter returns a BSTR that the marshaler converts to a managed string and frees;
        /// writes go through SetStringValue.
        /// </summary>
        public virtual extern string StringValue { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// DispIds on this class rise in steps of two (4, 6, 8, 10), then Save takes 12 and
        /// HardDelete 13. Late-bound callers must use these exact ids rather than counting members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void SetLongValue([In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void SetStringValue([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void SetDoubleValue([In] double newVal);
        /// <summary>
        /// A System.DateTime argument on a COM method is marshaled by default as an OLE Automation
        /// DATE, a double counting days from a fixed base, so precision finer than a millisecond is
        /// lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void SetDateValue([In] System.DateTime newVal);
        /// <summary>
        /// bForceUpdate is marshaled as a VARIANT_BOOL, the default for bool on COM interface
        /// methods; what forcing changes is up to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void Save([In] bool bForceUpdate);
        /// <summary>
        /// Neither this class nor the category class exposes SoftDelete, unlike the channel, image,
        /// enclosure and feed wrappers, so HardDelete is the only delete call here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void HardDelete();
    }

    /// <summary>
    /// Custom properties can be reached by VARIANT index, by integer position, by name for removal
    /// and existence checks, or by foreach through the enumerator. There is no Count, so callers
    /// walking by position cannot learn the bound from this wrapper.
    /// </summary>
    [ComImport, Guid("CE7E9A81-A458-4084-82EC-A5A9CC987B41"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class CCustomPropertyCollectionClass : ICustomPropertyCollection, CCustomPropertyCollection, IEnumerable
    {
        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this the default member for late-bound callers.
        /// The index travels as a VARIANT (UnmanagedType.Struct on object), so any
        /// VARIANT-convertible value can be passed. The result comes back as another VARIANT that
        /// the caller must cast.
        /// </summary>
        [DispId(0)]
        public virtual extern object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the returned IEnumVARIANT in a
        /// managed IEnumerator, which is what lets foreach run over this class through IEnumerable;
        /// the other collections use the same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Removes by the property's name as a BSTR, while Remove takes the property object itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void RemoveByName([In, MarshalAs(UnmanagedType.BStr)] string bsName);
        /// <summary>
        /// Like the feed collection's, Add here takes the typed interface rather than IDispatch,
        /// so callers must pass a CCustomProperty.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] CCustomProperty pObject);
        /// <summary>
        /// CustomPropertyByIndex and ItemByIndex both take an int position and return the typed
        /// interface, under different DispIds (6 and 9).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CCustomProperty CustomPropertyByIndex([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] CCustomProperty pObject);
        /// <summary>
        /// The VARIANT_BOOL result is converted to bool, so callers can test a name before calling
        /// RemoveByName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern bool PropertyExists([In, MarshalAs(UnmanagedType.BStr)] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CCustomProperty ItemByIndex([In] int nIndex);
    }

    /// <summary>
    /// Wraps one RSS category record with a settable integer id, Save and HardDelete.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), DefaultMember("CategoryValue"), Guid("A283243B-B4CA-40DA-A117-87E248BF651D"), ClassInterface(ClassInterfaceType.None)]
    public class CRSSCategoryClass : IRSSCategory, CRSSCategory
    {
        /// <summary>
        /// The id is writable here, as on the channel, image, enclosure and feed wrappers, so
        /// callers can assign it and not only read it.
        /// </summary>
        public virtual extern int RSSCategoryId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Save([In] bool bForceUpdate);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void HardDelete();
    }

    /// <summary>
    /// Unlike the custom property collection, Add takes any object marshaled as IDispatch, so a
    /// CRSSCategoryClass instance or another dispatch object can be passed. Remove still takes the
    /// typed CRSSCategory interface.
    /// </summary>
    [ComImport, Guid("49D70084-CB21-4C63-A499-913F12F49439"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FAggregatable), ClassInterface(ClassInterfaceType.None)]
    public class CRSSCategoryCollectionClass : IRSSCategoryCollection, CRSSCategoryCollection, IEnumerable
    {
        [DispId(0)]
        public virtual extern object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.IDispatch)] object pObject);
        /// <summary>
        /// CategoryByIndex and ItemByIndex both map an int position to a category, under DispIds 5
        /// and 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSCategory CategoryByIndex([In] int nIndex);
        /// <summary>
        /// Existence is tested on a domain and value pair of BSTRs rather than on a single name, as
        /// the custom property collection does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern bool CategoryExists([In, MarshalAs(UnmanagedType.BStr)] string bsDomain, [In, MarshalAs(UnmanagedType.BStr)] string bsValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] CRSSCategory pCategory);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSCategory ItemByIndex([In] int nIndex);
    }

    /// <summary>
    /// Wraps one channel: scalar settings as BSTR, int and bool properties; links to its image,
    /// cache group, feed and item collection; and cache registration, save and delete calls.
    /// </summary>
    [ComImport, Guid("3E5A2EEB-2628-45FE-8A8F-C598932E5507"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CRSSChannelClass : IRSSChannel, CRSSChannel
    {
        public virtual extern int RSSChannelId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Title and the other string settings marshal as BSTR both ways. The setter hands a newly
        /// allocated BSTR to the COM object, and the getter's returned BSTR is converted and freed.
        /// </summary>
        public virtual extern string Title { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// ServiceUUID has only a getter, so unlike Title and the other string settings it cannot
        /// be assigned through this wrapper.
        /// </summary>
        public virtual extern string ServiceUUID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string TrackingLevel { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string AdService { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string TalriTorCategory { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string CustomProperty { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string ChannelFormat { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string Program { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern int TTL { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern bool OnChannelMenu { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern bool IsPreview { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Image can be both read and assigned; it is marshaled as the CRSSChannelImage interface,
        /// so a CRSSChannelImageClass instance can be set. CacheGroup, Feed and Items below are
        /// read-only.
        /// </summary>
        public virtual extern CRSSChannelImage Image { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        public virtual extern ICacheGroup CacheGroup { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Returns a CRSSFeed, the type whose Channels property yields a channel collection, so
        /// code holding a channel can walk back up to a feed.
        /// </summary>
        public virtual extern CRSSFeed Feed { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern CRSSItemCollection Items { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Has no DispId attribute and carries the get_ name of a property accessor, yet is called
        /// as an ordinary three-argument method. It takes an integer filter, the name of the
        /// property to sort on and an integer sort direction. The meaning of the integer values is
        /// set by the COM object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CRSSItemCollection get_ItemsFiltered([In] int lFilter, [In, MarshalAs(UnmanagedType.BStr)] string bsSortProperty, [In] int lSortDirection);
        /// <summary>
        /// Register and Unregister take only the cache manager here, while the image and enclosure
        /// wrappers also take a group name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        public virtual extern void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        public virtual extern void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        /// <summary>
        /// SoftDelete and HardDelete are separate calls at DispIds 39 and 40; what each one removes
        /// is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        public virtual extern void SoftDelete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern void HardDelete();
        /// <summary>
        /// Save is DispId 46 here, but 0x41 on the image class and 0x43 on the enclosure and feed
        /// classes. The same member name does not share a DispId across these wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        public virtual extern void Save([In] bool bForceUpdate);
    }

    /// <summary>
    /// Adds Count, Sort, cache registration, category selection and copying to the indexer and
    /// enumerator that the other collections also have.
    /// </summary>
    [ComImport, Guid("833BCDBB-A74F-4BC5-BAB5-CE4312FDA4CF"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FAggregatable)]
    public class CRSSChannelCollectionClass : IRSSChannelCollection, CRSSChannelCollection, IEnumerable
    {
        /// <summary>
        /// Count has DispId 1, as on the enclosure collection. Together with ChannelByIndex or
        /// ItemByIndex it lets a caller walk positions without the enumerator.
        /// </summary>
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(0)]
        public virtual extern object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Add accepts any object marshaled as IDispatch, while Remove and MakeCopy take typed
        /// interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.IDispatch)] object pObject);
        /// <summary>
        /// The sort key is a property name passed as a BSTR. The call returns nothing, so its
        /// effect shows only in this collection's later reads; which names are valid is up to the
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Sort([In, MarshalAs(UnmanagedType.BStr)] string bsPropertyName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void SoftDelete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSChannel ChannelByIndex([In] int nIndex);
        /// <summary>
        /// Returns another CRSSChannelCollection, selected by a category name and a category value,
        /// both passed as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSChannelCollection ChannelsByCategoryWith([In, MarshalAs(UnmanagedType.BStr)] string bsCategoryName, [In, MarshalAs(UnmanagedType.BStr)] string vCategoryValue);
        /// <summary>
        /// Keys on the channel title string, whereas Remove takes the channel object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void RemoveByTitle([In, MarshalAs(UnmanagedType.BStr)] string bsTitle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] CRSSChannel pChannel);
        /// <summary>
        /// Passes another channel collection as an in parameter and returns nothing; which
        /// collection receives the entries is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void MakeCopy([In, MarshalAs(UnmanagedType.Interface)] CRSSChannelCollection pCopy);
        /// <summary>
        /// ItemByIndex at DispId 0x12 (18) and ChannelByIndex at 11 both take an int position and
        /// return a CRSSChannel.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSChannel ItemByIndex([In] int nIndex);
    }

    /// <summary>
    /// Wraps a channel image: an id, link, size, a cache object link, cache registration under a
    /// group name, refresh, save and delete calls.
    /// </summary>
    [ComImport, Guid("EB719723-C0AB-4DB9-8512-916C8EF2D850"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CRSSChannelImageClass : IRSSChannelImage, CRSSChannelImage
    {
        public virtual extern int RSSChannelImageId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern string Link { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Width and Height are plain 32-bit ints; this wrapper enforces no range on them.
        /// </summary>
        public virtual extern int Width { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern int Height { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// CacheObject is settable here but read-only on the enclosure class, so only an image can
        /// have its cache object replaced through these wrappers.
        /// </summary>
        public virtual extern ICacheObject CacheObject { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Unlike the channel and feed wrappers, registration here also names a cache group, passed
        /// as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        public virtual extern void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In, MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        public virtual extern void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In, MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        /// <summary>
        /// vbOnDemand is marshaled as a VARIANT_BOOL; how true and false differ is decided by the
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        public virtual extern void Refresh([In] bool vbOnDemand);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
        public virtual extern void SoftDelete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)]
        public virtual extern void HardDelete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
        public virtual extern void Save([In] bool bForceUpdate);
    }

    /// <summary>
    /// Wraps one enclosure: an id, a read-only cache object, cache registration by group name,
    /// refresh, save, two delete calls and DeleteNotify.
    /// </summary>
    [ComImport, Guid("B1F9731D-8106-49C0-A31A-2A720FC53476"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CRSSEnclosureClass : IRSSEnclosure, CRSSEnclosure
    {
        public virtual extern int RSSEnclosureId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern ICacheObject CacheObject { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        public virtual extern void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In, MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        public virtual extern void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In, MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        public virtual extern void Refresh([In] bool vbOnDemand);
        /// <summary>
        /// HardDelete is DispId 0x3e (62) and SoftDelete 0x40 (64) here, while the feed class uses
        /// 0x3e for SoftDelete. Late-bound calls by number must use each class's own ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
        public virtual extern void HardDelete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)]
        public virtual extern void SoftDelete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
        public virtual extern void Save([In] bool bForceUpdate);
        /// <summary>
        /// DeleteNotify takes no arguments, returns nothing and is a separate call from SoftDelete
        /// and HardDelete; no other class here declares it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        public virtual extern void DeleteNotify();
    }

    /// <summary>
    /// Enclosure collection wrapper; its DispIds start at 2, as in the feed, banner and item
    /// collections, unlike the category, channel and custom property collections that start at 4.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("62109F93-7A62-402C-ADB4-2AB870727953"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FAggregatable)]
    public class CRSSEnclosureCollectionClass : IRSSEnclosureCollection, CRSSEnclosureCollection, IEnumerable
    {
        /// <summary>
        /// Count is read-only at DispId 1, the same id as on the channel collection.
        /// </summary>
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(0)]
        public virtual extern object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Add at DispId 2 takes any IDispatch object, while Remove at 9 takes the typed
        /// CRSSEnclosure; no member of this class uses DispId 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.IDispatch)] object pObject);
        /// <summary>
        /// Registration names a cache group as a BSTR, matching the single-enclosure and image
        /// wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In, MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In, MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void SoftDelete();
        /// <summary>
        /// Refresh with vbOnDemand is offered on the collection as well as on each enclosure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Refresh([In] bool vbOnDemand);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSEnclosure EnclosureByIndex([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] CRSSEnclosure pEnclosure);
        /// <summary>
        /// EnclosureByIndex (7) and ItemByIndex (10) both map an int position to a CRSSEnclosure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSEnclosure ItemByIndex([In] int nIndex);
    }

    /// <summary>
    /// Wraps a feed, the top of the graph here, whose Channels property leads to the channel
    /// collection. Besides save and delete it has Parse, Refresh, subscription, back-office
    /// subscription, license and MakePerm calls. IsSame compares the feed against a URL.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("2164E564-AAC1-4E00-A4BE-5251CB12B4E4")]
    public class CRSSFeedClass : IRSSFeed, CRSSFeed
    {
        public virtual extern int RSSFeedId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Channels is read-only, so channels change through the returned collection's Add and
        /// Remove rather than by replacing it.
        /// </summary>
        public virtual extern CRSSChannelCollection Channels { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern bool IsPreview { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// IsTVTonic has only a getter, while IsPreview and OnChannelMenu, which the channel class
        /// also carries, can be set.
        /// </summary>
        public virtual extern bool IsTVTonic { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool OnChannelMenu { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Typed as the FeedState enum, which is marshaled as its underlying integer type.
        /// </summary>
        public virtual extern FeedState State { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Parse takes no input and returns nothing, so its effects can only be seen through the
        /// feed's other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        public virtual extern void Parse();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        public virtual extern void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)]
        public virtual extern void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        public virtual extern void Refresh([In] bool vbOnDemand);
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SoftDelete();
        /// <summary>
        /// HardDelete is DispId 0x44 (68) and Save 0x43 (67), although HardDelete is declared
        /// first. The DispId attribute, not the member order, fixes each id.
        /// </summary>
        [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void HardDelete();
        [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In] bool bForceUpdate);
        /// <summary>
        /// 70 is 0x46, placing MakePerm between Save at 0x43 and AcquireLicense at 0x49.
        /// </summary>
        [DispId(70), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MakePerm();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)]
        public virtual extern void AcquireLicense();
        /// <summary>
        /// BackOfficeSubscribe and BackOfficeUnsubscribe (0x4a, 0x4b) are separate calls from
        /// Subscribe and Unsubscribe (0x4c, 0x4d), and none of the four takes arguments.
        /// </summary>
        [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void BackOfficeSubscribe();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        public virtual extern void BackOfficeUnsubscribe();
        [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Subscribe();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4d)]
        public virtual extern void Unsubscribe();
        /// <summary>
        /// Returns a bool for the URL passed as a BSTR; the comparison rule belongs to the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e)]
        public virtual extern bool IsSame([In, MarshalAs(UnmanagedType.BStr)] string bsUrl);
    }
}
