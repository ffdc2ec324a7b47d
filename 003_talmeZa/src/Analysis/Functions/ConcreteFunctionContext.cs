/*
 * Holds the current and real bar numbers that the caller pushes in through SetCurrentBar and
 * SetRealBar, and exposes them to analysis techniques as predefined variables. Disposal runs
 * through Dispose(bool), which calls the virtual InternalDispose hook that subclasses override to
 * release their own resources.
 */
using System;
using System.Windows.Forms;
using melretix;
using melretix.Collections;
using melretix.Collections.Generic;
using melretix.Logging;

using talmeZa;
using talmeZa.Analysis;
using talmeZa.Analysis.Collections;
using talmeZa.Analysis.TimeSeries;
using talmeZa.Data;
using talmeZa.Data.Collections;

namespace talmeZa.Analysis.Functions
{
	public class ConcreteFunctionContext : FunctionContext, IDisposable
	{
		private int _current_bar;
		private int _real_bar;

		public ConcreteFunctionContext()
		{
		}

		public override void SetCurrentBar(int currentBar)
		{
			_current_bar = currentBar;
		}

		public override void SetRealBar(int realBar)
		{
			_real_bar = realBar;
		}

		[AnalysisTechniquePredefinedVariable]
		public override int CurrentBar
		{
			get
			{
				return _current_bar;
			}
		}

		[AnalysisTechniquePredefinedVariable]
		public override int RealBar
		{
			get
			{
				return _real_bar;
			}
		}

		#region IDisposable Members

		public virtual void InternalDispose()
		{
		}

		/// <summary>
		/// Helper for InternalDispose overrides: it disposes the object only if it implements
		/// IDisposable, and ignores null or any other object.
		/// </summary>
		protected void TryToDispose(object obj)
		{
			IDisposable disposable = obj as IDisposable;

			if (disposable != null)
				disposable.Dispose();
		}

		private bool disposed = false;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		// The bulk of the clean-up code is implemented in Dispose(bool)
		protected virtual void Dispose(bool disposing)
		{
			// This runs on both paths, from Dispose and from the finalizer, so an override of
			// InternalDispose is reached in either case.
			InternalDispose();
			disposed = true;
		}

		~ConcreteFunctionContext()
		{
			// Do not re-create Dispose clean-up code here.
			// Dispose(false) is optimal in terms of 
			// readability and maintainability.
			Dispose(false);
		}
		#endregion
	}
}
