using System;
using System.Windows.Forms;
using System.Reflection;
using melretix.Windows.Forms.Collections;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// Summary description for UserCommandsManager.
	/// </summary>
	public class UserCommandsManager
	{
		public UserCommandsManager()
		{

		}
	}
	/// <summary>
	/// A command is one method on an owner object, with enabled, checked and visible state shared
	/// by all UI objects attached to it.
	/// </summary>
	public class UserCommand
	{
		#region Constructor
		public UserCommand(string name, MethodInfo method, object owner)
		{
			this.Name = name ;
			this.Method = method ;
			this.Owner = owner ;
		}
		#endregion

		private bool _enabled = true;
		private bool _checked;
		private bool _visible = true;

		public string					Name;				//friendly
		public MethodInfo				Method;			//the method to invoke
		public object					Owner;			//the object that owns the method
		
		
		//clients user interface objects that work against this command of the collection of objects implementing IUserCommandUserInterface
		internal IUserCommandUserInterfaceCollection IUserCommandUserInterfaces = new IUserCommandUserInterfaceCollection();
		
		
		#region UIstate
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				// Passing this as sender means no attached UI object is skipped, so every one of
				// them is updated.
				SetEnabledState(value, this);
			}
		}
		public bool Checked
		{
			get
			{
				return _checked;
			}
			set
			{
				SetCheckedState(value, this);
			}
		}
		public bool Visible
		{
			get
			{
				return _visible ;
			}
			set
			{
				// Skipping an unchanged value avoids pushing state out to every attached UI object
				// again.
				if(value != Visible)//call set visible state only if the new value is different than the existing
					SetVisibleState(value, this);
			}
		}
		#endregion

		#region UIstate sets
		/// <summary>
		///			Synchronizes the state the command with the state of the clients' user interface objects (so that manipulations from user interface will be reflected programatically ;)
		/// </summary>
		/// <param name="enabled"></param>
		/// <param name="sender"></param>
		internal void SetEnabledState(bool enabled, object sender)
		{
			// The UI object that reported the change is skipped so that it is not set again and
			// does not echo the change back.
			for(int i = 0 ; i < IUserCommandUserInterfaces.Count ; i ++)//for each user interface object sync up the enabled state
				if((object)IUserCommandUserInterfaces[i] != sender)
					IUserCommandUserInterfaces[i].Enabled = enabled;

			// The local value is stored only after the UI objects are updated, so during that loop
			// Enabled still returns the old value.
			this._enabled = enabled;//finally store the state locally
		}
		internal void SetCheckedState(bool isChecked, object sender)
		{
			for(int i = 0 ; i < IUserCommandUserInterfaces.Count ; i ++)
				if((object)IUserCommandUserInterfaces[i] != sender)
					IUserCommandUserInterfaces[i].Checked = isChecked;
			
			this._checked = isChecked ;
		}
		internal void SetVisibleState(bool visible, object sender)
		{
			// Unlike the enabled and checked setters, visibility pushes to the UI objects only
			// when the value really changes.
			if(_visible != visible)
			{
				for(int i = 0 ; i < IUserCommandUserInterfaces.Count ; i ++)//for each user interface object sync up the visible state
					if((object)IUserCommandUserInterfaces[i] != sender)
						IUserCommandUserInterfaces[i].Visible = visible;

				this._visible = visible;//finally store the state locally
			}	
		}
		#endregion

		#region Invoke

		/// <summary>
		///		Invokes this command
		/// </summary>
		public void Invoke()
		{
			this.Invoke(this, new EventArgs());
		}
		/// <summary>
		///		Invokes this command
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void Invoke(object sender, EventArgs e)
		{
			// The call is made by name on the owner's runtime type with (sender, e), so an
			// overload with that signature must exist; Owner must not be null when Method is set.
			if(Method != null)
				this.Owner.GetType().InvokeMember(this.Method.Name , BindingFlags.InvokeMethod, null,this.Owner, new object[]{sender,e});
		}
		#endregion
	}
}
