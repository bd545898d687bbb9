using System;
using System.Collections.Generic;
using System.Text;
using log4net;
using log4net.Config;

namespace client {
    /// <summary>
    /// Parses cookie header strings, stores cookies through DatabaseManager and looks them up by
    /// name or by request domain and path. Every lookup also deletes expired rows.
    /// </summary>
    public class CookieUtils {

        /// <summary>
        /// Never assigned, so it keeps the default DateTime value, the same value treated elsewhere
        /// as "no expiry".
        /// </summary>
        private static DateTime unsetDate;

        private DatabaseManager dbManager;
        private InternalLogger logger;

        public CookieUtils(DatabaseManager a_dbManager, InternalLogger a_logger) {
            this.dbManager = a_dbManager;
            this.logger = a_logger;
        }

        /**
        * This utility formats cookie expiration dates
        * @param d - date to format
        * @return formattedDate - formatted date string
        */
        public static String formatExpires(DateTime d) {
            // The "r" pattern always prints "GMT" without converting, so the value is moved to UTC
            // first to make that label true.
            return d.ToUniversalTime().ToString("r");
        }

        /**
        * This utility formats cookies in the standard RFC way for sending to finalURL
        * @param c - cookie to format
        * @return formattedCookieString - for sending to finalURL.
        */
        public static String formatCookieString(Cookie c) {
            StringBuilder b = new StringBuilder();
            // Only name=value is sent back. Domain, path and expiry are never included, e.g.
            // "id=42".
            b.AppendFormat("{0}={1}", c.getName(), c.getValue());
            return b.ToString();
        }

        /**
        * This utility gets the domain and path from a FinalURL string
        * @param url - the URL to parse
        * @return String[] - the array containing the parsed domain and path.
        */
        public static String[] getDomAndPathFromUrl(String url) {
            // Expects a URL containing "://". Everything after it up to the first '/' becomes the
            // domain, including any port.
            String pathAndDom = url.Substring(url.IndexOf("://") + 3);

            if (pathAndDom.IndexOf("/") == -1) {
                pathAndDom = pathAndDom + "/";
            }

            String[] pathAndDomSplit = pathAndDom.Split(new char[] { '/' }, 2);

            pathAndDomSplit[0] = pathAndDomSplit[0].Trim();

            int queryIndex = pathAndDomSplit[1].IndexOf("?");
            if (queryIndex != -1) {
                pathAndDomSplit[1] = pathAndDomSplit[1].Substring(0, queryIndex);
            }

            pathAndDomSplit[1] = "/" + pathAndDomSplit[1].Trim();

            return pathAndDomSplit;
        }

