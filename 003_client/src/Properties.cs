using System;
using System.Collections;
using client.player;
using System.Collections.Generic;

namespace client
{
    /// <summary>
    /// Holds client settings keyed by PropertyKey, with values stored as strings in a Hashtable.
    /// </summary>
    public class Properties
    {
        public enum PropertyKey
        {
            MAX_CLICK_HISTORY_LENGTH,
            COMPANION_BANNER_FORMATS
        }

        private Hashtable valueMap;
        private InternalLogger logger;
        private ClientImpl container;

        public Properties(ClientImpl container, InternalLogger a_logger)
        {
            this.container = container;
            logger = a_logger;
            valueMap = new Hashtable();
            //default for the max click history length is 10
            foreach (PropertyKey a in Enum.GetValues(typeof(PropertyKey))) {
                switch (a)
                {
                    case PropertyKey.MAX_CLICK_HISTORY_LENGTH:
                        valueMap.Add(a, "10");
                        break;
                }
            }
        }

        /// <summary>
        /// Finds enum constant key from PropertyKey by looking up key by name string.
        /// </summary>
        /// <param name="keyString">key name string</param>
        /// <returns>PropertyKey enum constant</returns>
        private PropertyKey findKey(String keyString)
        {
            foreach (PropertyKey a in Enum.GetValues(typeof(PropertyKey)))
            {
                if (a.ToString().Equals(keyString))
                {
                    return a;
                }
            }
            // Reached only when no constant name matches exactly.
            throw new TalriTorException("Key name " + keyString + " not found.");
        }

        /// <summary>
        /// Sets a property by key name. For PropertyKey.COMPANION_BANNER_FORMATS the value is a
        /// comma separated list of companion banner formats.
        /// </summary>
        /// <param name="keyString">key name</param>
        /// <param name="value">property value</param>
        /// <returns>old value or null if not previously set</returns>
        public String setProperty(String keyString, String value)
        {
            PropertyKey key = findKey(keyString);
            // Name matching is case sensitive, so "max_click_history_length" does not match.
            if (key.ToString() == null)
            {
                throw new TalriTorException("Key name " + keyString + "not found.");
            }
            String oldValue = (String)valueMap[key];
            switch (key)
            {
                case PropertyKey.COMPANION_BANNER_FORMATS: // COMPANION_BANNER_FORMATS
                    List<CompanionBannerType> list = new List<CompanionBannerType>();
                    // For example "a, b" splits into "a" and " b", and each part is trimmed before
                    // lookup; an empty part such as a trailing comma goes through the same lookup.
                    String[] bannerTypeNames = value.Split(',');
                    foreach (String name in bannerTypeNames)
                    {
                        CompanionBannerType cbType = CompanionBannerType.findTypeForParamval(name.Trim());
                        if (cbType == null)
                        {
                            // One unknown name aborts the whole list, so the container receives no
                            // types from that call.
                            throw new TalriTorException("Unknown companion banner format: " + name.Trim());
                        }
                        logger.Debug("Adding compainion banner type:" + cbType.getParamval());
                        list.Add(cbType);
                    }
                    // The container gets the complete parsed list only after every name has
                    // resolved.
                    container.setCompanionBannerTypes(list);
                    break;
            }
            // The value is stored only after the formats are checked, so a rejected format list
            // leaves the old stored value.
            valueMap[key] = value;
            return oldValue;
        }

        /// <param name="keyString">key name</param>
        /// <returns>value of property with given key</returns>
        public String getProperty(String keyString)
        {
            PropertyKey key = findKey(keyString);
            if (key.ToString() == null)
            {
                throw new TalriTorException("Key name " + keyString + "not found.");
            }
            String value = null;
            // Keys are compared by name text, and a later match overwrites an earlier one.
            foreach (DictionaryEntry entry in valueMap)
            {
                if (entry.Key.ToString() == key.ToString())
                {
                    value = entry.Value.ToString();
                }
            }
            return value;
        }

        /// <summary>
        /// Same lookup as the string overload without name resolution; returns null for a key never
        /// set.
        /// </summary>
        public String getProperty(PropertyKey key)
        {
            String value = null;
            foreach (DictionaryEntry entry in valueMap)
            {
                if (entry.Key.ToString() == key.ToString())
                {
                    value = entry.Value.ToString();
                }
            }
            return value;
        }
    }
}
