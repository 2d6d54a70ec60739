/*
 * Provides the designer panel for a gauge of type J.u, binding a label-position spinner and
 * several slider rows to the gauge's fields. AdG loads each control with the gauge's current value
 * and a range, and wires a change handler. Each handler copies the control's new value back into
 * the matching gauge field and then calls AhD with empty arguments.
 */
using System;
using System.Linq;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Util;
using Android.Runtime;

using Adapters = WelmeBex.Mobile.Applications.Adapters;
using Designer = WelmeBex.Mobile.Applications.Gauges.Designer;

namespace k {
	[Register("sgadfv")]
	internal class sgadfv : WelmeBex.Mobile.Applications.Gauges.Designer.SGaugeDesignerFrameView {
		J.u gauge;
		Spinner labelPositionSpinner;
		WelmeBex.Mobile.Applications.Adapters.EnumArrayAdapter<J.y> labelPositionAdapter;
		WelmeBex.Mobile.Applications.Gauges.Designer.SliderRow lineLengthSlider;
		WelmeBex.Mobile.Applications.Gauges.Designer.SliderRow horizontalMinSlider;
		WelmeBex.Mobile.Applications.Gauges.Designer.SliderRow horizontalMaxSlider;
		WelmeBex.Mobile.Applications.Gauges.Designer.SliderRow offsetSlider;

		protected sgadfv(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public sgadfv(Context context, IAttributeSet attrs) : base(context, attrs) {
		}

		public sgadfv(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) {
		}

		/// <summary>
		/// Inflates the frame layout with this view as parent, so its rows become children that AdG
		/// later finds by id.
		/// </summary>
		protected override void BQ() {
			var inflater = Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
			inflater.Inflate(WelmeBex.Resources.Resource.Layout.sSGaugeDesignerFrameView, this);
		}

		internal override void AdG(J.K selectedGauge) {
			// The gauge field is set before the base call and before any control reads from it; a
			// gauge of another type leaves it null.
			this.gauge = selectedGauge as J.u;
			base.AdG(selectedGauge);

			this.labelPositionSpinner = this.FindViewById<Spinner>(WelmeBex.Resources.Resource.Id.spinner1);

			// The spinner lists every value the helper returns for J.y. QO maps the gauge's
			// current cZA back to a position so the spinner opens on it.
			var labelPositions = __n4d7b3ef7300acf70c892d832.__n50cff72c8e550546d661ec23.__n2d8a2f07b3508ed650e91220<J.y>().ToList();

			this.labelPositionAdapter = new Adapters.EnumArrayAdapter<J.y>(this.Context, Android.Resource.Layout.SimpleSpinnerItem, labelPositions);
			this.labelPositionSpinner.Adapter = this.labelPositionAdapter;
			this.labelPositionSpinner.SetSelection(this.labelPositionAdapter.QO(this.gauge.cZA));
			// The handler is attached after the initial selection is set, and each AdG call adds
			// another subscription.
			this.labelPositionSpinner.ItemSelected += this.OnLabelPositionSelected;

			this.lineLengthSlider = this.FindViewById<Designer.SliderRow>(WelmeBex.Resources.Resource.Id.sliderRowLineLenght);
			lineLengthSlider.Visibility = ViewStates.Visible;
			// Ranges per row: line length 0 to 0.25, both horizontal rows -0.5 to 0.5, offset -1
			// to 1. Each row starts at the gauge value it later writes back.
			lineLengthSlider.SetMinMax(0f, 0.25f);
			lineLengthSlider.SetTitle(WelmeBex.Resources.Dashboard.Strings.LineLengthText);
			lineLengthSlider.cZa = this.gauge.cZa;
			lineLengthSlider.BZa = this.OnLineLengthChanged;

			this.horizontalMinSlider = this.FindViewById<Designer.SliderRow>(WelmeBex.Resources.Resource.Id.sliderRowHorMin);
			horizontalMinSlider.Visibility = ViewStates.Visible;
			horizontalMinSlider.SetMinMax(-0.5f, 0.5f);
			horizontalMinSlider.SetTitle(WelmeBex.Resources.Dashboard.Strings.HorizontalPositionText);
			horizontalMinSlider.cZa = this.gauge.cZH;
			horizontalMinSlider.BZa = this.OnHorizontalMinChanged;
			// BZa, BZA and BZb receive a range and starting value here but no change handler, so
			// this method gives them no path back into the gauge.
			BZa.SetMinMax(-0.5f, 0.5f);
			BZa.cZa = this.gauge.cZh;
			BZA.SetMinMax(-0.5f, 0.5f);
			BZA.cZa = this.gauge.cZd;

			BZb.SetMinMax(-1.0f, 1.0f);
			BZb.cZa = this.gauge.cZb;

			this.horizontalMaxSlider = this.FindViewById<Designer.SliderRow>(WelmeBex.Resources.Resource.Id.sliderRowHorMax);
			horizontalMaxSlider.Visibility = ViewStates.Visible;
			horizontalMaxSlider.SetMinMax(-0.5f, 0.5f);
			horizontalMaxSlider.SetTitle(WelmeBex.Resources.Dashboard.Strings.HorizontalPositionText);
			horizontalMaxSlider.cZa = this.gauge.cZD;
			horizontalMaxSlider.BZa = this.OnHorizontalMaxChanged;

			this.offsetSlider = this.FindViewById<Designer.SliderRow>(WelmeBex.Resources.Resource.Id.sliderRowE);
			offsetSlider.Visibility = ViewStates.Visible;
			offsetSlider.SetMinMax(-1.0f, 1.0f);
			offsetSlider.SetTitle(WelmeBex.Resources.Dashboard.Strings.HorizontalPositionText);
			offsetSlider.cZa = this.gauge.cZB;
			offsetSlider.BZa = this.OnOffsetChanged;
		}

		void OnLabelPositionSelected(object sender, AdapterView.ItemSelectedEventArgs e) {
			// The value comes from the adapter at the spinner's selected position, and AhD is then
			// raised as in every slider handler.
			this.gauge.cZA = this.labelPositionAdapter.GetItem(this.labelPositionSpinner.SelectedItemPosition);
			this.AhD(EventArgs.Empty);
		}

		void OnLineLengthChanged() {
			this.gauge.cZa = this.lineLengthSlider.cZa;
			this.AhD(EventArgs.Empty);
		}

		void OnHorizontalMinChanged() {
			this.gauge.cZH = this.horizontalMinSlider.cZa;
			this.AhD(EventArgs.Empty);
		}

		void OnHorizontalMaxChanged() {
			this.gauge.cZD = this.horizontalMaxSlider.cZa;
			this.AhD(EventArgs.Empty);
		}

		void OnOffsetChanged() {
			this.gauge.cZB = this.offsetSlider.cZa;
			this.AhD(EventArgs.Empty);
		}
	}
}
