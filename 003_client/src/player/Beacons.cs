/*
 * Keeps a list of tracker strings for every BeaconType value, and the constructor creates one
 * empty list per enum member up front, so addBeacon and getBeacons find a list for any declared
 * type.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace client.player {
    public class Beacons {
        private Hashtable beacons;


        public Beacons() {
            this.beacons = new Hashtable(Enum.GetValues(typeof(BeaconType)).Length);
            foreach (BeaconType b in Enum.GetValues(typeof(BeaconType))) {
                beacons.Add(b, new List<string>());
            }
        }

        public void addBeacon(BeaconType b, string tracker) {
            foreach (DictionaryEntry entry in this.beacons) {
                // Keys are matched by their ToString name rather than by a hash lookup, so each
                // call walks the whole table.
                if (entry.Key.ToString() == b.ToString()) {
                    ((List<string>)entry.Value).Add(tracker);
                }
            }

        }

        public List<string> getBeacons(BeaconType b) {
            foreach (DictionaryEntry entry in this.beacons) {
                if (entry.Key.ToString() == b.ToString()) {
                    return (List<string>)entry.Value;
                }
            }
            // Reached only for a value that was not an enum member at construction, such as an
            // out-of-range cast integer.
            return null;
        }
    }
}
