// Stands in for the background service's custom property: a named value, kept as it was set and
// read back in the form asked for.
using System;
using JaltaVex;

namespace WXRSS
{
    public class CustomProperty : CCustomProperty
    {
        private object m_oValue = "";

        /// <summary>
        /// The service makes its properties by name; a test's own settings are made the same way
        /// and added to a CustomProperties collection.
        /// </summary>
        public CustomProperty(string sName)
        {
            Name = sName;
        }

        internal string Name { get; private set; }

        public int LongValue
        {
            get { return Convert.ToInt32(m_oValue); }
        }

        public string StringValue
        {
            get { return Convert.ToString(m_oValue); }
        }

        public void SetLongValue(int newVal)
        {
            m_oValue = newVal;
        }

        public void SetStringValue(string newVal)
        {
            m_oValue = newVal;
        }

        public void SetDoubleValue(double newVal)
        {
            m_oValue = newVal;
        }

        public void SetDateValue(DateTime newVal)
        {
            m_oValue = newVal;
        }

        /// <summary>
        /// The service keeps its objects in memory, so the live object is the saved one.
        /// </summary>
        public void Save(bool bForceUpdate)
        {
        }

        public void HardDelete()
        {
            throw new NotImplementedException();
        }
    }
}
