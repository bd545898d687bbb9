// Stands in for Media Center: a list that its pages show and that tells them of its changes.
using System.Collections;

namespace Microsoft.MediaCenter.UI
{
    public class VirtualList : ModelItem
    {
        private ArrayList m_oItems = new ArrayList();

        public int Count
        {
            get { return m_oItems.Count; }
        }

        public object this[int nIndex]
        {
            get { return m_oItems[nIndex]; }
        }

        public int Add(object oItem)
        {
            return m_oItems.Add(oItem);
        }

        public void Insert(int nIndex, object oItem)
        {
            m_oItems.Insert(nIndex, oItem);
        }

        public void Remove(object oItem)
        {
            m_oItems.Remove(oItem);
        }

        public void RemoveAt(int nIndex)
        {
            m_oItems.RemoveAt(nIndex);
        }

        public int IndexOf(object oItem)
        {
            return m_oItems.IndexOf(oItem);
        }
    }
}
