using Android.Graphics;

namespace Gauges
{
    internal partial class ggv
    {
        private readonly SampleHistory a = new SampleHistory();

        private D bhe;

        /// <summary>Whether the graph has changed since it was drawn.</summary>
        private bool bhf;

        private Path bhg;

        private Path bhh;

        private Path bhi;

        private Path bhj;

        internal ggv(global::Dialogs.ContextHolder context, D series, PanelLayoutLocation panelLayoutLocation) : base(context, series ?? new D(), panelLayoutLocation)
        {
            SetSeries((D)Model);
        }
    }
}