        /**
        * This method parses a String containing values for a cookie from the HTTP response
        * header and creates a matching Cookie object.  Some error checking logic exists for
        * the path,Expires, and Domain attributes based on RFC 2965/RFC 1945
        * @param cookieString - String containing values for cookie values from the HTTP header
        * @param url - url for HTTP request
        * @return parsedCookie - Cookie object based on the received values in the cookieString.
        */
        public static Cookie parseCookie(String cookieString, String url) {

            // Returns null when cookieString is null or when any Domain, Path or Expires attribute
            // fails its check. Otherwise the first ';' segment is taken as name=value.
            String[] domAndPath = getDomAndPathFromUrl(url);
            String urlDom = domAndPath[0];
            String urlPath = domAndPath[1];

            Cookie cookieObject = new Cookie();

            bool firstValue = true;
            bool valid = true;
            if (cookieString != null) {

                // get key-value-pairs; Internally I differentiate between the name-value-pair
                // indicating the acutal cookie and its key-value-pair and key-value-pairs for
                // specifying attributes of the cookie.
                //
                // W/ every loop iteration I chop of a string after I found it.
                foreach (String st in cookieString.Trim().Split(';')) {

                    string token = st;
                    if (firstValue) {
                        // The count of 2 keeps any '=' inside the value. A first segment with no
                        // '=' yields one element, so index 1 throws.
                        String[] keyValPair = token.Trim().Split(new char[] { '=' }, 2);
                        cookieObject.setName(keyValPair[0]);
                        cookieObject.setValue(keyValPair[1]);
                        firstValue = false;
                        continue;
                    }
                    // Check for Cookie attributes

                    // This While is here for handling the case where one of the cookie
                    // attribute value pairs has a comma present, such as expires: Mon, 01-Jul-2018 00:00:00 GMT,
                    // if there are more than 1 commas, we take the most recent one
                    while (token.IndexOf("=") != -1) {

                        String[] keyValPair = token.Trim().Split('=');
                        String key = keyValPair[0];
                        String val = keyValPair[1];
                        String commaPresent = null;
                        // The comma inside an Expires date is kept. Any other value is cut at its
                        // first comma, and the rest stays in token for the next pass.
                        if (!(val.IndexOf(",") > -1) || !key.Equals("expires", StringComparison.OrdinalIgnoreCase)) {
                            if (!(val.IndexOf(",") > -1)) {
                                token = "";
                            } else {
                                val = val.Substring(0, val.IndexOf(","));
                                commaPresent = key + "=" + val + ",";
                                // The extra character removed accounts for the blank that usually
                                // follows ',' in a header.
                                token = token.Remove(0, commaPresent.Length + 1);
                            }
                        } else {
                            if (val.IndexOf("=") != val.LastIndexOf("=")) {
                                val = val.Substring(0, val.LastIndexOf(","));
                            }
                            commaPresent = key + "=" + val + ",";
                            // When the Expires pair is all that is left, the token is emptied to
                            // end the loop.
                            if (token.Length > commaPresent.Length) {
                                token = token.Remove(0, commaPresent.Length + 1);
                            } else {
                                token = "";
                            }
                        }


                        // Check Domain rules
                        if (key.Equals("domain", StringComparison.OrdinalIgnoreCase)) {
                            int pos = urlDom.ToLower().IndexOf(val.ToLower());
                            if ((!(val.IndexOf(".") == 0)) || (pos == -1) || (pos + val.Length != urlDom.Length)) {
                                valid = false;
                                break;
                            } else {
                                cookieObject.setDomain(val);
                            }
                        } else if (key.Equals("path", StringComparison.OrdinalIgnoreCase)) {
                            // The Path value must be a case-sensitive prefix of the request path.
                            if (!(urlPath.IndexOf(val) == 0)) {
                                valid = false;
                            } else {
                                cookieObject.setPath("." + val);
                            }
                        } else if (key.Equals("expires", StringComparison.OrdinalIgnoreCase)) {
                            DateTime d = DateTime.Now;
                            try {
                                // A value that DateTime.Parse rejects leaves the expiry unset and
                                // marks the cookie invalid. Text after "GMT" is dropped before
                                // parsing.
                                d = unsetDate;
                                val = val.Substring(0, val.IndexOf("GMT") + 3);
                                d = System.DateTime.Parse(val);
                            } catch (Exception) {
                                valid = false;
                            }
                            cookieObject.setExpires(d);
                        }
                    }


                }

                // One failed attribute rejects the whole cookie.
                if (!valid) {
                    return null;
                }

                // NO EXISTS CHECKS - (I.E. DOES THIS COOKIE ALREADY BELONG
                // UNDER THIS DOMAIN AND PATH)
                // Also set the necessary attributes to their defaults when not
                // defined.
                if ((cookieObject.getDomain() == null)) {
                    // Without a Domain attribute, the domain is the exact request host with no
                    // leading '.'.
                    cookieObject.setDomain(urlDom);
                }

                if ((cookieObject.getPath() == null)) {
                    // The default path is the request path up to its last '/'. "/x/y.html" gives
                    // "/x", and "/y.html" gives "", which becomes "/".
                    String p = urlPath.Substring(0, urlPath.LastIndexOf("/"));
                    if ("".Equals(p)) {
                        p = "/";
                    }
                    cookieObject.setPath(p);
                }
                return cookieObject;
            } else return null;
        }

        /**
        * Doubles single quotes so a value can be used inside an SQL string literal.
        */
        private static String escapeSqlValue(String s) {
            // For example, O'Brien becomes O''Brien. A null passes through and becomes '' once
            // concatenated into the query.
            return s == null ? null : s.Replace("'", "''");
        }

        /**
        * This method looks up cookies by name, deleting the expired ones
        * @param name - String containing the name to look up.
        */
        public List<Cookie> getCookiesByName(String name) {
            // Returns stored cookies with exactly this name. Expired ones are deleted from the
            // database and left out.
            logger.Debug("Entering getCookiesByName");
            StringBuilder b = new StringBuilder();
            List<Cookie> cookies = new List<Cookie>();

            logger.Debug("Get cookies matching name: " + name);

            b.Append("SELECT tindex, name, value, domain, path, expires_ms FROM cookies WHERE name = '" + escapeSqlValue(name) + "';");

            cookies = dbManager.selectCookies(b.ToString());

            //now check the expiration, delete if expired
            IEnumerator<Cookie> cookieVals = new List<Cookie>(cookies).GetEnumerator();
            while (cookieVals.MoveNext()) {
                bool expired = checkCookieExpirationAndDelete(cookieVals.Current);
                if (expired) {
                    cookies.Remove(cookieVals.Current);
                }
            }
            return cookies;
        }

