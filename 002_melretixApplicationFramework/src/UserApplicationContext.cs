using System;
using System.Collections;
using System.Security;
using System.Security.AccessControl;
using System.Security.Policy;
using System.Reflection;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Metadata;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Services;
using Microsoft.Win32;
using System.Collections.Generic;
using melretix;

namespace melretix.Application.Framework
{
	/// <summary>
	/// Provides common lifetime managment for the .Net process. 
	/// Use StartupArguments, Startup and Shutdown events (in order
	/// of firing) to hook up instead of overriding OnShutdown or 
	/// OnStartup. This is designed to support singleton UserApplications
	/// and to allow for passing command line arguments between 
	/// application instances. Call UserApplicationContext.Run to fire
	/// the event chain.
	/// </summary>
	public class UserApplicationContext : System.Windows.Forms.ApplicationContext
	{
		/// <summary>
		/// Returns all forms created on the UI thread that have
		/// registered themselves with the user application (created the base)
		/// </summary>
		public static FormCollection Forms
		{
			get
			{
                return UserApplicationContext.Current.RunningForms;
			}
		}

        public static UserApplicationContext Current
        {
            get
            {
                return m_current;
            }
        }

        public void OnFormActivated(System.Windows.Forms.Form form)
        {
            if (this.MainForm != null && form != this.MainForm && this.m_forms.Contains(form))
            {
                if (this._forms_in_reverse_zorder.Contains(form))
                    this._forms_in_reverse_zorder.Remove(form);
                this._forms_in_reverse_zorder.Add(form);
            }
        }

        public void OnFormRemoved(System.Windows.Forms.Form form)
        {
            if (this._forms_in_reverse_zorder.Contains(form))
                this._forms_in_reverse_zorder.Remove(form);
        }

        public int GetFrameZOrder(System.Windows.Forms.Form form)
        {
            if (_forms_in_reverse_zorder.Count > 0)
            {
                int i = _forms_in_reverse_zorder.IndexOf(form);
                if (i >= 0)
                    return this._forms_in_reverse_zorder.Count - i - 1;
            }
            return -1;
        }
		/// <summary>
		/// Default constructor
		/// </summary>
		public UserApplicationContext()
		{
			m_current = this;
		}

		//Singleton reference (also stored in class that marshals call from second app instance)
		private static UserApplicationContext m_current;
		private static readonly object StartupArgumentsEvent	= new object();
		private static readonly object StartupEvent				= new object();
		private static readonly object ShutdownEvent			= new object();
		private readonly EventHandlerList	m_events = new EventHandlerList();
		private readonly FormCollection		m_forms	= new FormCollection();
        private FormCollection _forms_in_reverse_zorder = new FormCollection();
        /// <summary>
        /// Gets All forms for this application context.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormCollection RunningForms
        {
            get
            {
                return this.m_forms;
            }
        }
        /// <summary>
        /// Occurs when command line arguments are passed to the application.
        /// </summary>
        [Category("Application"), Description("Occurs when command arguments are passed to the application. This may occur more than once for single instance applications")]
        public event StartupArgumentsEventHandler StartupArguments
        {
            add
            {
                m_events.AddHandler(UserApplicationContext.StartupArgumentsEvent, value);
            }
            remove
            {
                m_events.RemoveHandler(UserApplicationContext.StartupArgumentsEvent, value);
            }
        }
		/// <summary>
		/// Occurs immediately before the first form is shown in the application.
		/// </summary>
        [Category("Application"), Description("Occurs after command arguments are parsed, and before the first form is displayed. This may occur more than once for single instance applications")]
		public event StartupEventHandler Startup
		{
            add
            {
                m_events.AddHandler(UserApplicationContext.StartupEvent, value);
            }
            remove
            {
                m_events.RemoveHandler(UserApplicationContext.StartupEvent, value);
            }
		}
		/// <summary>
		/// Occurs when the application is shut down
		/// </summary>
        [Category("Application"), Description("Occurs immediately before the application is terminated")]
		public event EventHandler Shutdown
		{
            add
            {
                m_events.AddHandler(UserApplicationContext.ShutdownEvent, value);
            }
            remove
            {
                m_events.RemoveHandler(UserApplicationContext.ShutdownEvent, value);
            }
		}
        private int FirstInstanceRun(string[] args)
		{
			OnStartup(new StartupEventArgs(true));
			OnStartupArguments(new StartupArgumentsEventArgs(args, true));
			System.Windows.Forms.Application.Run(this);
			OnShutdown(EventArgs.Empty);
			return 0;
		}
        private int SecondInstanceRun(string[] args)
		{
			OnStartupArguments(new StartupArgumentsEventArgs(args, false));
			return 0;
		}

