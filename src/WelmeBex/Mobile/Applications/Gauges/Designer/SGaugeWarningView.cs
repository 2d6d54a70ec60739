/*
 * Provides an Android layout for editing one ThresholdRule, with two comparison spinners, two
 * value sliders and a highlight color picker. Every constructor inflates the layout and wires the
 * delete button, and Bind later attaches the rule and fills the controls from it. Each control
 * handler writes its new value straight into the bound rule, which the caller shares by reference,
 * and then raises Changed. The delete button raises WarningChanged instead, carrying the bound
 * rule so the owner can tell which rule to remove.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Gauges;
using WelmeBex.Mobile.Applications.Adapters;
using WelmeBex.Mobile.Applications.Gauges.Designer;
using WelmeBex.Resources.General;

namespace WelmeBex.Mobile.Applications.Gauges.Designer
{
	public class SGaugeWarningView : LinearLayout
	{
		/// <summary>
		/// Null until Bind runs; the handlers mutate this instance in place rather than a copy.
		/// </summary>
		private ThresholdRule Warning;
		private EnumArrayAdapter<ComparisonType> WarningComparisonAdapter;
		private Spinner WarningComparisonSpinner;
		private SliderRow WarningValueSlider;
		private EnumArrayAdapter<ComparisonType> SuperWarningComparisonAdapter;
		private Spinner SuperWarningComparisonSpinner;
		private SliderRow SuperWarningValueSlider;
		private ColorPickerRow WarningColorPicker;

		internal event EventHandler<WarningEventArgs> WarningChanged;

		void OnWarningChanged(WarningEventArgs e)
		{
			// Copying the delegate to a local first means a subscriber that unsubscribes on
			// another thread between the check and the call cannot cause a null invocation.
			EventHandler<WarningEventArgs> handler = WarningChanged;
			if (handler != null) handler(this, e);
		}
		
		internal event EventHandler Changed;

		protected void RaiseChanged(EventArgs e)
		{
			EventHandler handler = Changed;
			if (handler != null) handler(this, e);
		}

		/// <summary>
		/// The runtime uses this constructor when it wraps an existing Java peer, so it must also
		/// run Setup for the child views to exist.
		/// </summary>
		protected SGaugeWarningView (IntPtr o, Android.Runtime.JniHandleOwnership p) : base (o, p) 
		{
			Setup();
		}

		public SGaugeWarningView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		    Setup();
		}

		public SGaugeWarningView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		    Setup();
		}

		/// <summary>
		/// Inflating with this as the root attaches the layout's views as children of this
		/// LinearLayout, which lets later FindViewById calls find them.
		/// </summary>
		private void Setup()
		{
			((LayoutInflater) Context.GetSystemService(Context.LayoutInflaterService))
				.Inflate(Resource.Layout.SGaugeWarningView, this);

			FindViewById<Button>(Resource.Id.DeleteButton).Click += OnDeleteButtonClicked;
		}
		
		internal void ShowWarningText(int index)
		{
			// The format string from the string table receives the warning label as argument 0 and
			// the caller's index as argument 1.
			FindViewById<TextView>(Resource.Id.TitleText).Text = 
				string.Format(global::App.StringTable.ReadText38422Len14(), Strings.WarningText, index);
		}

		/// <summary>
		/// Must follow construction, because it assigns every control field and subscribes their
		/// handlers; the delete button is the only control wired earlier.
		/// </summary>
		internal void Bind(ThresholdRule warning, float valueMin, float valueMax)
		{
			Warning = warning;

			var comparisonTypes = Enum2.GetValues<ComparisonType>().ToList();
			
			WarningComparisonSpinner = FindViewById<Spinner>(Resource.Id.WarningComparisonSpinner);
			// The primary spinner omits ComparisonType.None, while the second spinner below offers
			// the full list.
			var warningComparision = comparisonTypes.Where(o => o != ComparisonType.None).ToList();
			WarningComparisonAdapter = new EnumArrayAdapter<ComparisonType>(Context, Android.Resource.Layout.SimpleSpinnerItem, warningComparision);
			WarningComparisonSpinner.Adapter = WarningComparisonAdapter;
			// The handler is attached after the initial selection is set, so it reads positions
			// from an adapter already matching the rule.
			WarningComparisonSpinner.SetSelection(WarningComparisonAdapter.GetPosition(Warning.Comparison), true);
			WarningComparisonSpinner.ItemSelected += OnWarningComparisonItemSelected;

			WarningValueSlider = FindViewById<SliderRow>(Resource.Id.WarningValueSlider);
			WarningValueSlider.SetTitle(Strings.ValueText + Strings.HighCaps);
			// Both sliders share the same range, valueMin to valueMax, from the caller.
			WarningValueSlider.SetMinMax(valueMin, valueMax);
			WarningValueSlider.Value = (float)Warning.Value;
			WarningValueSlider.OnValueChanged = OnWarningValueSliderValueChanged;
			
			FindViewById<TextView>(Resource.Id.SuperWarningComparisonText).Text = Strings.ComparisonText + Strings.HighCaps;
			FindViewById<TextView>(Resource.Id.SuperWarningValueText).Text = Strings.ComparisonText + Strings.LowCaps;
			
			SuperWarningComparisonSpinner = FindViewById<Spinner>(Resource.Id.SuperWarningComparisonSpinner);
			SuperWarningComparisonAdapter = new EnumArrayAdapter<ComparisonType>(Context, Android.Resource.Layout.SimpleSpinnerItem, comparisonTypes);
			SuperWarningComparisonSpinner.Adapter = SuperWarningComparisonAdapter;
			SuperWarningComparisonSpinner.SetSelection(SuperWarningComparisonAdapter.GetPosition(Warning.LimitComparison), true);
			SuperWarningComparisonSpinner.ItemSelected += OnSuperWarningComparisonItemSelected;

			SuperWarningValueSlider = FindViewById<SliderRow>(Resource.Id.SuperWarningValueSlider);
			SuperWarningValueSlider.SetTitle(Strings.ValueText + Strings.LowCaps);
			SuperWarningValueSlider.SetMinMax(valueMin, valueMax);
			SuperWarningValueSlider.Value = (float)Warning.Limit;
			SuperWarningValueSlider.OnValueChanged = OnSuperWarningValueSliderValueChanged;
			
			WarningColorPicker = FindViewById<ColorPickerRow>(Resource.Id.ColorPicker);
			WarningColorPicker.SetTitle(Strings.ColorText);
			WarningColorPicker.Value = Warning.Highlight;
			WarningColorPicker.OnValueChanged = OnWarningColorPickerValueChanged;
		}

		private void OnDeleteButtonClicked(object o, EventArgs e)
		{
			try
			{
				OnWarningChanged(new WarningEventArgs(Warning));
			}
			catch (Exception ex)
			{
				global::Dialogs.AppBootstrap.ErrorReporter.LogException(ex);
			}
		}
		
		private void OnWarningComparisonItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
		{
			// Reads the spinner's current position rather than the event args, then maps it back
			// to an enum value through the same adapter.
			Warning.Comparison = WarningComparisonAdapter.GetItem(WarningComparisonSpinner.SelectedItemPosition);
			
			RaiseChanged(EventArgs.Empty);
		}

		private void OnWarningValueSliderValueChanged()
		{
			Warning.Value = WarningValueSlider.Value;
			
			RaiseChanged(EventArgs.Empty);
		}
		
		private void OnSuperWarningComparisonItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
		{
			Warning.LimitComparison = SuperWarningComparisonAdapter.GetItem(SuperWarningComparisonSpinner.SelectedItemPosition);
			
			RaiseChanged(EventArgs.Empty);
		}

		private void OnSuperWarningValueSliderValueChanged()
		{
			// Each slider handler copies the slider value into the matching rule field before
			// notifying, so Changed subscribers see the updated rule.
			Warning.Limit = SuperWarningValueSlider.Value;
			
			RaiseChanged(EventArgs.Empty);
		}

		private void OnWarningColorPickerValueChanged()
		{
			Warning.Highlight = WarningColorPicker.Value;
			
			RaiseChanged(EventArgs.Empty);
		}
		
		/// <summary>
		/// Carries the rule whose delete button was pressed; the setter is private, so the rule is
		/// fixed once constructed.
		/// </summary>
		internal class WarningEventArgs : EventArgs
		{
			public WarningEventArgs(ThresholdRule warning)
			{
				Warning = warning;
			}

			public ThresholdRule Warning { get; private set; }
		}
	}
}
