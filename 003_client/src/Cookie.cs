/*
 * Holds one HTTP cookie's name, value, domain, path and expiry, plus an index, as plain get/set
 * fields; CookieUtils.parseCookie fills it from a response header, the database lookups in
 * CookieUtils return lists of it, and toString renders the five cookie fields for debug logging.
 */
using System;
using System.Text;

namespace client {
    public class Cookie {
        private int index;
        private String name;
        private String value;
        /// <summary>
        /// A leading '.' makes CookieUtils match this domain against subdomains too; when the
        /// header gives no domain, parseCookie stores the request host instead.
        /// </summary>
        private String domain;
        /// <summary>
        /// parseCookie stores an explicit path with a '.' prefix but a defaulted path without one,
        /// and CookieUtils strips one leading '.' before comparing, so compare paths through that
        /// rule, not raw equality.
        /// </summary>
        private String path;
        /// <summary>
        /// Stays at default(DateTime) when no usable expires attribute was parsed, and CookieUtils
        /// then treats the cookie as never expiring.
        /// </summary>
        private DateTime expires;

        public int getIndex() {
            return index;
        }


        public void setIndex(int index) {
            this.index = index;
        }


        public String getDomain() {
            return domain;
        }


        public void setDomain(String domain) {
            this.domain = domain;
        }


        public DateTime getExpires() {
            return expires;
        }

        /**
        * @param expiration
        *            The expiration to set.
        */
        public void setExpires(DateTime expiration) {
            this.expires = expiration;
        }

        /**
        * @return Returns the name.
        */
        public String getName() {
            return name;
        }

        /**
        * @param name
        *            The name to set.
        */
        public void setName(String name) {
            this.name = name;
        }

        /**
        * @return Returns the path.
        */
        public String getPath() {
            return path;
        }

        /**
        * @param path
        *            The path to set.
        */
        public void setPath(String path) {
            this.path = path;
        }

        /**
        * @return Returns the value.
        */
        public String getValue() {
            return value;
        }

        /**
        * @param value
        *            The value to set.
        */
        public void setValue(String value) {
            this.value = value;
        }

        public String toString() {
            StringBuilder b = new StringBuilder();
            b.Append("name:");
            b.Append(name);
            b.Append(", ");
            b.Append("value:");
            b.Append(value);
            b.Append(", ");
            b.Append("domain:");
            b.Append(domain);
            b.Append(", ");
            b.Append("path:");
            b.Append(path);
            b.Append(", ");
            b.Append("expires:");
            // Written in UTC using the RFC 1123 "r" pattern.
            b.Append(CookieUtils.formatExpires(expires));
            return b.ToString();
        }
    }
}
