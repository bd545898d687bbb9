/*
 * Declares managed wrappers for COM classes that handle RSS feed collections, single RSS items,
 * item collections, advertising banner records and banner collections. Each class is bound to its
 * native class by the Guid attribute. Every member is extern with InternalCall, so nothing runs in
 * managed code: each call goes through the listed interfaces to the native object. On the way,
 * strings are marshalled as BSTR, variant parameters as Struct and objects as interfaces. Each
 * collection class exposes DispId 0 as its default indexer and DispId -4 as its enumerator.
 * EnumeratorToEnumVariantMarshaler wraps that enumerator as a System.Collections.IEnumerator,
 * which is what lets a foreach loop walk the collection.
 */
namespace JaltaVex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Класс-перечислитель RSS-источников
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FAggregatable)]
    [Guid("CF750555-7077-43E0-B085-396CCCCD67BC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class CRSSFeedCollectionClass : IRSSFeedCollection, CRSSFeedCollection, System.Collections.IEnumerable {
        /// <summary>
        /// Default member of the feed collection. Index is sent as a VARIANT
        /// (UnmanagedType.Struct), so a boxed int and a string both marshal, and the native side
        /// decides which key kinds it accepts. The result also comes back as a VARIANT boxed into
        /// object, so callers must cast it. FeedByIndex and ItemByIndex give the same kind of
        /// lookup with a typed CRSSFeed result.
        /// </summary>
        [DispId(0)]
        public virtual extern object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// Получить IEnumarator
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return : MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Добавить источник в коллекцию
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Interface)] CRSSFeed pObject);
        
        /// <summary>
        /// Удалить источник из коллекции
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Remove([In()] [MarshalAs(UnmanagedType.Interface)] CRSSFeed pObject);
        
        /// <summary>
        /// Looks up a feed by the URL passed as a BSTR and returns it as a CRSSFeed interface. A
        /// null interface pointer returned by the native side arrives in managed code as null, so
        /// check the result before calling members on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return : MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSFeed Find([In()] [MarshalAs(UnmanagedType.BStr)] string bsUrl);
        
        /// <summary>
        /// Регистрация в менеджере хранения
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Register([In()] [MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        
        /// <summary>
        /// Получить источник RSS
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return : MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSFeed FeedByIndex([In()] int nIndex);
        
        /// <summary>
        /// Counterpart of Register, which has DispId 5; this member is DispId 8. The gaps in DispId
        /// numbering across this class match the native type library. Late-bound IDispatch callers
        /// invoke members by these numbers, so changing or renumbering a DispId breaks those
        /// callers even though early-bound calls still compile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void Unregister([In()] [MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        
        /// <summary>
        /// Создать коллекцию с потомками нынешней,отвечающими переданным критериям
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return : MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSFeedCollection FeedsBy([In()] [MarshalAs(UnmanagedType.BStr)] string bsPropertyName, [In()] [MarshalAs(UnmanagedType.Struct)] object vPropertyVal);
        
        /// <summary>
        /// Пометить объект как удалённый
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void SoftDelete();
        
        /// <summary>
        /// Создать копию объекта
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void MakeCopy([In()] [MarshalAs(UnmanagedType.Interface)] CRSSFeedCollection pCopy);
        
        /// <summary>
        /// Получить источник RSS
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return : MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSFeed ItemByIndex([In()] int nIndex);
    }
    
    /// <summary>
    /// Класс элемента RSS
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FAggregatable)]
    [Guid("9CD22025-D1BA-4012-BECE-F19C989BAF66")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class CRSSItemBannerClass : IRSSItemBanner, CRSSItemBanner {
        /// <summary>
        /// Numeric key of the banner record. An int crosses as a 32-bit COM long in both get and
        /// set, and the managed side applies no range check.
        /// </summary>
        public virtual extern int RSSItemBannerId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// String properties of this class go out and come back as BSTR. A null managed string is
        /// sent as a null BSTR, and the native setter decides how to treat it. No managed code
        /// trims or checks the value.
        /// </summary>
        public virtual extern string ItemGUID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Type, Medium, Provider, Region and Position share the same BSTR get/set shape. Each read
        /// or write is a separate native call, so read a value once into a local when it is used
        /// repeatedly.
        /// </summary>
        public virtual extern string Type { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string Medium { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string Provider { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string Region { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string Position { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Start and Duration are plain 32-bit ints with no managed validation. A negative or zero
        /// value reaches the native setter unchanged.
        /// </summary>
        public virtual extern int Start { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern int Duration { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Passed through as a BSTR like the other strings. The declaration gives no format rule
        /// for its content.
        /// </summary>
        public virtual extern string ClickThruCmd { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Stored and read back as a BSTR. Any check on whether the text forms a valid URL is left
        /// to the native object.
        /// </summary>
        public virtual extern string TrackingUrl { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Удалить объект из хранилища данных
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void HardDelete();
        
        /// <summary>
        /// Сохранить изменения в хранилище
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void Save([In()] bool bForceUpdate);
    }
    
    /// <summary>
    /// Класс-перечислитель коллекции записей рекламных баннеров
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FAggregatable)]
    [Guid("07118E7E-730E-4777-8757-0A7D40792C4B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class CRSSItemBannerCollectionClass : IRSSItemBannerCollection, CRSSItemBannerCollection, System.Collections.IEnumerable {
        /// <summary>
        /// Default indexer of the banner collection, with the same VARIANT-in, VARIANT-out shape as
        /// the feed collection, so the caller casts the result. ItemByIndex returns a typed
        /// CRSSItemBanner instead. Add accepts any object marshalled as IDispatch, while Remove
        /// requires a CRSSItemBanner interface, so an object added through Add must also expose
        /// CRSSItemBanner before it can be passed to Remove.
        /// </summary>
        [DispId(0)]
        public virtual extern object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// Получить IEnumarator
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return : MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Добавить объект в коллекцию
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.IDispatch)] object pObject);
        
        /// <summary>
        /// Получить объект по индексу
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return : MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSItemBanner ItemByIndex([In()] int nIndex);
        
        /// <summary>
        /// Удалить объект из хранилища данных
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Remove([In()] [MarshalAs(UnmanagedType.Interface)] CRSSItemBanner pItemBanner);
    }
    
    /// <summary>
    /// Элемент RSSмеханизма
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("891CD554-D6C2-496B-A24B-28650473DF8D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class CRSSItemClass : IRSSItem, CRSSItem {
        /// <summary>
        /// Numeric identifier of the RSS item, crossing as a 32-bit COM long. It is settable, and
        /// no managed code stops it from changing after the item has been saved.
        /// </summary>
        public virtual extern int RSSItemId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Title, ItemGUID and Descriptor are BSTR properties with both get and set.
        /// FindExistingItem on the item collection takes a GUID, a title and a description as its
        /// search values.
        /// </summary>
        public virtual extern string Title { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string ItemGUID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// DateTime crosses as an OLE Automation DATE. Its Kind is not carried across, so a value
        /// read back has DateTimeKind.Unspecified, and ticks finer than a millisecond do not
        /// survive a round trip. Convert to a fixed time zone before assigning if comparisons
        /// depend on it.
        /// </summary>
        public virtual extern System.DateTime PubDate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern string Descriptor { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// ItemType, ExpandedLocalPathName and IsLocal have getters only. Assigning to them does
        /// not compile, and their values are produced entirely by the native object.
        /// </summary>
        public virtual extern string ItemType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string ExpandedLocalPathName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// In COM interop a bool defaults to VARIANT_BOOL, and the runtime maps it to true or false
        /// here.
        /// </summary>
        public virtual extern bool IsLocal { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Touched and MarkedForDelete are writable flags. Setting MarkedForDelete is a plain
        /// property write and is a separate member from SoftDelete and HardDelete.
        /// </summary>
        public virtual extern bool Touched { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Read through StatusCheck or directly. Nothing in managed code keeps this flag in step
        /// with SoftDelete, which is a separate call.
        /// </summary>
        public virtual extern bool MarkedForDelete { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Enclosures, Categories, Banners and Channel each return an interface from a native call
        /// on every read. Keep the result in a local when iterating instead of reading the property
        /// inside the loop. Banners yields the banner collection declared above, whose elements are
        /// CRSSItemBanner records.
        /// </summary>
        public virtual extern CRSSEnclosureCollection Enclosures { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Returns the category collection as an interface. CategoryCheck lets the caller test one
        /// category by domain and value without enumerating this collection.
        /// </summary>
        public virtual extern CRSSCategoryCollection Categories { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Returns the item's banners as a CRSSItemBannerCollection interface, which
        /// CRSSItemBannerCollectionClass in this namespace implements.
        /// </summary>
        public virtual extern CRSSItemBannerCollection Banners { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Returns the channel as a CRSSChannel interface. A null pointer from the native side
        /// arrives as null.
        /// </summary>
        public virtual extern CRSSChannel Channel { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Пометить объект как удалённый
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void SoftDelete();
        
        /// <summary>
        /// Удалить объект из хранилища данных
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void HardDelete();
        
        /// <summary>
        /// Добавить запись в кэш
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void Register([In()] [MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In()] [MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        
        /// <summary>
        /// Убрать запись из кэша
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void Unregister([In()] [MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In()] [MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        
        /// <summary>
        /// Обновить содержимое
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void Refresh([In()] bool vbOnDemand);
        
        /// <summary>
        /// Сохранить изменения в хранилище
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void Save([In()] bool bForceUpdate);
        
        /// <summary>
        /// Проверяет относится ли объект к категории с определенным значением
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern bool CategoryCheck([In()] [MarshalAs(UnmanagedType.BStr)] string bsDomain, [In()] [MarshalAs(UnmanagedType.BStr)] string bsValue);
        
        /// <summary>
        /// Проверка статуса объекта
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern bool StatusCheck([In()] ObjectStatus Status);
        
        /// <summary>
        /// Установить значение поля с проверкой прав (Date)
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void SetDateCP([In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] System.DateTime newVal);
        
        /// <summary>
        /// Установить значение поля с проверкой прав (Str)
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void SetStringCP([In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Установить значение поля с проверкой прав (Double)
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void SetDoubleCP([In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] double newVal);
        
        /// <summary>
        /// Установить значение поля с проверкой прав (int)
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void SetLongCP([In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] int newVal);
    }
    
    /// <summary>
    /// Класс-перечислитель коллекции элементов RSS
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FAggregatable)]
    [Guid("9A726E2D-D5AC-4472-8D5D-A4274180AD5F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class CRSSItemCollectionClass : IRSSItemCollection, CRSSItemCollection, System.Collections.IEnumerable {
        /// <summary>
        /// Only the item collection in this namespace exposes Count; the feed and banner
        /// collections do not. The value comes from a native call each time it is read, so read it
        /// once before a loop over ItemByIndex rather than in the loop condition.
        /// </summary>
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// Default member of the item collection, returning a VARIANT boxed into object that the
        /// caller must cast. ItemByIndex gives a typed CRSSItem, and enumeration through
        /// GetEnumerator covers the same elements without an index.
        /// </summary>
        [DispId(0)]
        public virtual extern object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// Получить IEnumarator
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return : MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Добавить объект в коллекцию
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.IDispatch)] object pObject);
        
        /// <summary>
        /// Сортировка коллекции
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Sort([In()] [MarshalAs(UnmanagedType.BStr)] string bsPropertyName, [In()] bool bAscending);
        
        /// <summary>
        /// Добавить запись в кэш
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Register([In()] [MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In()] [MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        
        /// <summary>
        /// Убрать запись из кэша
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Unregister([In()] [MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In()] [MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        
        /// <summary>
        /// Пометить объект как удалённый
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void SoftDelete();
        
        /// <summary>
        /// Получить объект по индексу
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return : MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSItem ItemByIndex([In()] int nIndex);
        
        /// <summary>
        /// Создать коллекцию с элементами,имеющими энклоузуры с определенным значением...
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        [return : MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSItemCollection ItemsByEnclosuresWith([In()] [MarshalAs(UnmanagedType.BStr)] string bsEnclosurePropertyName, [In()] [MarshalAs(UnmanagedType.Struct)] object vEnclosurePropertyVal);
        
        /// <summary>
        /// Поиск по критериям
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        [return : MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRSSItem FindExistingItem([In()] [MarshalAs(UnmanagedType.BStr)] string bsGUID, [In()] [MarshalAs(UnmanagedType.BStr)] string bsTitle, [In()] [MarshalAs(UnmanagedType.BStr)] string bsDescription);
        
        /// <summary>
        /// Removes an item given as a CRSSItem interface, while Add takes any object marshalled as
        /// IDispatch. A typed reference for removal can come from ItemByIndex, FindExistingItem or
        /// the enumerator. This DispId, 48, follows FindExistingItem's 47, and other numbers in
        /// this class leave gaps that must be kept as they are for late-bound callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern void Remove([In()] [MarshalAs(UnmanagedType.Interface)] CRSSItem pItem);
    }
}
