using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using melretix.Windows.Forms.Collections;

#pragma warning disable 0105, 0108

namespace melretix.Application.Framework {
	/// <summary>
	/// Represents a set of toolbars that can be dynamically changed.
	/// </summary>
    [System.CLSCompliant(false)]
    public class DynamicToolBarManager {
        /// <summary>
        /// Underlying static toolbars
        /// </summary>
        private UserCommandToolBarCollection _static_toolbars = new UserCommandToolBarCollection();
        /// <summary>
        /// Underlying dynamic toolbars
        /// </summary>
        private UserCommandToolBarCollection _dynamic_toolbars = new UserCommandToolBarCollection();

        /// <summary>
        /// Gets or sets a value containing the static toolbars
        /// </summary>
		public UserCommandToolBarCollection StaticToolBars {
			// This can be null once null has been assigned through the setter.
			get { return _static_toolbars; }
			set {
                // The whole swap is wrapped in one update, so the host lays out once rather than
                // after every add and remove.
                _manager.BeginUpdate();
                // The handler is taken off the old collection first, so later edits to a
                // collection that has been dropped no longer change the host.
                if(StaticToolBars != null) StaticToolBars.CollectionChanged -= StaticToolBars_CollectionChanged;
				_static_toolbars = value;
                // The new field has to be assigned before this call, because removing redundant
                // toolbars checks both fields. Toolbars from the old set that are in neither
                // collection are taken out here.
                update_static_toolbars();
                // The handler is attached only after the sync, so syncing cannot trigger a second
                // update for the same change.
                if(StaticToolBars != null) StaticToolBars.CollectionChanged += StaticToolBars_CollectionChanged;
                _manager.EndUpdate();
			}
		}
        /// <summary>
        /// Gets or sets a value containing the dynamic toolbars
        /// </summary>
        public UserCommandToolBarCollection DynamicToolBars {
            // This can be null once null has been assigned through the setter.
            get { return _dynamic_toolbars; }
            set {
                // The whole swap is wrapped in one update so the host lays out only once.
                _manager.BeginUpdate();
                // The handler is taken off the old collection first, so a collection that has been
                // dropped no longer drives the host.
                if(DynamicToolBars != null) DynamicToolBars.CollectionChanged -= DynamicToolBars_CollectionChanged;
                // Assigning null is allowed: the sync then keeps only the static toolbars.
                _dynamic_toolbars = value;
                // This must run after the field is reassigned, so that toolbars found only in the
                // old collection count as redundant.
                update_dynamic_toolbars();
                if(DynamicToolBars != null) DynamicToolBars.CollectionChanged += DynamicToolBars_CollectionChanged;
                _manager.EndUpdate();
            }
        }

        /// <summary>
        /// Gets the control that the manager is managing
        /// </summary>
        public System.Windows.Forms.Control Control {
            // This belongs to the inner manager, which is created once and never replaced, so the
            // same control is always returned.
            get { return _manager.Control; }
        }

        /// <summary>
        /// Underlying toolbar manager
        /// </summary>
        private melretix.Windows.Forms.ToolBarManager _manager = new melretix.Windows.Forms.ToolBarManager();

        /// <summary>
        /// Creates a new instance of <see cref="DynamicToolBarManager"/>
        /// </summary>
        public DynamicToolBarManager() {
            // These go through the properties so they attach to the initial empty collections.
            // Nothing is synced here because both start empty.
            StaticToolBars.CollectionChanged += StaticToolBars_CollectionChanged;
            DynamicToolBars.CollectionChanged += DynamicToolBars_CollectionChanged;
        }

		/// <summary>
        /// Removes any redundant toolbars
        /// </summary>
        private void remove_redundant_toolbars() {
            // The loop runs backwards so removing an entry does not shift the indexes still to be
            // visited. A toolbar stays if either collection holds it, and a null collection holds
            // nothing. Toolbars added to the host directly are removed too, on the next sync.
            for(int index = _manager.ToolBars.Count - 1; index >= 0; index--)
                if((_static_toolbars == null || !_static_toolbars.Contains(_manager.ToolBars[index]))
					&& (_dynamic_toolbars == null || !_dynamic_toolbars.Contains(_manager.ToolBars[index])))
					_manager.ToolBars.Remove(_manager.ToolBars[index]);
        }
        /// <summary>
        /// Updates the static toolbars
        /// </summary>
        private void update_static_toolbars() {
            // Layout is suspended so that removing and adding many toolbars causes a single layout
            // pass.
            _manager.Control.SuspendLayout();
			remove_redundant_toolbars();
            // Toolbars are added in collection order and only if missing, so a toolbar in both
            // collections appears once. Toolbars already present keep their current position.
            if(_static_toolbars != null) {
                for(int index = 0; index < _static_toolbars.Count; index++)
                    if(!_manager.ToolBars.Contains(_static_toolbars[index]))
                        _manager.ToolBars.Add(_static_toolbars[index]);
            }
			// This must be paired with the suspend above, and no exception guard sits between
			// them.
			_manager.Control.ResumeLayout();
        }
        /// <summary>
        /// Updates the dynamic toolbars
        /// </summary>
        private void update_dynamic_toolbars() {
			// Unlike the static path, this one does not suspend layout, so each add or remove may
			// lay out the host.
			remove_redundant_toolbars();
			// Only missing toolbars are appended, after those already present, so a dynamic
			// toolbar never goes ahead of a static one that is already there.
			if(_dynamic_toolbars != null) {
                for(int index = 0; index < _dynamic_toolbars.Count; index++)
                    if(!_manager.ToolBars.Contains(_dynamic_toolbars[index]))
                        _manager.ToolBars.Add(_dynamic_toolbars[index]);
            }
        }

        /// <summary>
        /// Occurs when the Toolbars under the static toolbar section are changed
        /// </summary>
        private void StaticToolBars_CollectionChanged(object sender, CollectionChangeEventArgs e) {
            // Any kind of change, whether add, remove or refresh, triggers a full resync rather
            // than one step per item.
            update_static_toolbars();
        }
        /// <summary>
        /// Occurs when the toolbars under the dynamic toolbar section are changed
        /// </summary>
        private void DynamicToolBars_CollectionChanged(object sender, CollectionChangeEventArgs e) {
            // Any kind of change triggers a full resync of the dynamic set.
            update_dynamic_toolbars();
        }

	}
}
