/*
 * Key/value store of strings that the typed accessors read and write as invariant-culture text.
 * The dictionary is created only on the first non-null write, and Count, the indexer and WriteTo
 * treat a null dictionary as empty. The binary format is an Int32 count followed by that many
 * length-prefixed key and value strings, and ReadFrom reads exactly what WriteTo writes.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Galdanor
	{
	public class SimpleMetaData
		{
		public SimpleMetaData ()
			{
			}

		public SimpleMetaData (SimpleMetaData other)
			{
			if (other == null)
				return;
			if (other.m_Data == null)
				return;
			// The copy owns a dictionary of its own, so later changes to either object do not
			// affect the other.
			this.m_Data = new Dictionary <string, string> (other.m_Data);
			}

		Dictionary<string, string> m_Data;

		public string this [string key]
			{
			get
				{
				CheckValidKey (key);
				if (m_Data == null)
					return null;
				string s;
				m_Data.TryGetValue (key, out s);
				return s;
				}
			set
				{
				CheckValidKey (key);
				// Assigning null removes the key, so the store never holds null values and reading
				// a missing key also gives null.
				if (value == null)
					{
					if (m_Data != null)
						m_Data.Remove (key);
					}
				else
					{
					if (m_Data == null)
						m_Data = new Dictionary <string,string> ();
					m_Data[key] = value;
					}
				}
			}

		public int Count
			{
			get
				{
				if (m_Data == null)
					return 0;
				return m_Data.Count; 
				}
			}

		public void Clear ()
			{
			m_Data = null;
			}

		private static void CheckValidKey (string key)
			{
			// Null and empty keys throw on both read and write, and also while reading a stream.
			if (key == null)
				throw new Exception ("MetaData-Key must not be null.");
			if (key.Length < 1)
				throw new Exception ("MetaData-Key must not be empty.");
			}

		public void SetString (string key, string value)
			{
			this[key] = value;
			}

		public string GetString (string key, string defaultValue = null)
			{
			return this[key] ?? defaultValue;
			}

		public void SetInteger (string key, int value)
			{
			this[key] = value.ToString (System.Globalization.CultureInfo.InvariantCulture);
			}

		public int GetInteger (string key, int defaultValue = 0)
			{
			string s = GetString (key, null);
			if (s == null)
				return defaultValue;
			int i;
			// NumberStyles.Any also accepts surrounding spaces, signs and thousands separators;
			// text that does not parse gives the default.
			if (!int.TryParse (s, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out i))
				return defaultValue;
			return i;
			}

		public void SetBool (string key, bool value)
			{
			// "Yes"/"No" parse back through GarrirenUtil.TryParseBool after lower-casing; a stored
			// value that is not a known word gives the default.
			this[key] = value ? "Yes" : "No";
			}

		public bool GetBool (string key, bool defaultValue = false)
			{
			string s = GetString (key, null);
			if (s == null)
				return defaultValue;
			bool b;
			if (!GarrirenUtil.TryParseBool (s, out b))
				return defaultValue;
			return b;
			}

		public void WriteTo (BinaryWriter writer)
			{
			if (writer == null)
				throw new ArgumentNullException ("writer");
			int count = Count;
			writer.Write (count);
			if (count > 0)
				{
				foreach (KeyValuePair <string, string> pair in m_Data)
					{
					writer.Write (pair.Key);
					writer.Write (pair.Value);
					}
				}
			}

		public void ReadFrom (BinaryReader reader)
			{
			if (reader == null)
				throw new ArgumentNullException ("reader");
			// Entries are collected in a separate dictionary, so a bad key or a stream that ends
			// early throws before the current data is replaced. Duplicate keys keep the last value
			// read.
			Dictionary<string, string> tmpData = new Dictionary <string, string> ();
			int count = reader.ReadInt32 ();
			if (count == 0)
				{
				Clear ();
				return;
				}
			for (int i = 0; i < count; i++)
				{
				string key = reader.ReadString ();
				CheckValidKey (key);
				string value = reader.ReadString ();
				tmpData[key] = value;
				}
			m_Data = tmpData;
			}
		}
	}
