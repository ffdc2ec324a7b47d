using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace melretix.Application.Framework
{
	/// <summary>
	/// Summary description for UserForm.
	/// </summary>
	public class UserForm : Form
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public UserForm()
		{

			// A form is registered only if a context already exists. Forms created earlier are
			// never tracked.
			RegisterForm();
		}
		/// <summary>
		/// Default form close event handling
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			// Unregistering after base.OnClosed lets Closed handlers still find the form in Forms.
			UnRegisterForm();
		}

		protected virtual void RegisterForm()
		{
			if( UserApplicationContext.Current != null ) 
			{
				UserApplicationContext.Forms.Add(this);
			}
		}

		protected virtual void UnRegisterForm()
		{
			// The Contains check makes a second unregister do nothing.
			if( UserApplicationContext.Current != null && UserApplicationContext.Forms.Contains(this) ) 
			{
				UserApplicationContext.Forms.Remove(this);
            }
		}
	}
}
