using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Logging
{
    /// <summary>
    /// An item of the workspace (a sensor, a group, a map), kept as one XML element. Each kind
    /// registers a factory that reads its element back.
    /// </summary>
    internal abstract class ListItem : App.Location.FilterableItem
    {
        private static readonly Dictionary<string, ItemFactory> factories = new Dictionary<string, ItemFactory>();

        internal static void RegisterFactory(ItemFactory factory)
        {
            lock (factories)
                factories[factory.ElementName] = factory;
        }

        /// <summary>Reads an item; an element no factory knows gives null.</summary>
        internal static ListItem FromXml(XmlNode node, CultureInfo culture)
        {
            ItemFactory factory;
            lock (factories)
                factories.TryGetValue(node.Name, out factory);
            return factory?.Create(node, culture);
        }

        internal static void WriteXml(ListItem item, XmlWriter writer, CultureInfo culture)
        {
            writer.WriteStartElement(item.ElementName);
            item.WriteContent(writer, culture);
            writer.WriteEndElement();
        }

        protected abstract string ElementName { get; }

        protected abstract void WriteContent(XmlWriter writer, CultureInfo culture);

        /// <summary>The item as shown: its element's text.</summary>
        internal virtual string GetName()
        {
            var text = new System.Text.StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
                WriteContent(writer, CultureInfo.InvariantCulture);
            return text.ToString();
        }

        public string GetDisplayName() => GetName();

        /// <summary>Two items are the same when they are of one kind and written alike.</summary>
        internal bool IsSameItem(ListItem other) => other != null && other.ElementName == ElementName && other.GetName() == GetName();

        /// <summary>The vehicle's parameters the item needs read; null for none.</summary>
        internal virtual ConnectionTypes.ItemDetails[] GetRequiredPids() => null;

        /// <summary>Forgets what was read for the item; an item that keeps nothing has nothing to forget.</summary>
        internal virtual void ClearData()
        {
        }
    }

    internal static class XmlHelper
    {
        /// <summary>The first of the nodes with the name, or null.</summary>
        internal static XmlNode FindNode(string name, XmlNodeList nodes) => System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<XmlNode>(nodes), node => node.Name == name);
    }

    /// <summary>Lets something happen at most once an interval.</summary>
    internal partial class RateLimiter
    {
        private readonly TimeSpan interval;
        private DateTime last = DateTime.MinValue;

        internal RateLimiter(int milliseconds)
        {
            interval = TimeSpan.FromMilliseconds(milliseconds);
        }

        /// <summary>True, and the interval begins again, once the interval has passed.</summary>
        internal bool IsElapsed()
        {
            lock (this)
            {
                if (DateTime.Now - last < interval)
                    return false;
                last = DateTime.Now;
                return true;
            }
        }
    }

    /// <summary>Creates the items of one kind from their XML elements.</summary>
    internal sealed class ItemFactory
    {
        internal ItemFactory(string elementName, Func<XmlNode, CultureInfo, ListItem> create)
        {
            ElementName = elementName;
            Create = create;
        }

        internal string ElementName { get; }

        internal Func<XmlNode, CultureInfo, ListItem> Create { get; }
    }

    /// <summary>A sensor of the workspace, by its key.</summary>
    internal class SensorItem : ListItem
    {
        internal SensorItem(string key)
        {
            Key = key;
            Details = ConnectionTypes.ItemDetails.Find(key);
        }

        /// <summary>A parameter of the vehicle, by its parameter table entry's key.</summary>
        internal SensorItem(ConnectionTypes.ItemDetails details)
        {
            Key = details.GetDisplayName();
            Details = details;
        }

        internal string Key { get; }

        internal ConnectionTypes.ItemDetails Details { get; }

        internal ConnectionTypes.ItemDetails Definition() => Details;

        internal ConnectionTypes.ItemDetails GetId() => Details;

        internal ConnectionTypes.ItemDetails GetPid() => Details;

        internal override ConnectionTypes.ItemDetails[] GetRequiredPids() => Details == null ? null : new[] { Details };

        /// <summary>Whether the item stands for the same parameter as the other.</summary>
        internal bool References(SensorItem other) => other != this && other.Details == Details;

        protected override string ElementName => nameof(SensorItem);

        protected override void WriteContent(XmlWriter writer, CultureInfo culture) => writer.WriteString(Key);

        internal static ItemFactory CreateFactory() => new ItemFactory(nameof(SensorItem), (node, culture) => new SensorItem(node.InnerText));
    }
}

namespace ConnectionTypes
{
    /// <summary>A named group of workspace items.</summary>
    internal class GroupItem : Logging.ListItem
    {
        internal GroupItem(string name)
        {
            Name = name;
        }

        internal string Name { get; }

        internal GroupItem GetDetails() => this;

        internal string GetDescription() => Name;

        protected override string ElementName => nameof(GroupItem);

        protected override void WriteContent(System.Xml.XmlWriter writer, System.Globalization.CultureInfo culture) => writer.WriteString(Name);

        internal static Logging.ItemFactory CreateFactory() => new Logging.ItemFactory(nameof(GroupItem), (node, culture) => new GroupItem(node.InnerText));
    }
}

namespace Mapping
{
    /// <summary>A map of the workspace, by the key of the sensor it colours the route with.</summary>
    internal class MapItem : Logging.ListItem
    {
        internal MapItem(string key)
        {
            Key = key;
        }

        internal string Key { get; }

        protected override string ElementName => nameof(MapItem);

        protected override void WriteContent(System.Xml.XmlWriter writer, System.Globalization.CultureInfo culture) => writer.WriteString(Key);

        internal static Logging.ItemFactory CreateFactory() => new Logging.ItemFactory(nameof(MapItem), (node, culture) => new MapItem(node.InnerText));
    }
}