        /**
        * This method saves cookies to the database.  If a cookie (name/domain combination) already
        * exists in the database, the old cookie is removed and replaced with the new one.
        * @param cookies - List<Cookie> containing cookies to add or update
        */
        public void saveCookies(List<Cookie> cookies) {
            foreach (Cookie c in cookies) {

                List<Cookie> list = getCookiesByName(c.getName());

                foreach (Cookie cookieInList in list) {
                    if (c.getDomain().IndexOf(".") == 0) {
                        int pos = cookieInList.getDomain().ToLower().IndexOf(c.getDomain().ToLower());
                        if ((!(pos != -1)) || (!(pos + c.getDomain().Length == cookieInList.getDomain().Length)))
                            continue;
                    } else if (cookieInList.getDomain().IndexOf(".") == 0) {
                        int pos = c.getDomain().ToLower().IndexOf(cookieInList.getDomain().ToLower());
                        if ((!(pos != -1)) || (!(pos + cookieInList.getDomain().Length == c.getDomain().Length)))
                            continue;
                    } else if (!cookieInList.getDomain().Equals(c.getDomain(), StringComparison.OrdinalIgnoreCase)) {
                        continue;
                    }

                    String path = c.getPath();
                    String otherPath = cookieInList.getPath();
                    // The '.' prefix from a Path attribute is stripped, so ".\/a" and "/a" count
                    // as the same path. The comparison below is exact and case-sensitive.
                    if (path.IndexOf(".") == 0) {
                        path = path.Substring(1);
                    }

                    if (otherPath.IndexOf(".") == 0) {
                        otherPath = otherPath.Substring(1);
                    }

                    if (path.Equals(otherPath)) {
                        dbManager.deleteCookie(cookieInList);
                    }
                }

                StringBuilder b = new StringBuilder();

                b.Append("INSERT INTO cookies (tindex, name, value, domain, path, expires_ms) VALUES (NULL, '"
                        + escapeSqlValue(c.getName()) + "','" + escapeSqlValue(c.getValue()) + "','" + escapeSqlValue(c.getDomain()) + "','" + escapeSqlValue(c.getPath()) + "'");

                // expires_ms is the tick count divided by 10,000, i.e. milliseconds since
                // DateTime.MinValue. For example, one second is 10,000,000 ticks, giving 1000. An
                // unset expiry stores 0.
                b.Append("," + c.getExpires().Ticks / TimeSpan.TicksPerMillisecond + ");");

                dbManager.insertCookie(b.ToString());
            }
        }


        /**
        * This method looks up cookies matching a destination domain and path, deleting the expired ones
        * @param destDomain - String containing the domain to match
        * @param destPath - String containing the path to match
        */
        public List<Cookie> getCookiesForDomainAndPath(String destDomain, String destPath) {
            // Loads every stored cookie, deletes the expired ones, then keeps only those whose
            // domain and path fit the destination.
            StringBuilder b = new StringBuilder();
            List<Cookie> cookies = new List<Cookie>();

            b.Append("SELECT tindex, name, value, domain, path, expires_ms FROM cookies;");

            cookies = dbManager.selectCookies(b.ToString());

            IEnumerator<Cookie> cookieVals = new List<Cookie>(cookies).GetEnumerator();
            while (cookieVals.MoveNext()) {
                bool expired = checkCookieExpirationAndDelete(cookieVals.Current);
                if (expired) {
                    cookies.Remove(cookieVals.Current);
                }
            }
            // This iterates a copy so removal during the loop is allowed.
            foreach (Cookie dbCookie in new List<Cookie>(cookies)) {
                String cookieDom = dbCookie.getDomain();
                int pos = destDomain.ToLower().IndexOf(cookieDom.ToLower());
                if (!(pos != -1 && pos + cookieDom.Length == destDomain.Length && (pos == 0 || cookieDom.IndexOf(".") == 0 || destDomain[pos - 1] == '.'))) {
                    logger.Debug("Domain mismatch:" + destDomain + " " + cookieDom);
                    cookies.Remove(dbCookie);
                    continue;
                }

                String cookiePath = dbCookie.getPath();
                if (cookiePath.IndexOf(".") == 0) {
                    cookiePath = cookiePath.Substring(1);
                }

                // This is a plain case-sensitive string prefix test on the path.
                if (!(destPath.IndexOf(cookiePath) == 0)) {
                    logger.Debug("Path mismatch:" + destPath + " " + dbCookie.getPath());
                    cookies.Remove(dbCookie);
                    continue;
                }

            }

            return cookies;
        }


        /**
        * This method checks a cookie's expiration date and deletes it if it's expired.
        * @param c - Cookie possibly containing an expiration date to check.
        * @return deletedStatus - boolean status, true if a cookie was deleted.
        */
        private bool checkCookieExpirationAndDelete(Cookie c) {
            // A cookie with no expiry is never deleted here. Otherwise the expiry is compared with
            // local DateTime.Now, and an expired row is deleted before true is returned.
            if (c.getExpires() != new DateTime() && c.getExpires().CompareTo(DateTime.Now) < 0) {
                logger.Debug("cookie expired:" + c.toString());
                dbManager.deleteCookie(c);
                return true;
            }

            return false;
        }
    }
}
