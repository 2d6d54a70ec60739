using Android.Graphics;

namespace Gauges
{
    internal partial class ggv
    {
        private readonly SampleHistory history = new SampleHistory();

        private GraphGaugeModel graphModel;

        /// <summary>Whether the graph has changed since it was drawn.</summary>
        private bool isDirty;

        private Path gridPath;

        private Path labelPath;

        private Path dataPath;

        private Path stalePath;

        /// <summary>
        /// A null series is replaced by a new GraphGaugeModel before it reaches the base
        /// constructor. Model is then cast back to GraphGaugeModel, and that cast throws if Model
        /// holds any other type.
        /// </summary>
        internal ggv(global::Dialogs.ContextHolder context, GraphGaugeModel series, PanelLayoutLocation panelLayoutLocation) : base(context, series ?? new GraphGaugeModel(), panelLayoutLocation)
        {
            SetSeries((GraphGaugeModel)Model);
        }
    }
}
