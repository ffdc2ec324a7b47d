using System;
using System.Security.Policy;
using System.Threading;

namespace melretix.Application.Hosting
{
	/// <summary>
	/// Runs an assembly in its own application domain on a separate thread.
	/// </summary>
	public class HostedApplication
	{
		internal string domainName;
		internal string processName;
		internal AppDomain ad;
		internal  Thread appThrd;
		/// <summary>
		/// This is passed as text, "1000", as the hosted assembly's only argument.
		/// </summary>
		internal  int sleepTime=1000;

		/// <summary>
		/// Create application domain for hosted application;
		/// </summary>
		/// <param name="domain"></param>
		/// <param name="process"></param>
		public HostedApplication(string domain, string process)
		{
			/// save domain name for future
			this.domainName=domain;
			this.processName=process;

			/// create new application domain
			this.ad=AppDomain.CreateDomain(domain);

		}

		/// <summary>
		/// Execute hosted assembly 
		/// </summary>
		public void Run()
		{
			// Each call starts another thread that executes the assembly in the same domain.
			appThrd = new Thread( new ThreadStart( RunApp ));
			appThrd.Start();
		}

		private void RunApp()
		{
			string[] args = new string[1];
			args[0] = this.sleepTime.ToString();
			// ExecuteAssembly blocks until the hosted entry point returns, which is why it runs on
			// the worker thread rather than the caller's.
			this.ad.ExecuteAssembly(this.processName, (Evidence)null, args );
		}
	}
}
