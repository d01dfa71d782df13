/*
 * Keeps designer settings in one XML tree that is loaded once at construction, with per-form
 * values stored as Value elements keyed by Form and Name, and connection entries stored as
 * Connection elements. Every method that changes the tree writes the whole file at once through
 * Save. ConnectionInfo wraps live elements of the tree, so edits made through it are written by
 * the next Save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace App.Designer
{
    /// <summary>
    /// The designer's settings store (window states by form id) and the history of recently used
    /// connections, kept in one XML file in the user's application-data folder.
    /// </summary>
    public class EditorContext
    {
        private readonly string fileName;
        private readonly XElement root;

        /// <summary>
        /// One stored value of a form, replayed through PersistentForm.ApplyProperty.
        /// </summary>
        public class KeyMessage
        {
            private readonly string name;
            private readonly object value;

            public KeyMessage(string name, object value)
            {
                this.name = name;
                this.value = value;
            }

            public string GetName() => name;

            public object GetValue() => value;
        }

        /// <summary>
        /// One entry of the connection history.
        /// </summary>
        public class ConnectionInfo
        {
            internal readonly XElement Element;

            internal ConnectionInfo(XElement element)
            {
                Element = element;
            }

            public string GetConnectionType() => (string)Element.Attribute("Type");

            public string GetConnectionString() => (string)Element.Attribute("ConnectionString");

            public void SetConnectionString(string value) => Element.SetAttributeValue("ConnectionString", value);
        }

        /// <summary>
        /// Without a path, the file lives in a ReportDesigner folder under the roaming
        /// application-data folder.
        /// </summary>
        public EditorContext()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ReportDesigner", "settings.xml"))
        {
        }

        public EditorContext(string fileName)
        {
            this.fileName = fileName;
            // A missing file starts an empty Settings tree that is first written on the first
            // save; an existing file that is not valid XML makes XElement.Load throw here.
            root = File.Exists(fileName) ? XElement.Load(fileName) : new XElement("Settings");
        }

        public void StoreValue(string formId, string name, long value, string section, double defaultValue, int order)
        {
            // An existing Form/Name pair is updated in place, so each pair appears at most once;
            // otherwise a new element is appended at the end of the root.
            XElement item = FindValue(formId, name) ?? AddElement(new XElement("Value", new XAttribute("Form", formId), new XAttribute("Name", name)));
            item.SetAttributeValue("Section", section);
            item.SetAttributeValue("Data", value);
            Save();
        }

        /// <summary>
        /// The values stored for a form; a value that fits an int is given as an int.
        /// </summary>
        public List<KeyMessage> GetValues(string formId)
        {
            List<KeyMessage> list = new List<KeyMessage>();
            foreach (XElement item in root.Elements("Value").Where(x => (string)x.Attribute("Form") == formId))
            {
                // The cast parses the Data text written by StoreValue: Data 300 yields a boxed int
                // 300, while 5000000000 exceeds int.MaxValue and stays a long.
                long value = (long)item.Attribute("Data");
                list.Add(new KeyMessage((string)item.Attribute("Name"), value >= int.MinValue && value <= int.MaxValue ? (object)(int)value : value));
            }
            return list;
        }

        /// <summary>
        /// Puts the connection first in the history (no duplicates).
        /// </summary>
        public void AddConnection(string typeName, string connectionString)
        {
            // Removing any entry with the same connection string before AddFirst keeps the history
            // free of duplicates and puts the newest connection at the front.
            FindConnection(connectionString)?.Element.Remove();
            root.AddFirst(new XElement("Connection", new XAttribute("Type", typeName), new XAttribute("ConnectionString", connectionString ?? "")));
            Save();
        }

        /// <summary>
        /// Results come in document order, newest first, and each call builds fresh wrappers over
        /// the same elements.
        /// </summary>
        public List<ConnectionInfo> GetConnectionHistory() => root.Elements("Connection").Select(x => new ConnectionInfo(x)).ToList();

        public ConnectionInfo FindConnection(string connectionString) => GetConnectionHistory().FirstOrDefault(c => c.GetConnectionString() == connectionString);

        /// <summary>
        /// Edits have already gone into the element through SetConnectionString, so this only
        /// writes the tree.
        /// </summary>
        public void UpdateConnection(ConnectionInfo info) => Save();

        private XElement FindValue(string formId, string name) => root.Elements("Value").FirstOrDefault(x => (string)x.Attribute("Form") == formId && (string)x.Attribute("Name") == name);

        private XElement AddElement(XElement element)
        {
            root.Add(element);
            return element;
        }

        private void Save()
        {
            // The folder is created first because saving to a path whose directory does not exist
            // fails.
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            root.Save(fileName);
        }
    }
}
