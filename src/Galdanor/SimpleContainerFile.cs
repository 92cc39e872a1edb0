/*
 * Writes and reads a single-file container of named binary blocks. The file starts with an 8-byte
 * identifier and the 8-byte offset of the directory, followed by the data blocks back to back. The
 * directory comes last: container metadata, an entry count, and for each entry its name, position,
 * length and metadata. CreateContainerFile writes the blocks first, stores each block's position
 * and length on its entry, then writes the directory and finally patches the offset at byte 8.
 * ReadDirectory parses only the directory, and ReadBlock later fetches one block by seeking to its
 * stored position.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Galdanor
{
    public static class SimpleContainerFile
    {
        /// <summary>
        /// Written first and checked by ReadDirectory to reject files of any other format.
        /// </summary>
        private const long MAGIC_FILE_ID = 4703804486393946995L;

        public static void CreateContainerFile(
            string fileName,
            IEnumerable<CreationDataEntry> dataEntries,
            SimpleMetaData metaData = null)
        {
            string backupName = null;

            if (File.Exists(fileName))
            {
                // Tries "name.bak", then "name.1.bak", "name.2.bak" and so on until a free name is
                // found, so an existing backup is never overwritten.
                int backupNumber = 0;
                backupName = fileName + ".bak";
                while (File.Exists(backupName))
                {
                    backupNumber++;
                    backupName = fileName + "." + backupNumber.ToString() + ".bak";
                }
                // rename old file
                File.Move(fileName, backupName);
            }

            // create new file

            try
            {
                using (FileStream fileStream = File.Create(fileName))
                {
                    using (BinaryWriter writer = new BinaryWriter(fileStream))
                    {
                        writer.Write(MAGIC_FILE_ID);
                        // A placeholder, because the real offset is known only after all blocks
                        // are written; the seek at the end patches it.
                        long startOfDirectory = 0; // will be filled out later
                        writer.Write(startOfDirectory);

                        int numEntries = 0;

                        // Tracks names already written so that a duplicate aborts the write. The
                        // throw passes through the catch below, which deletes the partial file and
                        // restores the backup.
                        Dictionary<string, CreationDataEntry> dict = new Dictionary<string, CreationDataEntry>();

                        // write data blocks

                        foreach (CreationDataEntry entry in dataEntries)
                        {
                            if (dict.ContainsKey(entry.Name))
                            {
                                throw (new Exception("SimpleContainerFile: Duplicate directory entry name."));
                            }
                            dict.Add(entry.Name, entry);

                            // Positions are absolute stream offsets; the first block starts at 16,
                            // right after the two Int64 header fields.
                            entry.FilePosition = fileStream.Position;
                            // The length is taken before copying, so a data file must not change
                            // size between this call and the copy.
                            entry.Length = entry.GetDataLength();

                            using (Stream data = entry.GetData())
                            {
                                // CopyBytesTo is given entry.Length as the count. GetData opens a
                                // new stream for each entry, and the using disposes it once its
                                // block is copied.
                                data.CopyBytesTo(fileStream, entry.Length);
                            }
                            numEntries++;
                        }

                        startOfDirectory = fileStream.Position;

                        if (metaData == null)
                        {
                            // An empty metadata object is written when none is given, because
                            // ReadDirectory always expects a metadata record before the count.
                            metaData = new SimpleMetaData();
                        }
                        metaData.WriteTo(writer);

                        // The count comes before the entries because ReadDirectory reads it to
                        // know how many entries to parse.
                        writer.Write(numEntries);

                        // write directory

                        foreach (CreationDataEntry entry in dataEntries)
                        {
                            // dataEntries is enumerated a second time here. It must yield the same
                            // entry objects, and the same number of them, as the first pass,
                            // because their FilePosition and Length were set there and the count
                            // is already written.
                            entry.WriteTo(writer);
                        }

                        // fill out start position of directory

                        fileStream.Seek(8, SeekOrigin.Begin);
                        // Offset 8 is the second header field, just after the identifier.
                        writer.Write(startOfDirectory);
                    }
                } // end of using (using..fileStream..)
            }
            catch
            {
                try
                {
                    // delete broken file
                    if (File.Exists(fileName))
                    {
                        // The partial file is deleted before the backup is moved back, because
                        // File.Move fails when the target exists.
                        File.Delete(fileName);
                    }

                    // restore backup
                    if (backupName != null && File.Exists(backupName))
                    {
                        File.Move(backupName, fileName);
                    }
                }
                catch
                {
                    ; // if something goes wrong here it is too bad
                }

                // Rethrows the original exception after cleanup so callers see why the write
                // failed; errors during the cleanup itself are swallowed.
                throw;
            }

            try
            {
                if (backupName != null && File.Exists(backupName))
                {
                    // Reached only after a successful write, so the backup is no longer needed.
                    File.Delete(backupName);
                }
            }
            catch
            {
                ; // if we cannot delete the backup it isn't too bad, so we ignore this.
            }
        }

        public static Directory ReadDirectory(string fileName)
        {
            using (FileStream streamIn = File.OpenRead(fileName))
            {
                using (BinaryReader read = new BinaryReader(streamIn))
                {
                    Int64 magicHeader = read.ReadInt64();
                    // A wrong identifier throws before any offset from the file is used.
                    if (magicHeader != MAGIC_FILE_ID)
                    {
                        throw (new Exception("Invalid file format."));
                    }

                    long posDirectory = read.ReadInt64();

                    // Jumps over all data blocks; no block data is read here.
                    streamIn.Seek(posDirectory, SeekOrigin.Begin);

                    Directory result = new Directory();

                    // The read order mirrors the write order in CreateContainerFile: container
                    // metadata, an Int32 count, then the entries.
                    result.MetaData.ReadFrom(read);

                    int numDirEntries = read.ReadInt32();
                    for (int i = 0; i < numDirEntries; i++)
                    {
                        DirectoryEntry entry = new DirectoryEntry();
                        entry.ReadFrom(read);

                        result.Entries.Add(entry);
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// Describes one block: its name, the absolute offset and length of its bytes, and its own
        /// metadata. ReadFrom and WriteTo define its record on disk.
        /// </summary>
        public class DirectoryEntry
        {
            #region Fields
            private string m_Name;
            /// <summary>
            /// Position in file stream where data block is located
            /// </summary>
            private long m_FilePosition;
            private long m_Length;
            private SimpleMetaData m_MetaData;
            #endregion

            #region Constructors
            public DirectoryEntry()
            {
            }
            #endregion

            #region Properties
            public string Name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }

            public long FilePosition
            {
                get { return m_FilePosition; }
                set { m_FilePosition = value; }
            }

            public long Length
            {
                get { return m_Length; }
                set { m_Length = value; }
            }

            public SimpleMetaData MetaData
            {
                get
                {
                    // Never returns null: a missing object is created on first read, so setting
                    // null amounts to resetting to fresh, empty metadata.
                    if (m_MetaData == null)
                    {
                        m_MetaData = new SimpleMetaData();
                    }
                    return m_MetaData;
                }
                set
                {
                    if (value == null)
                    {
                        m_MetaData = null;
                    }
                    else
                    {
                        // create a deep copy
                        m_MetaData = new SimpleMetaData(value);
                    }
                }
            }
            #endregion

            #region Public Methods

            public void ReadFrom(BinaryReader reader)
            {
                // Field order must match WriteTo exactly: the name as a BinaryWriter
                // length-prefixed string, then the position, the length and the metadata.
                Name = reader.ReadString();
                FilePosition = reader.ReadInt64();
                Length = reader.ReadInt64();
                MetaData.ReadFrom(reader);
            }

            public void WriteTo(BinaryWriter writer)
            {
                writer.Write(Name);
                writer.Write(FilePosition);
                writer.Write(Length);
                MetaData.WriteTo(writer);
            }
            #endregion

        }

        /// <summary>
        /// The parsed directory of a container, holding its metadata and its entries in the order
        /// they were read.
        /// </summary>
        public class Directory
        {
            #region Fields
            private SimpleMetaData m_MetaData;
            private List<DirectoryEntry> m_Entries;
            #endregion

            #region Constructors
            public Directory()
            {
            }
            #endregion

            #region Properties
            public IList<DirectoryEntry> Entries
            {
                get
                {
                    if (m_Entries == null)
                    {
                        m_Entries = new List<DirectoryEntry>();
                    }
                    return m_Entries;
                }
                set
                {
                    m_Entries = GarrirenUtil.MakeListOrNullFromEnum<DirectoryEntry>(value);
                }
            }

            public SimpleMetaData MetaData
            {
                get
                {
                    if (m_MetaData == null)
                    {
                        m_MetaData = new SimpleMetaData();
                    }
                    return m_MetaData;
                }
                set
                {
                    if (value == null)
                    {
                        m_MetaData = null;
                    }
                    else
                    {
                        // create a deep copy
                        m_MetaData = new SimpleMetaData(value);
                    }
                }
            }
            #endregion

            #region Public Methods

            /// <summary>
            /// A linear search with case-sensitive ordinal comparison that returns the first match.
            /// It returns null when name is null, when nothing matches, or when no entry list
            /// exists; the field is checked rather than Entries, so no empty list is created.
            /// </summary>
            public DirectoryEntry FindEntry(string name)
            {
                if (name == null)
                {
                    return null;
                }

                if (m_Entries == null)
                {
                    return null;
                }

                foreach (DirectoryEntry entry in m_Entries)
                {
                    if (entry.Name == name)
                    {
                        return entry;
                    }
                }

                return null;
            }

            public IDictionary<string, DirectoryEntry> ToDictionary()
            {
                Dictionary<string, DirectoryEntry> result = new Dictionary<string, DirectoryEntry>();

                if (m_Entries != null)
                {
                    foreach (DirectoryEntry entry in m_Entries)
                    {
                        // Uses the indexer rather than Add, so duplicate names don't throw; the
                        // later entry replaces the earlier one.
                        result[entry.Name] = entry;
                    }
                }

                return result;
            }
            #endregion

        }

        /// <summary>
        /// An entry used when writing. Besides the directory fields, it holds the block's content,
        /// either as a byte array in memory or as the path of a file to copy.
        /// </summary>
        public class CreationDataEntry : DirectoryEntry
        {
            private string m_DataFile;
            private byte[] m_Data;

            public string DataFile
            {
                get { return m_DataFile; }
                set
                {
                    // Setting one source clears the other, so at most one source is set at a time.
                    m_DataFile = value;
                    m_Data = null;
                }
            }

            public byte[] Data
            {
                get { return m_Data; }
                set
                {
                    m_Data = value;
                    m_DataFile = null;
                }
            }

            public virtual long GetDataLength()
            {
                if (m_Data != null)
                {
                    return m_Data.LongLength;
                }

                if (m_DataFile != null)
                {
                    FileInfo fileInfo = new FileInfo(m_DataFile);
                    return fileInfo.Length;
                }

                // Having neither source set is an error; in CreateContainerFile it aborts the
                // write and the backup is restored.
                throw new Exception("No data available");
            }

            public virtual Stream GetData()
            {
                if (m_Data != null)
                {
                    return new MemoryStream(m_Data);
                }

                if (m_DataFile != null)
                {
                    // Each call returns a new stream, which the caller must dispose.
                    return File.OpenRead(m_DataFile);
                }

                throw new Exception("No data available");
            }
        }

        #region Public Methods

        public static byte[] ReadBlock(string fileName, DirectoryEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }

            // The file is opened anew on each call, so reading many blocks opens it many times.
            using (FileStream stream = File.OpenRead(fileName))
            {
                stream.Seek(entry.FilePosition, SeekOrigin.Begin);
                // The length is cast to int and read into one array with a single Read call; if
                // Read returns fewer bytes than that, EndOfStreamException is thrown.
                int length = (int)entry.Length;
                byte[] bytes = new byte[length];
                if (stream.Read(bytes, 0, length) < length)
                {
                    throw new EndOfStreamException();
                }

                return bytes;
            }
        }
        #endregion
    }
}
