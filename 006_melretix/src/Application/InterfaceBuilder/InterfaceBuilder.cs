/*
 * Builds a nested control tree from a flat sequence of Start, Add and End calls. The instance the
 * calls are made on keeps two stacks, one of open builders and one of open composite controls. Add
 * hands each control to the builder on top of the stack, Start pushes and End pops. Sub-controls
 * go to the innermost open composite control instead. Each Start needs a matching End, and an open
 * composite must be ended before the builder around it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
    public abstract class InterfaceBuilder<CF> : Control where CF : ControlFactory<CF>, new()
    {

        /// <summary>
        /// Open builders with the innermost last; the instance the calls are made on holds the
        /// stack for every nesting level.
        /// </summary>
        private List<InterfaceBuilder<CF>> _current_builders_stack = new List<InterfaceBuilder<CF>>();
        private List<ICompositeControl> _current_composite_controls_stack = new List<ICompositeControl>();

        public bool UseReverseControlsOrder = false;

        public CF New = new CF();

        public InterfaceBuilder()
        {
        }

        protected abstract void AddControl(Control control);

        public InterfaceBuilder<CF> CurrentInterfaceBuilder
        {
            get { return _current_builders_stack.Count > 0 ? _current_builders_stack[_current_builders_stack.Count - 1] : null; }
        }

        public ICompositeControl CurrentCompositeControl
        {
            get { return _current_composite_controls_stack.Count > 0 ? _current_composite_controls_stack[_current_composite_controls_stack.Count - 1] : null; }

            protected set
            {
                if (value != null) _current_composite_controls_stack.Add(value);
                else _current_composite_controls_stack.RemoveAt(_current_composite_controls_stack.Count - 1);
            }
        }

        /// <summary>
        /// Needs a started builder: with an empty stack CurrentInterfaceBuilder is null and the
        /// call throws.
        /// </summary>
        public Control Add(Control control)
        {
            CurrentInterfaceBuilder.AddControl(control);
            return control;
        }

        public System.Windows.Forms.Control Add(System.Windows.Forms.Control control)
        {
            CustomWFControl wf_ctrl = new CustomWFControl(control);
            CurrentInterfaceBuilder.AddControl(wf_ctrl);
            return control;
        }

        /// <summary>
        /// With no open composite control the sub-control is returned but attached to nothing.
        /// </summary>
        public SubControl Add(SubControl subControl)
        {
            if (this.CurrentCompositeControl != null) this.CurrentCompositeControl.AddSubControl(subControl);
            return subControl;
        }

        /// <summary>
        /// Attaches the new builder to the enclosing one before pushing it, so the first Start sets
        /// the root level.
        /// </summary>
        public InterfaceBuilder<CF> Start(InterfaceBuilder<CF> interfaceBuilder)
        {
            if (CurrentInterfaceBuilder != null) CurrentInterfaceBuilder.AddControl(interfaceBuilder);
            this.CurrentBuilder = interfaceBuilder;
            return interfaceBuilder;
        }

        public ICompositeControl Start(ICompositeControl compositeControl)
        {
            this.Add(compositeControl as Control);
            this.CurrentCompositeControl = compositeControl;
            return compositeControl;
        }

        protected InterfaceBuilder<CF> CurrentBuilder
        {
            set
            {
                if (value != null) _current_builders_stack.Add(value);
                else _current_builders_stack.RemoveAt(_current_builders_stack.Count - 1);
            }
        }

        /// <summary>
        /// Ends the innermost composite control first, refreshing its items before popping it, and
        /// pops a builder only when no composite is open. Calling it with both stacks empty makes
        /// RemoveAt throw.
        /// </summary>
        public void End()
        {
            if (CurrentCompositeControl == null)
            {
                this.CurrentBuilder = null;
                return;
            }

            if (CurrentCompositeControl is IUpdatebleItems)
            {
                ((IUpdatebleItems)CurrentCompositeControl).UpdateItems();
            }

            this.CurrentCompositeControl = null;
        }
    }
}