		/// <summary>
		/// Raises the StartupArguments event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnStartupArguments(StartupArgumentsEventArgs e)
		{
			if( m_events[StartupArgumentsEvent] != null ) 
			{
				((StartupArgumentsEventHandler)m_events[StartupArgumentsEvent])(this, e);
			}
		}
		/// <summary>
		/// Raises the Startup event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnStartup(StartupEventArgs e)
		{
			if( m_events[StartupEvent] != null ) 
			{
				((StartupEventHandler)m_events[StartupEvent])(this, e);
			}
		}
		/// <summary>
		/// Raises the Shutdown event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnShutdown(EventArgs e)
		{
			if( m_events[ShutdownEvent] != null ) 
			{
				((EventHandler)m_events[ShutdownEvent])(this, e);
			}
		}

		private static Mutex SingleInstance;
		private static Mutex Starting;

		private static readonly String UniqueIdentifier;

		static UserApplicationContext()
		{
            Assembly ass = Assembly.GetEntryAssembly();
			string version = "0.0.0.0";
			string name = "";
			string codeBase = "";
			if( ass != null ) 
			{
				AssemblyName assName = ass.GetName();
				if( assName != null ) 
				{
					version = assName.Version.ToString();
					name = assName.Name;
					codeBase = assName.EscapedCodeBase;
				}
			}			
			UniqueIdentifier = String.Format("Singleton-{0}-{1}-{2}", name, version, codeBase);
			SingletonCommunicatorName = UniqueIdentifier+".rem";
		}

        /// <summary>
		/// For use in an application entry point Main method
		/// </summary>
		/// <param name="args">Passed to the Main method</param>
		/// <param name="userApplicationType">The actual type that derives from UserApplication</param>
		/// <returns></returns>
        public static Int32 Run(String[] args, Type userApplicationType) 
		{
			SingleInstance = new Mutex(false,UniqueIdentifier);
			// Held until the first instance has written its URL and can take a second one's arguments.
			Starting = new Mutex(false, UniqueIdentifier + ".start");
			Starting.WaitOne();
			if( !SingleInstance.WaitOne(1, true) || RunningInstanceAnswers() )
			{

				// We are second instance
				using(RegistryKey root = System.Windows.Forms.Application.UserAppDataRegistry)
				{
					SingletonCommunicatorUrl = (string)root.GetValue(SingletonCommunicatorName);
				}
				Starting.ReleaseMutex();
				SingletonCommunicator comm = (SingletonCommunicator)RemotingServices.Connect(typeof(SingletonCommunicator), SingletonCommunicatorUrl);
				comm.ProcessRun(args, userApplicationType);
			}
			else
			{
				// We are first instance
                
				SingletonCommunicator comm = new SingletonCommunicator();
				LocalCommunicator = comm;
				RemotingServices.Marshal(comm, SingletonCommunicatorName);

				BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
				provider.TypeFilterLevel = TypeFilterLevel.Low;

				IDictionary props = new Hashtable(2);



				props["bindTo"] = "127.0.0.1";
				props["port"] = 0;


				TcpChannel channel = new TcpChannel(props, null, provider);
				ChannelServices.RegisterChannel(channel, false);
				SingletonCommunicatorUrl = channel.GetUrlsForUri(SingletonCommunicatorName)[0];
				using(RegistryKey root = System.Windows.Forms.Application.UserAppDataRegistry)
				{
					root.SetValue(SingletonCommunicatorName, SingletonCommunicatorUrl);
				}

				return ProcessRun(args, userApplicationType);
			}
			return 0;   
		}

