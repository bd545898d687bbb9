// Stands in for the background service's custom properties of an object, keyed by their names.
using System;
using JaltaVex;

namespace WXRSS
{
    public class CustomPropertyCollection : ServiceCollection<CustomProperty>, CCustomPropertyCollection
    {
        internal CustomPropertyCollection()
        {
        }

        public void RemoveByName(string bsName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A property of the same name is replaced.
        /// </summary>
        public void Add(CCustomProperty pObject)
        {
            CustomProperty oProperty = (CustomProperty)pObject;
            Items.RemoveAll(o => o.Name == oProperty.Name);
            Items.Add(oProperty);
        }

        public CCustomProperty CustomPropertyByIndex(int nIndex)
        {
            return ByIndex(nIndex);
        }

        public void Remove(CCustomProperty pObject)
        {
            throw new NotImplementedException();
        }

        public bool PropertyExists(string bsName)
        {
            return this[bsName] != null;
        }

        public CCustomProperty ItemByIndex(int nIndex)
        {
            return ByIndex(nIndex);
        }

        protected override string KeyOf(CustomProperty oItem)
        {
            return oItem.Name;
        }
    }
}
