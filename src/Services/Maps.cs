using System;
using System.Collections.Generic;
using System.Linq;

namespace Protocol
{
    partial class DurationFormatter
    {
        private Logging.ListItem mapItem;
        private EventHandler mapItemChanged;
        private EventHandler<__n8f11b05da785e43e713d0377> valuesUpdated;

        /// <summary>The item the map shows: the vehicle speed until another is chosen.</summary>
        internal App.Location.FilterableItem __na10390bf3d712e6733d47988() => mapItem ??= new Logging.SensorItem(ConnectionTypes.ItemDetails.GetStandardItems().Secondary);

        /// <summary>Chooses the item the map shows.</summary>
        internal void SetMapItem(Logging.ListItem item)
        {
            mapItem = item;
            mapItemChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void __nac9c9bbb4fbc2590b4e111b9(EventHandler handler) => mapItemChanged += handler;

        internal void __ncae3faf9dfd314f29b094015(EventHandler handler) => mapItemChanged -= handler;

        /// <summary>Adds a handler of each round of values the session reads.</summary>
        internal void AddValuesUpdatedHandler(EventHandler<__n8f11b05da785e43e713d0377> handler)
        {
            if (valuesUpdated == null)
                session.ValuesChanged += OnValuesChanged;
            valuesUpdated += handler;
        }

        internal void __nc3820dc45a904388470cde95(EventHandler<__n8f11b05da785e43e713d0377> handler)
        {
            valuesUpdated -= handler;
            if (valuesUpdated == null)
                session.ValuesChanged -= OnValuesChanged;
        }

        private void OnValuesChanged(object sender, Logging.ChangeEventArgs e) => valuesUpdated?.Invoke(this, new __n8f11b05da785e43e713d0377(new ReadValues(e.Values())));
    }

    /// <summary>A round of values read, for the screens that show them by item.</summary>
    internal class __n8f11b05da785e43e713d0377 : EventArgs
    {
        private readonly ReadValues values;

        internal __n8f11b05da785e43e713d0377(ReadValues values)
        {
            this.values = values;
        }

        internal ReadValues __nd84b3a1734b4c2b2af1a8d37() => values;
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
    internal static class a
    {
        internal static class CZa
        {
            internal enum CZA
            {
                /// <summary>The map.</summary>
                BZa
            }
        }

        internal static void Jb(CZa.CZA screen) => Analytics2.LogSimpleEvent(screen.ToString());
    }

    partial class TipsPresenter
    {
        internal void MT(Android.Content.Context context) => ShowMapTip(context);
    }
}
