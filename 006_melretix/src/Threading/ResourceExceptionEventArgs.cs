using System;
using System.Windows.Forms;

using melretix.Threading;

namespace melretix.Threading
{
	#region ResourceExceptionEventArgs Definition
	/// <summary>
	///		Exposes the error raised when an exception is raised by a Resource 
	/// </summary>
	public sealed class ResourceExceptionEventArgs : EventArgs
	{
		#region Constructors
		/// <summary>
		/// The private constructor forces callers to supply at least a resource and an exception.
		/// </summary>
		private ResourceExceptionEventArgs () {}

		/// <summary>
		///		Creates an instance of the class
		/// </summary>
		/// <param name="resource"></param>
		/// <param name="exception"></param>
		public ResourceExceptionEventArgs(object resource, Exception exception)
		{
			this.resource = resource ;
			this.exception = exception;
		}
		
		/// <summary>
		///		Creates an instance of the class
		/// </summary>
		/// <param name="resource"></param>
		/// <param name="workItem"></param>
		/// <param name="exception"></param>
		public ResourceExceptionEventArgs(object resource, IWorkItem workItem, Exception exception)
		{
			this.resource = resource ;
			this.workItem=  workItem;
			this.exception = exception;
		}
		#endregion

		#region Data
		private object resource;
		private Exception exception;
		/// <summary>
		/// Stays null when the first constructor is used; handlers must allow for that.
		/// </summary>
		private IWorkItem workItem;//if the exception was raised while the resource was running this item
		#endregion

		#region Properties
		/// <summary>
		///		Exception raised 
		/// </summary>
		public Exception Exception
		{
			get{return exception;}
		}

		/// <summary>
		///		Related IWorkItem if any ( exception has been raised while the resource was running this work item )
		/// </summary>
		public IWorkItem WorkItem
		{
			get{return workItem;}
		}

		/// <summary>
		///		Resource to which this event refers to 
		/// </summary>
		public object Resource
		{
			get{return resource;}
		}
		#endregion
	}
	#endregion
}
