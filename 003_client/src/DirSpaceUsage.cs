using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;


namespace client {
    /// <summary>
    /// This class calculates the current space usage of an application root directory, including all
    /// of its files and sub-directories.  This is used when ad components are deleted from the
    /// local LRU cache.
    /// </summary>
    public class DirSpaceUsage {
        private String rootDirPath;
        /// <summary>
        /// Set by getSpaceUsage and lowered by each deleteLruAdComponent call.
        /// </summary>
        private long usageTotal;
        private InternalLogger logger;
        private SortedList lruFileMap;
        private String ad_dir_str;

        public DirSpaceUsage(String root, String a_ad_dir_str, InternalLogger a_logger) {
            this.logger = a_logger;
            this.rootDirPath = root;
            this.ad_dir_str = a_ad_dir_str;
        }

        /**
        * Determine total space usage.
        *
        * @return long - total bytes of files in all directories and sub-directories of Application root.
        */
        public long getSpaceUsage() {

            // Reset first so repeated calls do not accumulate.
            usageTotal = 0;
            System.IO.DirectoryInfo rootDir = new System.IO.DirectoryInfo(rootDirPath);
            if (!rootDir.Exists) {
                logger.Error("Root dir path is not a directory: " + rootDirPath);
                return 0;
            }
            recurseDirectory(rootDir);
            return usageTotal;
        }

        /**
        * Adds the sizes of all files in a directory and its sub-directories to the usage total.
        * @param dir - directory to tally contents from
        */
        private void recurseDirectory(System.IO.DirectoryInfo dir) {

            // AllDirectories covers the whole tree in one call, so no actual recursion happens.
            FileInfo[] files = dir.GetFiles("*", SearchOption.AllDirectories);
            foreach (FileInfo subFile in files) {
                usageTotal += subFile.Length;
            }

        }

        /// <summary>
        /// Must run before deleteLruAdComponent, because lruFileMap stays null until this is
        /// called. Each call rebuilds the list from the ad directory.
        /// </summary>
        public void findLruAdComponents() {
            lruFileMap = new SortedList();
            getFileAccessTimes(new System.IO.DirectoryInfo(ad_dir_str));
        }

        /**
        * Deletes the least recently used ad component file currently held in the sorted list.
        * @return long - remaining usage total in bytes, or 0 when no file is left to delete.
        */
        public long deleteLruAdComponent() {

            if (lruFileMap.Count == 0) {
                return 0;
            }
            // SortedList keeps keys ascending, so the first entry has the oldest access time. Only
            // that one entry is handled.
            IDictionaryEnumerator enumerator = lruFileMap.GetEnumerator();
            while (enumerator.MoveNext()) {
                DictionaryEntry entry = (DictionaryEntry)enumerator.Current;

                if (!entry.Equals(null)) {

                    logger.Debug("Deleting LRU ad component: " + ((FileInfo)entry.Value).FullName);
                    // Removing invalidates the enumerator, which is why the loop breaks right
                    // after this step.
                    lruFileMap.Remove(entry.Key);

                    FileInfo f = (FileInfo)entry.Value;

                    f.Delete();
                    usageTotal = usageTotal - f.Length;
                } else {
                    return 0;
                }
                break;
            }

            return usageTotal;
        }

        /**
        * Records the files of a directory and its sub-directories in the sorted list, keyed by access time
        * (then position, as two files may share one), so the least recently used comes first.
        * @param dir - directory to collect files from
        */
        private void getFileAccessTimes(System.IO.DirectoryInfo dir) {

            FileInfo[] files = dir.GetFiles("*", SearchOption.AllDirectories);
            int count = 0;
            foreach (FileInfo subFile in files) {
                count++;
                DateTime accessTime = getAccessTime(subFile);
                // SortedList.Add throws on a duplicate key, so the running count keeps keys
                // distinct when access times tie.
                lruFileMap.Add(Tuple.Create(accessTime, count), subFile);
            }
        }

        /**
        * This method gets the last access time of the file
        *
        * @param   f  File
        * @return     DateTime
        */
        private DateTime getAccessTime(System.IO.FileInfo f) {
            return f.LastAccessTime;
        }
    }
}
