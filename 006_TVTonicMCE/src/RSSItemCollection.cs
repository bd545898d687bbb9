/*
 * Wraps an underlying RSS item collection object so callers work with RSSItem wrappers, forwarding
 * each operation by name through the base class's InvokeMethod and GetPropIntValue. Single items
 * come back as new RSSItem objects that carry only the underlying item's RSSItemId as their
 * ObjectId. Count and TouchedCount return 0 when no object is attached or when reading the
 * property throws.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using System.Security.Cryptography;

using JaltaVex;
using WXCacheMgr;

namespace TVTonicMCE
{
  public class RSSItemCollection : ManagedCollection<JaltaVex.CRSSItemCollection, JaltaVex.CRSSItem, RSSItem>
  {
    public RSSItemCollection( JaltaVex.CRSSItemCollection col )
      : base( col )
    {
    }

    public RSSItemCollection( ) 
    {
    }

    public RSSItemCollection( int nOwnerId, string sPropName )
      : base( nOwnerId, sPropName )
    {
    }

    public Int32 Count
    {
      get
      {
        try
        {
          // Without an underlying object there is nothing to query, so the count is 0 instead of
          // an exception.
          if(null == Object) return 0;

          return GetPropIntValue("Count");
        }
        catch (Exception )
        {
          // A failed property read also reports 0, so callers cannot tell an error from an empty
          // collection.
          return 0;
        }
      }
    }

    public RSSItem GetItem(Object oIndex)
    {
      // Unlike ItemByIndex, this never returns null: if the indexer yields null, the result is an
      // RSSItem whose ObjectId is never set.
      RSSItem item = new RSSItem();
      // Indexes through the IRSSItemCollection interface, not by method name; a failed cast or
      // lookup throws.
      JaltaVex.CRSSItem comItem = (JaltaVex.CRSSItem)((IRSSItemCollection)Object)[oIndex];
      if (comItem != null)
      {
        item.ObjectId = comItem.RSSItemId;
      }
      return item;
    }

    public Int32 TouchedCount
    {
      get
      {
        try
        {
          if(null == Object) return 0;


          return GetPropIntValue("TouchedCount");
        }
        catch (Exception)
        {
          return 0;
        }
      }
    }

 
    public void Add(object ArgpObject)
    {
      object[] __params = { ArgpObject };
      InvokeMethod("Add", __params); // has no return value
    }

    public void Sort(string ArgbsPropertyName, bool ArgbAscending)
    {
      object[] __params = { ArgbsPropertyName, ArgbAscending };
      InvokeMethod("Sort", __params); // has no return value
    }

    public void Register(CacheMgr ArgpCacheMgr, string ArgbsGroupName)
    {
      // Only the CacheMgr's inner Object is passed on, not the wrapper; a null ArgpCacheMgr throws
      // here.
      object[] __params = { ArgpCacheMgr.Object, ArgbsGroupName };
      InvokeMethod("Register", __params); // has no return value
    }

    public void Unregister(CacheMgr ArgpCacheMgr, string ArgbsGroupName)
    {
      object[] __params = { ArgpCacheMgr.Object, ArgbsGroupName };
      InvokeMethod("Unregister", __params); // has no return value
    }

    public void SoftDelete()
    {
      InvokeMethod("SoftDelete", null); // has no return value
    }

    public RSSItem ItemByIndex(int ArgnIndex)
    {
      object[] __params = { ArgnIndex };
      Type returnType;
      object returnValue = InvokeMethod("ItemByIndex", __params); // returns an object
      if (returnValue == null) return null;
      returnType = returnValue.GetType();

      RSSItem returnObj = new RSSItem();
      // The id is read by late-bound reflection on whatever type came back and then cast to int,
      // so a missing property or a non-int value throws.
      returnObj.ObjectId = (int)returnType.InvokeMember("RSSItemId", BindingFlags.GetProperty, null, returnValue, null);
      return returnObj;
    }

    public RSSItemCollection ItemsByEnclosuresWith(string ArgbsEnclosurePropertyName, object ArgvEnclosurePropertyVal)
    {
      object[] __params = { ArgbsEnclosurePropertyName, ArgvEnclosurePropertyVal };
      object prop = InvokeMethod("ItemsByEnclosuresWith", __params); // returns an object
      // A result that is not a CRSSItemCollection makes this cast throw.
      return new RSSItemCollection((JaltaVex.CRSSItemCollection)prop);
    }


    public RSSItem FindExistingItem(string ArgbsGUID, string ArgbsTitle, string ArgbsDescription)
    {
      object[] __params = { ArgbsGUID, ArgbsTitle, ArgbsDescription };
      Type returnType;
      object returnValue = InvokeMethod("FindExistingItem", __params); // returns an object
      // A null result is passed on as null, so callers must check before using it.
      if (returnValue == null) return null;
      returnType = returnValue.GetType();

      RSSItem returnObj = new RSSItem();
      returnObj.ObjectId = (int)returnType.InvokeMember("RSSItemId", BindingFlags.GetProperty, null, returnValue, null);
      return returnObj;
    }

    public void Remove(RSSItem ArgpItem)
    {
      // The underlying Remove receives the item's wrapped Object, not the RSSItem itself.
      object[] __params = { ArgpItem.Object };
      InvokeMethod("Remove", __params); // has no return value
    }

  }
}