		/// <summary>
		/// True when an instance answers at the URL the first instance registered. Mono keeps a
		/// named mutex inside its process, so there the mutex alone does not find the running
		/// instance.
		/// </summary>
		private static bool RunningInstanceAnswers()
		{
			try
			{
				using(RegistryKey root = System.Windows.Forms.Application.UserAppDataRegistry)
				{
					SingletonCommunicatorUrl = (string)root.GetValue(SingletonCommunicatorName);
				}
				if (SingletonCommunicatorUrl == null)
					return false;
				// A plain connect: a remoting call here would register the client channel under the
				// name the first instance's channel needs.
				Uri url = new Uri(SingletonCommunicatorUrl);
				using (System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient())
				{
					client.Connect(url.Host, url.Port);
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

	    internal static int ProcessRun(String[] args, Type userApplicationType)
		{
			//We may be first or second instance, depending on race condition.  
			//So we need to marshal to the singleton methods, on the first instance
			//In the first instance the communicator is used directly: Mono would route a call to
			//the process's own URL through the channel, which does not pass the control by reference.
			SingletonCommunicator comm = LocalCommunicator ?? (SingletonCommunicator)RemotingServices.Connect(typeof(SingletonCommunicator), SingletonCommunicatorUrl);

			//Init if this is the first one.
			if( comm.Control == null)
			{
				comm.Control = new SingletonCommunicatorControl();
				IntPtr handle = comm.Control.Handle;
				UserApplicationContext app = (UserApplicationContext)ResolvingActivator.CreateInstance(userApplicationType, true);
				comm.Control.App = app;
				Starting.ReleaseMutex();
				comm.Control.App.FirstInstanceRun(args);
			}
			else
			{//Not the first one
				comm.Control.App.SecondInstanceRun(args);
			}
			return 0;
		}
        private delegate int ProcessMainCallback(String[] args, Type userApplicationType);

		#region Singleton Communicator

		private class SingletonCommunicator:MarshalByRefObject
		{
			public override object InitializeLifetimeService()
			{
				return null;
			}

			private SingletonCommunicatorControl control;
			public SingletonCommunicatorControl Control
			{
				get
				{
					return control;
				}
				set
				{
					control = value;
				}
			}
		
			public int ProcessRun(String[] args, Type userApplicationType)
			{
				if( control.InvokeRequired )
				{

					control.BeginInvoke( new ProcessMainCallback(UserApplicationContext.ProcessRun), new object[]{ args, userApplicationType} );
				} 
				else
				{
					return UserApplicationContext.ProcessRun(args, userApplicationType);
				}
				return 0;
			}
		}

		private static string SingletonCommunicatorName;
		private static string SingletonCommunicatorUrl;
		private static SingletonCommunicator LocalCommunicator;

		private class SingletonCommunicatorControl:Control
		{
			private UserApplicationContext app;
            public SingletonCommunicatorControl()
			{
                this.Visible = false;
			}
			internal  UserApplicationContext App
			{
				get
				{
					return app;
				}
				set
				{
					app = value;
				}
			}
		}	

		#endregion
	}

	#region EventArgs

	/// <summary>
	/// EventArgs for the StartupEventHandler event.
	/// </summary>
	public class StartupEventArgs:EventArgs
	{
		private bool m_newInstance;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="newInstance"></param>
		public StartupEventArgs(bool newInstance)
		{
			m_newInstance = newInstance;
		}

		/// <summary>
		/// If true, the startup is the first instance of this application.
		/// </summary>
		public bool NewInstance
		{
			get
			{
				return m_newInstance;
			}
		}
	}
	#endregion
}
