using System;
using System.Collections.Generic;
using System.Linq;

namespace Protocol
{
    partial class DurationFormatter
    {
        private Logging.ListItem mapItem;
        private EventHandler mapItemChanged;
        private EventHandler<ValuesUpdatedEventArgs> valuesUpdated;

        /// <summary>The item the map shows: the vehicle speed until another is chosen.</summary>
        internal App.Location.FilterableItem GetMapItem() => mapItem ??= new Logging.SensorItem(ConnectionTypes.ItemDetails.GetStandardItems().Secondary);

        /// <summary>Chooses the item the map shows.</summary>
        internal void SetMapItem(Logging.ListItem item)
        {
            mapItem = item;
            mapItemChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void AddMapItemChangedHandler(EventHandler handler) => mapItemChanged += handler;

        internal void RemoveMapItemChangedHandler(EventHandler handler) => mapItemChanged -= handler;

        /// <summary>Adds a handler of each round of values the session reads.</summary>
        internal void AddValuesUpdatedHandler(EventHandler<ValuesUpdatedEventArgs> handler)
        {
            if (valuesUpdated == null)
                session.ValuesChanged += OnValuesChanged;
            valuesUpdated += handler;
        }

        internal void RemoveValuesUpdatedHandler(EventHandler<ValuesUpdatedEventArgs> handler)
        {
            valuesUpdated -= handler;
            if (valuesUpdated == null)
                session.ValuesChanged -= OnValuesChanged;
        }

        private void OnValuesChanged(object sender, Logging.ChangeEventArgs e) => valuesUpdated?.Invoke(this, new ValuesUpdatedEventArgs(new ReadValues(e.Values())));
    }

    /// <summary>A round of values read, for the screens that show them by item.</summary>
    internal class ValuesUpdatedEventArgs : EventArgs
    {
        private readonly ReadValues values;

        internal ValuesUpdatedEventArgs(ReadValues values)
        {
            this.values = values;
        }

        internal ReadValues GetValues() => values;
    }

    internal class ReadValues
    {
        private readonly IList<ConnectionTypes.SensorValueItem> values;

        internal ReadValues(IList<ConnectionTypes.SensorValueItem> values)
        {
            this.values = values;
        }

        /// <summary>Each value by the parameter it was read for.</summary>
        internal IEnumerable<KeyValuePair<ReadValueKey, double>> GetValuesByParameter() =>
            values.Select(v => new KeyValuePair<ReadValueKey, double>(new ReadValueKey(v.GetId()), v.GetValue()));
    }

    internal class ReadValueKey
    {
        private readonly ConnectionTypes.ItemDetails details;

        internal ReadValueKey(ConnectionTypes.ItemDetails details)
        {
            this.details = details;
        }

        /// <summary>Whether the value is the item's.</summary>
        internal bool MatchesItem(App.Location.FilterableItem item) => item is Logging.SensorItem sensor && sensor.Details == details;
    }
}

namespace App.Location
{
    partial interface FilterableItem
    {
        /// <summary>The item's name.</summary>
        string __nb5fdf3f56ae63088b9030ed7() => GetDisplayName();

        /// <summary>The unit the item's values are shown in; empty for an item without one.</summary>
        string GetUnitText(Core.UnitSystem units) =>
            this is Logging.SensorItem sensor && sensor.Details != null ? new Core.ScaledReading(sensor.Details.Definition, 0d, units).UnitText : string.Empty;
    }
}

namespace App.Views
{
    partial class ValueRange
    {
        internal double __n3eb7e6d1676873c81d51aba1() => Maximum();

        internal double __n87e6a36a04ae664cd75cdf8f() => Minimum();
    }
}

namespace Dialogs
{
    /// <summary>The screens shown, logged as analytics events.</summary>
    internal static class ScreenAnalytics
    {
        internal static class ScreenEvents
        {
            internal enum ScreenKind
            {
                /// <summary>The map.</summary>
                BZa
            }
        }

        internal static void LogScreen(ScreenEvents.ScreenKind screen) => Analytics2.LogSimpleEvent(screen.ToString());
    }

    partial class TipsPresenter
    {
        internal void MT(Android.Content.Context context) => ShowMapTip(context);
    }
}
