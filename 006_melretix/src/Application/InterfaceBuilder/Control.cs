/*
 * Base for interface controls bound to InputValue objects. Edited text is parsed into every bound
 * value and one change notification fires. Each bound value's ValueChanged event pushes its state
 * back into the control through an overridable hook.
 */
using System;
using System.Collections.Generic;

namespace melretix.Application.InterfaceBuilder {
    public abstract class Control {
        protected ParameterlessEventHandler InputValueChangedHandler;
        protected List<InputValue> InputValues = new List<InputValue>();
        public abstract bool IsEnabled { get; set; }
        public abstract bool IsVisible { get; set; }

        /// <summary>
        /// Every bound value parses the text, and the handler runs once only if at least one Parse
        /// returned true. With no bound values nothing happens.
        /// </summary>
        protected void UpdateInputValues(string text) {
            if (InputValues.Count > 0) {
                bool changed = false;
                foreach (InputValue inputValue in InputValues) {
                    if (inputValue.Parse(text, false)) changed = true;
                }
                if (changed && InputValueChangedHandler != null) {
                    InputValueChangedHandler();
                }
            }
        }

        protected virtual void UpdateControlFromInputValue(InputValue inputValue) { }

        /// <summary>
        /// A duplicate is neither stored nor subscribed twice, but the control is refreshed from
        /// the value either way.
        /// </summary>
        protected virtual void AddInputValue(InputValue inputValue) {
            if (!InputValues.Contains(inputValue)) {
                InputValues.Add(inputValue);
                inputValue.ValueChanged += InputValue_ValueChanged;
            }
            UpdateControlFromInputValue(inputValue);
        }

        private void InputValue_ValueChanged(object sender, EventArgs e) {
            UpdateControlFromInputValue(sender as InputValue);
        }

        protected void OnUnknownSubControl(SubControl subControl) {
            throw new Exception(string.Format("Unknown SubControl Type: {0}! [Control: {1}]", subControl.GetType(), GetType()));
        }
    }
}
