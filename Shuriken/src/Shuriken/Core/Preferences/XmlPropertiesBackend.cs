/*
 * Stores preferences as a key-to-object dictionary and persists them as a flat XML file of the
 * form <dictionary><property key="..." value="..."/></dictionary>. TrySet keeps typed objects in
 * memory, and Save turns each one into an invariant-culture string through its TypeConverter and
 * writes the entries sorted by key. Load builds a new instance whose values are all strings.
 * TryGet converts them back to the requested type on every read, so a value survives a round trip
 * only if its converter can parse what it wrote.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;
using System.Xml;
using System.ComponentModel;

namespace Shuriken.Core.Preferences
{
    public class XmlPropertiesBackend : IPreferencesBackend
    {
        /// <summary>
        /// Element and attribute names of the file format, shared by Save and Load/ReadProperties;
        /// renaming one stops files written with the old name from being read.
        /// </summary>
        private static string ROOT = "dictionary";
        private static string ENTRY = "property";
        private static string KEY = "key";
        private static string VALUE = "value";
        /// <summary>
        /// Holds typed objects after TrySet but only strings or nulls after Load; TryGet handles
        /// both shapes.
        /// </summary>
        private Dictionary<string, object> dictionary = new Dictionary<string, object>();
        public void Save(string fileName)
        {
            using (XmlTextWriter writer = new XmlTextWriter(fileName,Encoding.UTF8))
            {
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.WriteStartElement(ROOT);
                List<KeyValuePair<string, object>> entries =  new List<KeyValuePair<string, object>>(dictionary);
                //Sort entries to ensure we always get the same XML file content for same properties
                entries.Sort(delegate(KeyValuePair<string, object> a, KeyValuePair<string, object> b)
                {
                    // The comparison ignores case, so "apple" sorts before "Banana", whereas a
                    // case-sensitive ordinal compare would put "Banana" first.
                    return StringComparer.OrdinalIgnoreCase.Compare(a.Key, b.Key);
                });
                foreach (KeyValuePair<string, object> entry in entries)
                {
                    object value = entry.Value;
                    string key = entry.Key;
                    writer.WriteStartElement(ENTRY);
                    writer.WriteAttributeString(KEY, key);
                    WritePropertyValue(writer, value);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// A null value writes no value attribute, so the entry reads back as null. Converters are
        /// checked for parsing from string because TryGet needs exactly that after a load; any
        /// other value throws and ends Save midway.
        /// </summary>
        private void WritePropertyValue(XmlTextWriter writer, object value)
        {
            if (value != null)
            {
                TypeConverter typeConverter = TypeDescriptor.GetConverter(value);
                if (typeConverter.CanConvertFrom(typeof(string)))
                {
                    string stringValue = typeConverter.ConvertToInvariantString(value);
                    writer.WriteAttributeString(VALUE, stringValue);
                }
                else
                {
                    throw new NotImplementedException("Non string convertable properties aren ot implemented!");
                }
            }
        }
        /// <summary>
        /// Returns null when the file does not exist or holds no dictionary element. Each
        /// dictionary element found starts a fresh instance, so with several such elements the last
        /// one is returned.
        /// </summary>
        public static XmlPropertiesBackend Load(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }

            using (XmlTextReader reader = new XmlTextReader(fileName))
            {
                // DTDs are skipped and no resolver is set, so reading the file fetches no external
                // entities or documents.
                reader.DtdProcessing = DtdProcessing.Ignore;
                reader.XmlResolver = null;
                XmlPropertiesBackend backEnd = null;
                while (reader.Read())
                {
                    if (reader.IsStartElement()&& reader.LocalName.Equals(ROOT))
                    {
                        backEnd = new XmlPropertiesBackend();
                        backEnd.ReadProperties(reader, ROOT);
                    }
                }
                return backEnd;
            }
        }
        /// <summary>
        /// Consumes nodes up to the end tag named endElement and adds each property element's key
        /// and value; other elements are ignored. A missing value attribute stores null, while a
        /// missing key or a key repeated in the file makes Dictionary.Add throw out of Load.
        /// </summary>
        private void ReadProperties(XmlTextReader reader,string endElement)
        {
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.LocalName.Equals(ENTRY))
                        {
                            string key = reader.GetAttribute(KEY);
                            string value = reader.GetAttribute(VALUE);
                            dictionary.Add(key, value);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (reader.LocalName.Equals(endElement))
                        {
                            return;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Lists pairs in dictionary enumeration order with a trailing comma, e.g.
        /// Properties[a=1,b=2,].
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Properties[");
            foreach (KeyValuePair<string, object> pair in dictionary)
            {
                sb.Append(pair.Key);
                sb.Append("=");
                sb.Append(pair.Value);
                sb.Append(",");
            }
            sb.Append("]");
            return sb.ToString();
        }
        /// <summary>
        /// Returns false only for a null/empty or unknown key, and a stored null gives true with
        /// default(T). Example: after Load, the stored string "42" read as TryGet&lt;int&gt; is not
        /// an int, so Int32Converter parses it invariantly to 42. After TrySet("n", 42), the boxed
        /// int matches exactly and is unboxed directly.
        /// </summary>
        public bool TryGet<T>(string key, out T value)
        {
            value = default(T);
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }
            if (!dictionary.ContainsKey(key))
            {
                return false;
            }
            object storedValue = dictionary[key];
            if (storedValue == null)
            {
                return true;
            }
            Type type = typeof(T);
            if (storedValue.GetType().Equals(type))
            {
                value = (T)storedValue;
            }
            else if (storedValue is string)
            {
                string stringValue = (string)storedValue;
                TypeConverter converter = TypeDescriptor.GetConverter(type);
                value = (T)converter.ConvertFromInvariantString(stringValue);
            }
            return true;
        }
        
        /// <summary>
        /// Adds or replaces the value and keeps the typed object until Save. A value that Save
        /// could not write (no converter from string) is refused: false, and nothing changes.
        /// </summary>
        public bool TrySet<T>(string key, T value)
        {
            // Null passes this check and is stored; Save then writes that entry without a value
            // attribute.
            if (value != null && !TypeDescriptor.GetConverter(value).CanConvertFrom(typeof(string)))
            {
                return false;
            }
            if (dictionary.ContainsKey(key))
            {
                dictionary[key] = value;
            }
            else
            {
               dictionary.Add(key, value);
            }
            return true;
        }
    }
}
