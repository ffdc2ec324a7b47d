/*
 * A graph component that stands for a set of aggregated components and exposes one context whose X
 * and Y bounds span all of theirs. After each range adjustment and at layout, the bounds are
 * recomputed from the members' contexts, so those contexts must be set before these calls. The
 * component's own context is the combined one.
 */
using System.Drawing;
using melretix.Drawing.Charts.Components.Collections;

namespace melretix.Drawing.Charts.Components {
    public class GraphComponentWithCombiningContext : GraphComponent {
        protected GraphComponentCollection AggregatedComponents;
        protected GraphComponentContext CombinedContext;

        public GraphComponentWithCombiningContext() {
            CombinedContext = new GraphComponentContext();
            AggregatedComponents = new GraphComponentCollection();
        }

        public GraphComponentWithCombiningContext(GraphComponent aggComponent) {
            CombinedContext = new GraphComponentContext();
            AggregatedComponents = new GraphComponentCollection();
            AggregatedComponents.Add(aggComponent);
        }

        public GraphComponentWithCombiningContext(GraphComponentCollection aggComponents) {
            CombinedContext = new GraphComponentContext();
            AggregatedComponents = new GraphComponentCollection(aggComponents);
        }

        /// <summary>
        /// The given context object itself becomes the combined context, so the bounds written by
        /// recombining are visible through it.
        /// </summary>
        public GraphComponentWithCombiningContext(GraphComponentContext aggContext) {
            CombinedContext = aggContext;
            AggregatedComponents = new GraphComponentCollection();
        }

        public override void AdjustXRanges(Graphics g) {
            base.AdjustXRanges(g);
            CombineContexts();
        }

        public override void AdjustYRanges(Graphics g) {
            base.AdjustYRanges(g);
            CombineContexts();
        }

        /// <summary>
        /// DrawRect lands on the combined context, since ComponentContext returns it; base layout
        /// is not called.
        /// </summary>
        public override void FinalizeLayout(Rectangle rect) {
            ComponentContext.DrawRect = rect;
            CombineContexts();
        }

        public GraphComponentCollection AggregatedGraphComponents {
            get { return AggregatedComponents; }
            set { AggregatedComponents = value; }
        }

        /// <summary>
        /// The first non-null member context seeds the bounds, back colour and direction, and then
        /// every member widens the bounds. For example, members spanning X 0..5 and 2..9 give 0..9.
        /// With no non-null members the previous bounds stay.
        /// </summary>
        private void CombineContexts() {
            var ps = new Scale(0.0, 0.0);

            var first = true;
            for (int i = 0; i < AggregatedComponents.Count; i++) {
                GraphComponent component = AggregatedComponents[i];

                GraphComponentContext context = null;
                if (component != null) {
                    context = component.ComponentContext;
                }

                if (first && context != null) {
                    CombinedContext.MaxX = context.MaxX;
                    CombinedContext.MaxY = context.MaxY;
                    CombinedContext.MinX = context.MinX;
                    CombinedContext.MinY = context.MinY;
                    CombinedContext.BackColor = context.BackColor;
                    CombinedContext.LeftToRight = context.LeftToRight;
                    first = false;
                }

                if (context != null) {
                    if (context.MaxX > CombinedContext.MaxX) CombinedContext.MaxX = context.MaxX;
                    if (context.MaxY > CombinedContext.MaxY) CombinedContext.MaxY = context.MaxY;
                    if (context.MinX < CombinedContext.MinX) CombinedContext.MinX = context.MinX;
                    if (context.MinY < CombinedContext.MinY) CombinedContext.MinY = context.MinY;
                }
            }

            if (ps.XScale == -1.0) ps.XScale = 0.0;
            if (ps.YScale == -1.0) ps.YScale = 0.0;
        }

        /// <summary>
        /// Setting copies only the back colour into the combined context before passing the value
        /// to the base; reads still return the combined context.
        /// </summary>
        public override GraphComponentContext ComponentContext {
            get { return CombinedContext; }
            set {
                CombinedContext.BackColor = value.BackColor;
                base.ComponentContext = value;
            }
        }
    }
}
