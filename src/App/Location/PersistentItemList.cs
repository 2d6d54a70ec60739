/*
 * Keeps the workspace's ordered list of loggable items, along with a set of the sensor details
 * those items refer to, so membership checks on sensor items are fast. Add, remove and clear keep
 * the list and set in step and mark the workspace dirty. Load reads an XML file from the storage
 * folder into the list, and Save writes the list back, using the invariant culture so numbers
 * parse the same way on any device. GetPids and GetSensorItems flatten the items into the distinct
 * definitions and sensor types they need.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Globalization;
using ConnectionTypes;
using Logging;
using LoggableItems;
using Sensors;

namespace App.Location
{
    // Workspace - contains collection of PIDs
    internal class PersistentItemList : IEnumerable<ListItem>
    {
        /// <summary>
        /// Written as an attribute on the root element by Save; Load does not read it.
        /// </summary>
        private static readonly string s_sDocumentTag = StringTable.DecodeText016();

        private readonly string m_sStorageFolder;
        private readonly List<ListItem> m_oItems;
        /// <summary>
        /// Holds the details of every sensor item currently in the list, so sensor items are
        /// compared by their details and not by instance.
        /// </summary>
        private readonly HashSet<ItemDetails> m_oPids;
        /// <summary>
        /// Set by any change to the list and cleared by a successful Load or by Save.
        /// </summary>
        private bool m_bIsDirty;

        // Constructor
        internal PersistentItemList(string sInternalStorageFolder)
        {
            m_sStorageFolder = sInternalStorageFolder;
            m_oItems = [];
            m_oPids = [];
        }

        private string FilePath => Path.Combine(m_sStorageFolder, StringTable.DecodeFileName());

        internal bool IsDirty
        {
            get => m_bIsDirty;
            private set => m_bIsDirty = value;
        }

        internal bool ContainsKey(ItemDetails oPidDefinition)
        {
            return m_oPids.Contains(oPidDefinition);
        }

        internal bool ContainsItem(ListItem oLoggableItem)
        {
            // Two distinct sensor items with equal details count as the same entry; other items
            // use list membership.
            if (oLoggableItem is SensorItem oPidItem) return m_oPids.Contains(oPidItem.Details);
            return m_oItems.Contains(oLoggableItem);
        }

        internal void AddItem(ListItem oLoggableItem)
        {
            // Duplicates are ignored and leave the dirty flag unchanged.
            if (!ContainsItem(oLoggableItem)) {
                m_oItems.Add(oLoggableItem);
                if (oLoggableItem is SensorItem oPidItem) m_oPids.Add(oPidItem.Details);
                IsDirty = true;
            }
        }

        internal void RemoveItem(ListItem oLoggableItem)
        {
            m_oItems.Remove(oLoggableItem);
            if (oLoggableItem is SensorItem oPidItem) {
                m_oPids.Remove(oPidItem.Details);
                // Only the first item that references the removed sensor is removed along with it.
                var oSensorItem = m_oItems.Find(oItem => oItem is SensorItem oSens && oSens.References(oPidItem));
                if (oSensorItem != null) m_oItems.Remove(oSensorItem);
            }

            // Set even if the item was not in the list.
            IsDirty = true;
        }

        internal void Clear()
        {
            m_oItems.Clear();
            m_oPids.Clear();
            IsDirty = true;
        }

        /// <summary>
        /// Items are added to the current contents without clearing them first, and AddItem skips
        /// duplicates; returns false when the file is missing or anything fails while reading it.
        /// </summary>
        internal bool Load()
        {
            try {
                var sWorkspacePath = FilePath;
                if (File.Exists(sWorkspacePath)) {
                    using FileStream oFileStream = new(sWorkspacePath, FileMode.Open, FileAccess.Read);
                    // With a null resolver, external entities and DTDs referenced by the file are
                    // not fetched.
                    XmlDocument oDoc = new() { XmlResolver = null };
                    oDoc.Load(oFileStream);
                    XmlNode oWorkspaceNode = XmlHelper.FindNode(StringTable.DecodeRootElement(), oDoc.ChildNodes);
                    if (oWorkspaceNode != null) {
                        // The culture named in the file is used for parsing its items, so files
                        // written with another culture still load correctly.
                        var oFileCulture = CultureInfo.GetCultureInfo(oWorkspaceNode.Attributes[StringTable.DecodeText108()].Value);
                        foreach (XmlNode oPidItemNode in oWorkspaceNode.SelectNodes(StringTable.DecodeItemPath())) {
                            var oPidItem = ListItem.FromXml(oPidItemNode, oFileCulture);
                            // Nodes that ListItem.FromXml cannot turn into an item come back null
                            // and are skipped.
                            if (oPidItem != null) AddItem(oPidItem);
                        }
                    }

                    IsDirty = false;
                    return true;
                }
            } catch {
                // suppress
            }

            return false;
        }

        internal void Save()
        {
            IsDirty = false;
            using FileStream fs = new(FilePath, FileMode.Create);
            // FileMode.Create replaces any existing file, so the saved list reflects only the
            // current items.
            XmlTextWriter oXmlWriter = new(fs, System.Text.Encoding.UTF8)
            {
                Formatting = Formatting.Indented, Indentation = 1, Namespaces = false
            };
            oXmlWriter.WriteStartDocument();
            CultureInfo oUSCulture = CultureInfo.InvariantCulture;
            oXmlWriter.WriteStartElement(StringTable.DecodeRootElement());
            // The culture's name is stored on the root so Load can parse values with the same
            // culture.
            oXmlWriter.WriteAttributeString(StringTable.DecodeText108(), oUSCulture.Name);
            oXmlWriter.WriteAttributeString(StringTable.DecodeText109(), s_sDocumentTag);
            oXmlWriter.WriteStartElement(StringTable.DecodeItemsElement());
            foreach (var oLoggableItem in m_oItems) {
                oXmlWriter.WriteStartElement(StringTable.DecodeItemElement());
                ListItem.WriteXml(oLoggableItem, oXmlWriter, oUSCulture);
                oXmlWriter.WriteEndElement();
            }

            oXmlWriter.WriteEndElement();
            oXmlWriter.WriteEndElement();
            oXmlWriter.Close();
        }

        internal ItemDetails[] GetPids()
        {
            // The list keeps the order in which definitions first appear, and Contains removes
            // duplicates that several items require.
            List<ItemDetails> oPIDDefinitionsList = [];
            foreach (var oLoggableItem in m_oItems) {
                var oRequiredPIDs = oLoggableItem.GetRequiredPids();
                if (oRequiredPIDs != null) {
                    foreach (var oPidDefinition in oRequiredPIDs) {
                        if (!oPIDDefinitionsList.Contains(oPidDefinition)) oPIDDefinitionsList.Add(oPidDefinition);
                    }
                }
            }

            return oPIDDefinitionsList.ToArray();
        }

        internal SensorType2[] GetSensorItems()
        {
            // Only sensor list items contribute, and each sensor type appears once.
            return m_oItems.Select(oItem => new { oItem, sensorLoggableItem = oItem as SensorListItem })
                .Where(oLoggableItem => oLoggableItem.sensorLoggableItem != null)
                .Select(oLoggableItem => oLoggableItem.sensorLoggableItem.Details.SensorType).Distinct().ToArray();
        }

        // IEnumerable
        public IEnumerator<ListItem> GetEnumerator()
        {
            return m_oItems.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_oItems.GetEnumerator();
        }
    }
}
