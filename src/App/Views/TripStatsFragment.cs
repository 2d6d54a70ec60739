/*
 * Shows a bar chart of trip statistics for the current vehicle, for one grouping and one measure,
 * and lets the user page back through older ranges. OnCreateView builds the layout and wires the
 * history buttons, and OnStart draws the first chart. Each input (history buttons, swipe and tap
 * on the chart panel, and the two settings dialogs) changes SelectedGroup, SelectedMeasure or
 * Quantity and then calls RefreshStats. RefreshStats builds the ChartBundle once, makes sure its
 * panel is in the container, and passes it the current GroupedTrips and measure.
 * ChartBundle.UpdateSeries uses SeriesDataSource to turn the groups into bar values and axis
 * labels, and sizes bars and label fonts by the number of items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using UiComponents;
using App.Location;
using Dialogs;
using WelmeBex.Mobile.Applications;
using WelmeBex.Resources;
using WelmeBex.Resources.General;
using OxyPlot;
using OxyPlot.Axes;
using Color =System.Drawing.Color;
using AndroidX.AppCompat.App;

namespace App.Views
{

    /// <summary>
    /// View for viewing vehicle trip stats
    /// </summary>
    [ComponentName("tsv")]
    class TripStatsFragment : BaseFragment
    {
        /// <summary>
        /// Created on the first RefreshStats and then reused, so the panel's Tapped and Swiped
        /// handlers are attached only once for the fragment's lifetime.
        /// </summary>
        private ChartBundle chart ;

        /// <summary>
        /// Stores the range offest (zero based) for the toal result set used when querying the db
        /// </summary>
        internal int Quantity { get ; private set ; }

        /// <summary>
        /// Container control 
        /// </summary>
        private Android.Widget.LinearLayout statsContainer ;

        /// <summary>
        /// Next history button
        /// </summary>
        private Button nextButton ;

        /// <summary>
        /// Prev history button
        /// </summary>
        private Button prevButton ;

        /// <summary>
        /// Starts at the enum's default value. It is changed by the measure dialog or by tapping
        /// the chart, and it is passed to UpdateSeries on every refresh.
        /// </summary>
        private TripHistory.TripMeasure SelectedMeasure { get ; set ; }

        /// <summary>
        /// Set to Day by the constructor. Writes should go through SelectedGroup so that Quantity
        /// is reset.
        /// </summary>
        private __n4d7b3ef7300acf70c892d832.TripGrouping selectedGroup ;
        internal __n4d7b3ef7300acf70c892d832.TripGrouping SelectedGroup { 
            get { return selectedGroup ; }
            set {
                // Quantity is passed to GetGroupedTrips together with the group, so a real change
                // of group starts again at offset zero. Assigning the same group keeps the current
                // offset.
                if (selectedGroup != value)
                {
                    selectedGroup = value ;
                    Quantity = 0;
                }
            }
        }

        /// <summary>
        /// Display stats for current statistics render settings
        /// </summary>
        internal TripHistory.GroupedTrips SelectedTrip {
            get {
                // SelectedTrip is null when there is no current vehicle or it is not a Vehicle2.
                // UpdateSeries then draws no bars and leaves the chart title empty.
                if (AppBootstrap.Engine.GetCurrentVehicle() is __n4a64a107f0cb32536e5bce6c.Vehicle2 o )
                    return TripHistory.TripStatistics.GetGroupedTrips(o, SelectedGroup, Quantity);
                else return null ;
            }
        }


        /// <summary>
        /// Refresh trip status
        /// </summary>
        private void RefreshStats()
        {
            // The lazy creation and the event subscriptions are inside the same branch, which
            // keeps the handlers from being added twice when RefreshStats runs again.
            if (chart == null)
            {
                chart = CreateChart();
                chart.StatsPanel.Tapped+=OnCycleMeasure;
                chart.StatsPanel.Swiped+=OnNavigate;
            }
            // OnCreateView can run again with a new statsContainer while the cached chart still
            // sits in the old one, so the panel is re-attached on each refresh.
            AddChartIfMissing(chart.StatsPanel);

            // SelectedTrip is read here, so each refresh queries the statistics for the current
            // vehicle, group and offset.
            chart.UpdateSeries(SelectedTrip,SelectedMeasure);
        }

        private void OnNavigate(object o, SwipeEventArgs p)
        {
            try
            {
                // A Newer swipe stops at offset 0 and an Older swipe has no upper limit. The
                // grouping swipes step through the TripGrouping values and wrap at either end.
                switch (p.Direction)
                {
                    case SwipeDirection.Newer: if (Quantity > 0) { Quantity--; } break;
                    case SwipeDirection.Older: Quantity++; break;
                    case SwipeDirection.PreviousGrouping:
                    case SwipeDirection.NextGrouping:
                        // Here v is the list of grouping values, and the step is made on the
                        // position of SelectedGroup within it.
                        var v = __n4d7b3ef7300acf70c892d832.EnumUtilities.GetValues<__n4d7b3ef7300acf70c892d832.TripGrouping>() ;
                        var forward = p.Direction == SwipeDirection.NextGrouping;
                        var i = __n4d7b3ef7300acf70c892d832.EnumUtilities.IndexOf<__n4d7b3ef7300acf70c892d832.TripGrouping>(SelectedGroup ,v) ;
                        if(forward) i++; else i--;

                        var group = default(__n4d7b3ef7300acf70c892d832.TripGrouping) ;
                        // When TryGetValueAt returns false for the stepped index, going forward
                        // wraps to the first value and going backward wraps to the last. For
                        // example, at index 0 a backward swipe gives -1 and selects v[v.Length -
                        // 1]. Setting SelectedGroup this way also resets Quantity to 0.
                        if(__n4d7b3ef7300acf70c892d832.EnumUtilities.TryGetValueAt<__n4d7b3ef7300acf70c892d832.TripGrouping>(i, ref group))SelectedGroup = group ;
                        else if(forward) SelectedGroup = v[0] ;
                        else SelectedGroup= v[v.Length - 1] ;

                        break;
                }

                RefreshStats();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        /// <summary>
        /// A tap on the chart panel selects the next measure. Past the last one it falls back to
        /// ss[0], so repeated taps cycle through every TripMeasure value.
        /// </summary>
        private void OnCycleMeasure(object o, EventArgs p)
        {
            try
            {
                var s = SelectedMeasure;
                var ss = __n4d7b3ef7300acf70c892d832.EnumUtilities.GetValues<TripHistory.TripMeasure>() ;
                var measure = default(TripHistory.TripMeasure) ;
                if(__n4d7b3ef7300acf70c892d832.EnumUtilities.TryGetValueAt<TripHistory.TripMeasure>(__n4d7b3ef7300acf70c892d832.EnumUtilities.IndexOf<TripHistory.TripMeasure>(s,ss) + 1, ref measure))
                    SelectedMeasure = measure ;
                else 
                    SelectedMeasure = ss[0] ;
                RefreshStats();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        private ChartBundle CreateChart()
        {
            // Builds the plot, both axes and the panel once. The NaN plot margins let OxyPlot size
            // the left, top and bottom margins itself, and only the right margin is fixed at 20.
            var model = new StatsPlotModel(0)
            {
                PlotMargins = new OxyPlot.OxyThickness(double.NaN ,double.NaN,20d,double.NaN),
                Padding = new OxyPlot.OxyThickness(8d),
                IsLegendVisible = false,
                Background =OxyPlot.OxyColors.Transparent,
                PlotAreaBackground=GraphFragment.ToOxyColor(ThemeColors.Palette.DarkSurface),
                PlotAreaBorderThickness = new OxyPlot.OxyThickness(2d),
                PlotAreaBorderColor =GraphFragment.ToOxyColor(ThemeColors.Palette.Gray),
                TitleColor = GraphFragment.ToOxyColor(ThemeColors.Palette.TitleColor),
                TitleFontSize = 16d
            } ;

            // Category axis for the bar labels, with text rotated 45 degrees so that dense date
            // labels fit along the bottom.
            var xAxis = new OxyPlot.Axes.CategoryAxis()
            {
                Position=AxisPosition.Bottom,
                TickStyle = TickStyle.Inside,
                Angle = 45d,
            };

            // StyleAxis sets TitleColor to the text color, so the bar-colored title set on the
            // label axis further down has to come after this call or it would be overwritten.
            StyleAxis(xAxis, model);
            model.Axes.Add(xAxis) ;

            var yAxis = new LinearAxis()
            {
                Position=AxisPosition.Left
            };
            StyleAxis(yAxis, model);
            yAxis.MajorGridlineStyle = LineStyle.Solid;
            yAxis.MinorGridlineStyle = LineStyle.Solid;
            model.Axes.Add(yAxis) ;

            // This same color fills the bars through ChartBundle.TitleColor, so the label axis
            // title matches the bars.
            var t = GraphFragment.ToOxyColor(BarColor) ;
            xAxis.TitleColor = t;

            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Solid;

            // The panel wraps the model, and it is the view that RefreshStats adds to
            // statsContainer and whose tap and swipe events drive the handlers.
            var dd = CreateStatsPanel(model) ;
            dd.BackgroundColor = ThemeColors.Palette.DarkBackground ; 

            return new ChartBundle
            {
                Model=model,
                LabelAxis=xAxis,
                ValueAxis=yAxis,
                TitleColor=t,
                StatsPanel=dd 
            } ;

            }

        /// <summary>
        /// Shared styling for both axes: theme text, tick and gridline colors, the model's default
        /// font at 11 points for labels and titles, and zoom and pan turned off so touch gestures
        /// reach the panel's own tap and swipe handling.
        /// </summary>
        private void StyleAxis(OxyPlot.Axes.Axis xAxis,OxyPlot.PlotModel model)
        {
            xAxis.TextColor = GraphFragment.ToOxyColor(ThemeColors.Palette.TitleColor);
            xAxis.TitleColor = xAxis.TextColor;
            xAxis.TicklineColor =GraphFragment.ToOxyColor(ThemeColors.Palette.HintColor);
            xAxis.AxislineStyle = LineStyle.Solid;
            xAxis.MinorGridlineColor =GraphFragment.ToOxyColor(ThemeColors.Palette.Overlay);
            xAxis.MajorGridlineColor =xAxis.MinorGridlineColor  ;
            xAxis.AxislineColor =xAxis.TicklineColor;

            xAxis.Font = model.DefaultFont;
            xAxis.TitleFont = xAxis.Font;
            xAxis.FontSize = AxisFontSize;
            xAxis.TitleFontSize =AxisTitleFontSize;
            xAxis.IsZoomEnabled=false;
            xAxis.IsPanEnabled =false;
        }

        private Color BarColor => Color.RoyalBlue ;

        private double AxisFontSize=>11d ;
        private double AxisTitleFontSize=>AxisFontSize ;

        internal float DisplayDensity => Resources.DisplayMetrics.ScaledDensity;

        /// <summary>
        /// With no current vehicle this shows a centered message and registers neither the settings
        /// menu nor the history buttons. On any exception it logs the error and returns null.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater ,ViewGroup container ,Bundle savedInstanceState)
        {
            try
            {
                var activity = Activity ;

                var rootView = inflater.Inflate(Resource.Layout.tripStatsVw,container,attachToRoot:false) ;

                //Settings action 
                if (AppBootstrap.Engine.GetCurrentVehicle() != null)
                    RegisterMenuProvider(new MenuProviderAdapter(Resource.Menu.settingsVw,OnMenuItemSelected));

                statsContainer = rootView.FindViewById<LinearLayout>(Resource.Id.statsContainer);
                

                // The vehicle is looked up again here rather than reused from the menu check
                // above, so both checks depend on GetCurrentVehicle returning the same value
                // during this call.
                if (AppBootstrap.Engine.GetCurrentVehicle() == null)
                {
                    var tv = new TextView(activity)
                    {
                        Text = Strings.VehicleMustBeSelectedToViewTripStatsText
                    };

                    tv.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                    tv.Gravity = GravityFlags.Center;
                    statsContainer.AddView(tv);
                }
                else
                {
                    // Next moves to older ranges by raising Quantity. Prev starts disabled and
                    // gray because the starting offset 0 is the newest range.
                    nextButton = rootView.FindViewById<Button>(Resource.Id.nextHistoryBtn);
                    nextButton.Click += OnNextClick;
                    nextButton.Visibility = ViewStates.Visible;
                    
                    prevButton = rootView.FindViewById<Button>(Resource.Id.prevHistoryBtn);
                    prevButton.Click += OnPrevClick;
                    prevButton.Visibility = ViewStates.Visible;
                    prevButton.Enabled = false;


                    UpdatePrevButtonColor(); /*<- refresh button appearance*/
                }

                var eo = rootView.FindViewById<LinearLayout>(Resource.Id.bottomContainer);

                // The palette color is converted channel by channel to an Android color, so that
                // the root view and the bottom bar share the chart panel's background.
                var co = ThemeColors.Palette.DarkBackground ;
                var jbk = Android.Graphics.Color.Argb(alpha:co.A,red:co.R,green:co.G,blue:co.B);
            
                rootView.SetBackgroundColor(jbk);
                eo.SetBackgroundColor(jbk);

                return rootView;

            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }

            return null;
        }

        /// <summary>
        /// Event handler
        /// </summary>
        public override void OnStart()
        {
            try
            {
                base.OnStart();
                
                // The chart is refreshed on every start, so any change to the vehicle or to the
                // data since the last start shows up.
                RefreshStats();

            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowMessage(Activity,ex) ;
            }

        }


        /// <summary>
        /// Create the stats panel control for the given model
        /// </summary>
        /// <returns></returns>
        private StatsPanelView CreateStatsPanel(StatsPlotModel model)=>new StatsPanelView(Activity,null,model);

        /// <summary>
        /// The view is detached from its current parent first, because Android throws when a view
        /// that already has a parent is added to another ViewGroup. The check on the index keeps it
        /// from being added twice to the same container.
        /// </summary>
        internal  void AddChartIfMissing(Android.Views.View view)
        {
            if(statsContainer.IndexOfChild(view) < 0)
            {
                (view.Parent as ViewGroup)?.RemoveView(view);
                view.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                statsContainer.AddView(view); 
            }
        }

        /// <summary>
        /// The button text is white when enabled and gray when disabled. This has to be called
        /// after each change to prevButton.Enabled.
        /// </summary>
        private void UpdatePrevButtonColor()
        {
            if (prevButton.Enabled) prevButton.SetTextColor(Android.Graphics.Color.White) ;
            else prevButton.SetTextColor(Android.Graphics.Color.Gray) ;

        }

        /// <summary>
        /// Display a dialog which enables us to filter by statistics type
        /// </summary>
        private void ShowMeasureDialog()
        {
            // The dialog lists every TripMeasure by its resource description, and si preselects
            // the current measure.
            var options = __n4d7b3ef7300acf70c892d832.EnumUtilities.GetValues<TripHistory.TripMeasure>() ;
            var arr = options.Select(o => ResourceUtilities.GetDescription(o)).ToArray();
            var si = __n4d7b3ef7300acf70c892d832.EnumUtilities.IndexOf<TripHistory.TripMeasure>(SelectedMeasure ,options) ;

            void OnMeasureChosen(object o, DialogClickEventArgs p)
            {
                try
                {
                    // The index is checked against the options, so any value of Which outside the
                    // list changes nothing, yet the dialog is still dismissed below.
                    if (p.Which >= 0 && p.Which < options.Length)
                    {
                        SelectedMeasure = options[p.Which];
                        RefreshStats();
                    }
                    // Each choice closes the dialog at once, and touches outside it are ignored,
                    // so a list choice is the only way to close it shown here.
                    if (o is AndroidX.AppCompat.App.AlertDialog ad)
                    {
                        ad.Dismiss();
                        ad.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.ShowMessage(Activity,ex);
                }
            }

            new AndroidX.AppCompat.App.AlertDialog.Builder(Activity)
                .SetTitle(Strings.SelectTripItemText)
                .SetSingleChoiceItems(arr, si, OnMeasureChosen)
                .Show()
                .SetCanceledOnTouchOutside(false);
            
            
        }

        /// <summary>
        /// This works like ShowMeasureDialog but for TripGrouping. The choice goes through
        /// SelectedGroup, so picking a different grouping also resets Quantity to 0.
        /// </summary>
        private void ShowGroupDialog()
        {
            var options = __n4d7b3ef7300acf70c892d832.EnumUtilities.GetValues<__n4d7b3ef7300acf70c892d832.TripGrouping>() ;
            var arr = options.Select(o => ResourceUtilities.GetDescription(o)).ToArray();
            var si = __n4d7b3ef7300acf70c892d832.EnumUtilities.IndexOf<__n4d7b3ef7300acf70c892d832.TripGrouping>(SelectedGroup ,options) ;

            void OnGroupChosen(object o, DialogClickEventArgs p)
            {
                try
                {
                    if (p.Which >= 0 && p.Which < options.Length)
                    {
                        SelectedGroup = options[p.Which];
                        RefreshStats();
                    }
                    if (o is AndroidX.AppCompat.App.AlertDialog ad)
                    {
                        ad.Dismiss();
                        ad.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.ShowMessage(Activity,ex);
                }
            }

            new AndroidX.AppCompat.App.AlertDialog.Builder(Activity)
                .SetTitle(Strings.SelectAnOptionText)
                .SetSingleChoiceItems(arr, si, OnGroupChosen)
                .Show()
                .SetCanceledOnTouchOutside(false);
        }


        /// <summary>
        /// Moves one step toward newer data. If Quantity is 1, it becomes 0, the button is disabled
        /// and its text turns gray. A result below 0 is clamped back to 0.
        /// </summary>
        private void OnPrevClick(object o,EventArgs p)
        {
            try
            {
                Quantity--;
                if (Quantity <= 0)
                {
                    Quantity = 0;//yeah defensive code but who cares
                    prevButton.Enabled = false;
                }

                UpdatePrevButtonColor();
                
                RefreshStats();

            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowMessage(Activity,ex) ;
            }

        }

        /// <summary>
        /// Moves one step toward older data. Since Quantity is at least 1 after the increment, Prev
        /// is always enabled here.
        /// </summary>
        private void OnNextClick(object o,EventArgs p)
        {
            try
            {
                Quantity++;
                prevButton.Enabled = Quantity > 0;

                UpdatePrevButtonColor() ;
                
                RefreshStats();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowMessage(Activity,ex) ;
            }
        }

        /// <summary>
        /// Handle settings events
        /// </summary>
        private bool OnMenuItemSelected(int o)
        {
            try
            {
                // Returns true only for the two settings items it handles. Any other id, or an
                // exception, returns false.
                switch (o)
                {
                    case Resource.Id.statsTypeSettingChanged: ShowMeasureDialog();  return true;
                    case Resource.Id.timePeriodSettingChanged: ShowGroupDialog() ;  return true;
                }
            }catch(Exception ex) { AppBootstrap.ErrorReporter.ShowMessage(Activity,ex); }
            return false ;
        }

        /// <summary>
        /// Models stats view
        /// </summary>
        private class ChartBundle
        {
            /// <summary>
            /// These fields are set once by CreateChart through the properties below. UpdateSeries
            /// refuses to run if any of the model, axes or panel is missing.
            /// </summary>
            private StatsPlotModel model ;
            private OxyPlot.Axes.CategoryAxis labelAxis ;
            private OxyPlot.Axes.Axis valueAxis ;
            private OxyPlot.OxyColor titleColor ;
            private StatsPanelView statsPanel ;
            /// <summary>
            /// Zero until the first AdjustBarWidth call, which stores the label axis font size set
            /// by StyleAxis (11) so that later calls can restore it.
            /// </summary>
            private double baseFontSize ;

            /// <summary>
            /// Model to be plotted
            /// </summary>
            internal StatsPlotModel Model { get => model; set => model = value; }
            internal OxyPlot.Axes.CategoryAxis LabelAxis { get => labelAxis; set => labelAxis = value ; }
            internal OxyPlot.Axes.Axis ValueAxis { get => valueAxis; set => valueAxis = value ; }
            internal OxyPlot.OxyColor TitleColor { get => titleColor; set => titleColor = value; }
            internal StatsPanelView StatsPanel { get => statsPanel; set => statsPanel = value ; }

            /// <summary>
            /// Display data for based on this state
            /// </summary>
            internal void UpdateSeries(TripHistory.GroupedTrips o,TripHistory.TripMeasure p) 
            { 
                if(Model == null || LabelAxis == null || ValueAxis == null || StatsPanel == null ) throw new InvalidOperationException(StringTable.ReadText19656Len136());

                // BuildTitles returns the range title for the plot and sets the value-axis title
                // through its out parameter. The axis title is set even when o is null.
                Model.Title = BuildTitles(p, o, out string valueTitle);
                ValueAxis.Title = valueTitle;

                // A new series is built on each update with a starting bar width of 20, which
                // AdjustBarWidth may narrow. It is filled with the bundle's bar color.
                var lsS = new OxyPlot.Series.LinearBarSeries() {FillColor = TitleColor, Title=ConnectionTypes.UserText.GetMeasureName(p), BarWidth =20 } ;

                var source = new SeriesDataSource(o, p);
                AdjustBarWidth(lsS, source.ItemCount);

                lsS.ItemsSource = source.GetDataPoints() ;
                Model.Series.Clear();
                Model.Series.Add(lsS) ;
                // The category axis key is set from the new series' hash code and copied to
                // XAxisKey, which binds this series to the label axis in place of the cleared one.
                LabelAxis.Key = lsS.GetHashCode().ToString();
                lsS.XAxisKey = LabelAxis.Key;
                LabelAxis.ItemsSource = source.GetLabels() ;
                // Passing true makes OxyPlot read the new ItemsSource collections again before
                // drawing.
                RefreshPlot(true);
            }

            /// <summary>
            /// The font size is restored to its base value first, so halving for 30 or more items
            /// never builds up across refreshes. The cases are checked in order: 35 items gives
            /// width 5 and font 11 / 2 = 5.5, 25 gives 7, 12 gives 15, and 0 to 9 keep the width of
            /// 20 set in UpdateSeries.
            /// </summary>
            private void AdjustBarWidth(OxyPlot.Series.LinearBarSeries lsS, int count)
            {
                if (baseFontSize != 0d) LabelAxis.FontSize = baseFontSize;
                else baseFontSize = LabelAxis.FontSize;

                switch(count)
                {
                    case 0: //do nothing
                        break;
                    case >= 30 :
                        lsS.BarWidth = 5 ;
                        LabelAxis.FontSize = baseFontSize / 2;
                        break; 
                    case >= 20 :
                        lsS.BarWidth = 7;
                        break ;
                    case >= 10:
                        lsS.BarWidth = 15 ;
                        break; 
                }
            }

            internal void RefreshPlot(bool updateData)
            {
                Model?.InvalidatePlot(updateData);
            }

            /// <summary>
            /// For FuelCost the unit is the currency symbol from preferences. Other measures use
            /// the unit name for the platform's unit system. With a unit, valueTitle comes from a
            /// format string given the name and the unit. With an empty unit it is just the name.
            /// </summary>
            private static string BuildTitles(TripHistory.TripMeasure measure, TripHistory.GroupedTrips stats, out string valueTitle)
            {
                var name = ConnectionTypes.UserText.GetMeasureName(measure);
                string unit;
                if (measure == TripHistory.TripMeasure.FuelCost)
                    unit = AppBootstrap.Preferences2.ConnectionSection.CurrencySymbol;
                else
                    unit = TripHistory.TripStatistics.GetMeasureUnit(measure, AppBootstrap.Platform2.__n19e86678568f3fd946e3b0b9().GetUnitSystem()).GetName();

                if (!string.IsNullOrEmpty(unit)) valueTitle = string.Format(StringTable.ReadText38940Len18(), name, unit);
                else valueTitle = name;

                // With no stats there is no range to describe, so the plot title is empty.
                if (stats == null) return string.Empty;
                return TripHistory.TripStatistics.GetRangeTitle(stats.GetGrouping(), stats.GetRangeStart(), stats.GetRangeEnd());
            }
        }

        /// <summary>
        /// Supplies bar values and labels for the displayed trip stats
        /// </summary>
        private class SeriesDataSource
        {
            /// <summary>
            /// Filled once by Load in the constructor. With null stats it stays empty, and
            /// ItemCount is 0.
            /// </summary>
            private readonly List<TripHistory.TripRecord> items ;
            private readonly TripHistory.GroupedTrips stats ;
            private readonly TripHistory.TripMeasure measure ;

            internal SeriesDataSource(TripHistory.GroupedTrips stats, TripHistory.TripMeasure measure)
            {
                items = new List<TripHistory.TripRecord>();
                this.stats = stats;
                this.measure = measure;
                Load();
            }

            internal int ItemCount => items.Count;

            /// <summary>
            /// Each record becomes a DataPoint whose X is its position in items, so it lines up
            /// with the label at the same position on the category axis. Values are rounded to two
            /// decimals, for example 3.14159 becomes 3.14.
            /// </summary>
            internal System.Collections.IEnumerable GetDataPoints()
            {
                int index = 0;
                foreach (var record in items)
                {
                    // stats is read only inside the loop, so with null stats and no items it is
                    // never used.
                    double value = Math.Round(GetValue(stats.GetVehicle(), record, measure), 2);
                    yield return new DataPoint(index, value);
                    index++;
                }
            }

            /// <summary>
            /// Labels come out in the same order as GetDataPoints. Trip, Hour, Week and Month each
            /// have their own format, and any other grouping falls back to the short date.
            /// </summary>
            internal System.Collections.IEnumerable GetLabels()
            {
                foreach (var record in items)
                {
                    switch (stats.GetGrouping())
                    {
                        case __n4d7b3ef7300acf70c892d832.TripGrouping.Trip:
                            yield return record.Start.ToShortTimeString();
                            break;
                        case __n4d7b3ef7300acf70c892d832.TripGrouping.Hour:
                            yield return record.Start.ToString(StringTable.TextAt28502Len8());
                            break;
                        case __n4d7b3ef7300acf70c892d832.TripGrouping.Week:
                            yield return record.Start.ToString(StringTable.TextAt33386Len8());
                            break;
                        case __n4d7b3ef7300acf70c892d832.TripGrouping.Month:
                            yield return record.Start.ToString(StringTable.TextAt8394Len16());
                            break;
                        default:
                            yield return record.Start.ToShortDateString();
                            break;
                    }
                }
            }

            /// <summary>
            /// Under Trip grouping every record of every group is added one by one, so there is one
            /// bar per trip. Under any other grouping each group adds only its total, so there is
            /// one bar per group.
            /// </summary>
            private void Load()
            {
                if (stats == null) return;

                foreach (TripHistory.TripGroup group in stats)
                {
                    if (stats.GetGrouping() == __n4d7b3ef7300acf70c892d832.TripGrouping.Trip)
                    {
                        foreach (TripHistory.TripRecord record in group)
                            items.Add(record);
                        continue;
                    }

                    items.Add(group.GetTotal());
                }
            }

            /// <summary>
            /// A null record gives 0. Other records are converted with the same platform unit
            /// system that BuildTitles uses for the axis unit.
            /// </summary>
            private static double GetValue(__n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle, TripHistory.TripRecord record, TripHistory.TripMeasure measure)
            {
                if (record == null) return 0d;
                return TripHistory.TripStatistics.GetMeasureValue(vehicle, record, measure, AppBootstrap.Platform2.__n19e86678568f3fd946e3b0b9().GetUnitSystem());
            }
        }

        /// <summary>
        /// Day is the starting grouping. The field is set directly, so the Quantity reset in the
        /// setter does not run here.
        /// </summary>
        public TripStatsFragment()
        {
            selectedGroup = __n4d7b3ef7300acf70c892d832.TripGrouping.Day ;
        }
    }
}
