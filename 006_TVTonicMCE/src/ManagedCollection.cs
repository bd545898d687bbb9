using System;
using System.Collections;
using System.Reflection;

namespace TVTonicMCE
{
    /// <summary>
    /// Wrapper over one COM collection. Its items are handed out as the manager's registered
    /// wrappers, found by the id that each COM item carries under the name of its wrapper class
    /// plus "Id" (RSSItem: RSSItemId, CacheGroup: CacheGroupId ...).
    /// </summary>
    public class ManagedCollection<TCol, TComItem, TItem> : ManagedObject<TCol>, IEnumerable
        where TItem : ManagedObject<TComItem>
    {
        #region Constructor
        public ManagedCollection()
            : base(0)
        {
        }

        public ManagedCollection(TCol col)
            : base(0)
        {
            Object = col;
        }

        /// <summary>
        /// Reads the collection from property sPropName of the object with id nOwnerId; an owner
        /// that cannot be found leaves the collection empty.
        /// </summary>
        public ManagedCollection(int nOwnerId, string sPropName)
            : base(0)
        {
            try
            {
                object oOwner = Shrek.GetClientObject(nOwnerId);
                if (oOwner != null)
                {
                    Object = (TCol)oOwner.GetType().InvokeMember(sPropName, BindingFlags.GetProperty, null, oOwner, null);
                }
            }
            catch (Exception e)
            {
                TVTonicManager.Current.Log.Error(String.Format("ManagedCollection({0}, '{1}') {2}", nOwnerId, sPropName, e.Message));
            }
        }
        #endregion

        #region Properties
        public int Count
        {
            get
            {
                return GetPropIntValue("Count");
            }
        }

        public TItem this[int nIndex]
        {
            get
            {
                int n = 0;
                foreach (TItem item in this)
                {
                    if (n++ == nIndex)
                    {
                        return item;
                    }
                }
                return null;
            }
        }
        #endregion

        #region Methods
        public void SetCOMCollection(TCol col)
        {
            Object = col;
        }

        public IEnumerator GetEnumerator()
        {
            IEnumerable col = Object as IEnumerable;
            if (col == null)
            {
                yield break;
            }
            foreach (object oItem in col)
            {
                int nId = (int)oItem.GetType().InvokeMember(typeof(TItem).Name + "Id", BindingFlags.GetProperty, null, oItem, null);
                yield return TVTonicManager.Current.GetWrapper(nId, typeof(TItem));
            }
        }
        #endregion
    }
}
