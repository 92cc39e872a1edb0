/*
 * Finds puzzle library files and keeps them in two lazily built static caches: a list of search
 * folders and the libraries found in them. Reading Libraries builds AllPaths first if needed, then
 * scans each existing search folder for files ending in .PuzzleLib and wraps each one in a
 * PuzzleLibraryInfo. Invalidate drops both caches so the next read rescans the disk. Invalidate
 * and each rescan both raise Changed with a null sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Galdanor.Puzzle.PicturePuzzle
{
    internal static class InstalledLibraries
    {
        /// <summary>
        /// Null until the first read and again after Invalidate; the getters treat null as the
        /// signal to rebuild.
        /// </summary>
        private static List<PuzzleLibraryInfo> m_Libraries;
        private static List<string> m_AllPaths;

        public static List<PuzzleLibraryInfo> Libraries
        {
            get
            {
                // The first read triggers a full scan, and that scan also raises Changed from
                // inside this getter.
                if (m_Libraries == null)
                {
                    ReloadLibraries();
                }
                return m_Libraries;
            }
        }

        public static List<string> AllPaths
        {
            get
            {
                if (m_AllPaths == null)
                {
                    BuildPathList();
                }
                return m_AllPaths;
            }
        }

        public static void Invalidate()
        {
            // Both caches are cleared, so an edited search path list, such as a changed ini file,
            // is picked up as well as new library files.
            m_Libraries = null;
            m_AllPaths = null;
            RaiseChangedEvent();
        }

        private static void BuildPathList()
        {
            // Keyed by the upper-cased path, so folders that differ only in letter case are kept
            // once; the value holds the spelling that was added last.
            Dictionary<String, String> allPaths = new Dictionary<string, string>();

            // Build standard search paths

            string programPath = System.IO.Path.GetDirectoryName(
                System.Reflection.Assembly.GetEntryAssembly().Location);
            AddPathTo(allPaths, programPath);

            // try to read some extra search paths from the configuration file
            ReadPathsFromFile(allPaths, System.IO.Path.Combine(programPath, "PicturePuzzle.ini"));
            
            // Adds the per-user and the machine-wide data folder, each as a GaldaNor folder and
            // its PicturePuzzle subfolder. They are added whether or not they exist, since the
            // scans skip missing folders.
            string foldername = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GaldaNor");
            AddPathTo(allPaths, foldername);

            foldername = System.IO.Path.Combine(foldername, "PicturePuzzle");
            AddPathTo(allPaths, foldername);

            foldername = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "GaldaNor");
            AddPathTo(allPaths, foldername);

            foldername = System.IO.Path.Combine(foldername, "PicturePuzzle");
            AddPathTo(allPaths, foldername);

            // when libraries are individual directories (*.PuzzleLib),
            // include those subdirectories of the search paths as well
            List<string> specialPaths = new List<string>(allPaths.Values);
            // Iterates a snapshot of the values because AddPathTo changes allPaths inside the
            // loop. Only one level is searched: subfolders found here are not searched for further
            // .PuzzleLib folders.
            foreach (string path in specialPaths)
            {
                if (System.IO.Directory.Exists(path))
                {
                    string[] subdirs = System.IO.Directory.GetDirectories(path);
                    foreach (string subdir in subdirs)
                    {
                        // The extension is matched without regard to case, so a folder ending in
                        // ".puzzlelib" also qualifies.
                        if (System.IO.Path.GetExtension(subdir).Equals(".PuzzleLib", StringComparison.InvariantCultureIgnoreCase))
                        {
                            AddPathTo(allPaths, subdir);
                        }
                    }
                }
            }

            m_AllPaths = new List<string>(allPaths.Values);
        }

        private static void AddPathTo(Dictionary<String, String> allPaths, String path)
        {
            string key = path.ToUpperInvariant();
            allPaths[key] = path;
        }

        private static void ReadPathsFromFile(Dictionary<string, string> allPaths, string filename)
        {
            // A missing ini file is not an error; the path list simply gets no extra entries.
            if (!System.IO.File.Exists(filename))
            {
                return;
            }

            string directory = System.IO.Path.GetDirectoryName(filename);

            string[] lines = System.IO.File.ReadAllLines(filename, System.Text.Encoding.UTF8);
            foreach (string line in lines)
            {
                // Splits at the first '=' only, so a value may itself contain '='; lines without
                // '=' are ignored.
                string[] keyValue = line.Split(new char[] { '=' }, 2);
                if (keyValue.Length == 2)
                {
                    if (keyValue[0].Trim().Equals("LibSearchPath", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Relative values are resolved against the ini file's folder, so
                        // "LibSearchPath = ..\Libs" becomes the Libs folder beside it. A rooted
                        // value is kept as is, because Path.Combine returns it unchanged.
                        AddPathTo(allPaths, System.IO.Path.GetFullPath(System.IO.Path.Combine(directory, keyValue[1].Trim())));
                    }
                }
            }
        }

        private static void ReloadLibraries()
        {
            List<PuzzleLibraryInfo> newlist = new List<PuzzleLibraryInfo>();

            // Goes through the AllPaths property, not the field, so the path list is built first
            // when needed.
            foreach (string path in AllPaths)
            {
                if (System.IO.Directory.Exists(path))
                {
                    // Matches only files directly inside each folder; the inside of a .PuzzleLib
                    // folder is searched because that folder was added as a path itself.
                    string[] files = System.IO.Directory.GetFiles(path, "*.PuzzleLib");
                    foreach (string file in files)
                    {
                        newlist.Add(new PuzzleLibraryInfo(file));
                    }
                }
            }

            // The list is replaced as a whole, so code still holding the previous list keeps an
            // unchanged snapshot.
            m_Libraries = newlist;

            RaiseChangedEvent();
        }

        public static void RaiseChangedEvent()
        {
            OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// (member variable is called m_Changed to distinguish it from the
        /// duplicate member variable that is created automatically; the
        /// varible itself has the name as the event)
        /// </summary>
        private static event EventHandler m_Changed;

        /// <summary>
        /// Forwards subscriptions to the private m_Changed event, which OnChanged invokes.
        /// </summary>
        public static event EventHandler Changed
        {
            add
            {
                m_Changed += value;
            }
            remove
            {
                m_Changed -= value;
            }
        }

        private static void OnChanged(EventArgs e)
        {
            if (m_Changed != null)
            {
                // The class is static, so handlers receive null as the sender.
                m_Changed(null, e);
            }
        }
    }
}
