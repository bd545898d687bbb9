// Stands in for what the background service's collections have in common: their objects in order,
// found by index (from 0) or by key, and the sort by a named property.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace WXRSS
{
    public class ServiceCollection<T> : IEnumerable where T : class
    {
        private List<T> m_oItems;

        internal ServiceCollection()
        {
            m_oItems = new List<T>();
        }

        internal ServiceCollection(IEnumerable<T> oItems)
        {
            m_oItems = new List<T>(oItems);
        }

        public int Count
        {
            get { return m_oItems.Count; }
        }

        /// <summary>
        /// An int index counts from 0; a string is the key of the collection's kind. Null when
        /// nothing is there.
        /// </summary>
        public object this[object Index]
        {
            get
            {
                if (Index is int)
                    return ByIndex((int)Index);
                string sKey = Index as string;
                return m_oItems.FirstOrDefault(o => KeyOf(o) == sKey);
            }
        }

        /// <summary>
        /// Enumerates a copy, so that the collection may change meanwhile.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_oItems.ToArray().GetEnumerator();
        }

        internal List<T> Items
        {
            get { return m_oItems; }
        }

        internal T ByIndex(int nIndex)
        {
            return nIndex >= 0 && nIndex < m_oItems.Count ? m_oItems[nIndex] : null;
        }

        protected virtual string KeyOf(T oItem)
        {
            return null;
        }

        /// <summary>
        /// The objects in the order of the named property: ascending for direction 1 (as the
        /// collections' Sort takes bAscending), descending otherwise. An unknown property keeps their order.
        /// </summary>
        internal static IEnumerable<T> Sorted(IEnumerable<T> oItems, string sProperty, int nDirection)
        {
            PropertyInfo oProperty = typeof(T).GetProperty(sProperty ?? "");
            if (oProperty == null)
                return oItems;
            if (nDirection == 1)
                return oItems.OrderBy(o => oProperty.GetValue(o, null));
            return oItems.OrderByDescending(o => oProperty.GetValue(o, null));
        }
    }
}
