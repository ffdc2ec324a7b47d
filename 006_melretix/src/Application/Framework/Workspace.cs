/*
 * Keeps several MDI workspaces inside one main form. Each workspace has its own MdiClient and its
 * own list of forms, and the static Current decides which one is attached to the main form and
 * shown. Switching Current hides the old workspace, which remembers its active and maximized child
 * and hides its detached frames, then shows the new one, raising Frame hooks before and after each
 * step. A single Serialize method serves both saving and loading; when loading, SerializeForm
 * builds frames entry by entry and CreateLoadedForms adds them to the main form afterwards. A
 * shared timer auto-saves every workspace that has a file name, swapping Current temporarily
 * because the serialization code reads static state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using melretix.Application.Framework.Collections;
using melretix.Application.Framework.Documents;
using melretix.Serialization;

namespace melretix.Application.Framework
{
	/// <summary>
	/// Framework Workspace
	/// </summary>
	public class Workspace
	{
		/// <summary>
		/// Win32 MDI messages that Show and Hide send straight to this workspace's client window to
		/// maximize or restore a child and then refresh the window menu.
		/// </summary>
		private const uint WM_MDIRESTORE = 0x0223;
		private const uint WM_MDIMAXIMIZE = 0x0225;
		private const uint WM_MDIREFRESHMENU = 0x0234;

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Each workspace owns its own client; only the current workspace's client is attached to
		/// the main form, through SetMdiClient in Show and RemoveMdiClient in the Current setter.
		/// </summary>
		private System.Windows.Forms.MdiClient MdiClient;

		/// <summary>
		/// One timer is shared by all workspaces; on each tick it auto-saves every one of them.
		/// </summary>
		static System.Windows.Forms.Timer _autosave_timer;
		/// <summary>
		/// Interval in seconds. The timer starts disabled and stays so until AutoSaveInterval is
		/// set to a positive value.
		/// </summary>
		static int _autosave_interval = 0;

		/// <summary>
		/// Static, so every constructor call overwrites it and all workspaces share the main form
		/// passed most recently.
		/// </summary>
		static MainForm _main_frame;

		/// <summary>
		/// Auto save interval in seconds; zero or less disables auto saving.
		/// </summary>
		public static int AutoSaveInterval
		{
			get
			{
				return _autosave_interval;
			}
			set
			{
				// Assigning the same value does nothing, so the running timer is not reset.
				if (value != _autosave_interval)
				{
					_autosave_interval = value;

					// Zero or a negative value, e.g. -5, disables the timer, but the stored value
					// stays -5.
					if (_autosave_interval <= 0)
					{
						_autosave_timer.Enabled = false;
						return;
					}

					// Seconds become milliseconds, so 60 gives 60000. This is plain int
					// arithmetic, so values above 2147483 seconds no longer fit.
					_autosave_timer.Interval = _autosave_interval * 1000;

					_autosave_timer.Enabled = true;
				}
			}
		}
		/// <summary>
		/// Null or empty means the workspace has never been saved; WorkspaceName and auto_save both
		/// check for that.
		/// </summary>
		private string _workspace_file_name;

		/// <summary>
		/// Set through the static IsClosing on Current; auto_save does nothing while it is true.
		/// </summary>
		private bool _is_closing;

		/// <summary>
		/// Suppresses document saving.
		/// </summary>
		public static bool SuppressDocumentSaving;

		/// <summary>
		/// Allows the user to pick another path when a workspace document can't be loaded.
		/// </summary>
		public static bool LoadFromAnotherPathEnabled = true;

		/// <summary>
		/// Null until the first workspace is made current; the static Forms, Projects, Name and
		/// IsClosing read through it and throw before then.
		/// </summary>
		static Workspace _current_workspace = null;

		/// <summary>
		/// Captured in Hide and reactivated in Show.
		/// </summary>
		private Form _active_mdi_child;

		/// <summary>
		/// Captured in Hide before that child is restored to normal size; Show maximizes it again,
		/// and SerializeForm still saves it as maximized.
		/// </summary>
		private Form _maximized_form;

		/// <summary>
		/// True while Serialize loads into this workspace, so auto_save does not write a half-built
		/// layout.
		/// </summary>
		private bool _in_loading;

		/// <summary>
		/// Runs once for the type: it creates the shared timer and wires its tick, leaving it
		/// disabled.
		/// </summary>
		static Workspace()
		{
			_autosave_timer = new System.Windows.Forms.Timer();
			_autosave_timer.Tick += new EventHandler(_autosave_timer_Tick);
		}

		/// <summary>
		/// Per-workspace projects, reached from outside only through the static Projects of
		/// Current.
		/// </summary>
		Framework.Projects.ProjectCollection _projects = new melretix.Application.Framework.Projects.ProjectCollection();

		string _name = "Untitled Workspace";

		/// <summary>
		/// Workspace constructor
		/// </summary>
		/// <param name="name">Workspace name</param>
		/// <param name="mainFrame">MainForm form for this workspace.</param>
		[CLSCompliant(false)]
		public Workspace(string name, MainForm mainFrame)
		{
			_name = name;
			// Created detached; it is attached to the main form only when this workspace is shown.
			MdiClient = new System.Windows.Forms.MdiClient();
			_main_frame = (MainForm)mainFrame;
		}

		public static string BaseDirectory
		{
			get
			{
				return Application.ApplicationConfiguration.BaseDirectory;
			}
		}

		public static string ResourcesDirectory
		{
			get
			{
				return Application.ApplicationConfiguration.ResourcesDirectory;
			}
		}

		public static Framework.Projects.ProjectCollection Projects
		{
			get
			{
				// Returns the current workspace's collection, not that of any particular instance.
				return Workspace.Current._projects;
			}
		}

		/// <summary>
		/// Workspace name
		/// </summary>
		public static string Name
		{
			get
			{
				return Workspace.Current.WorkspaceName;
			}
		}

		/// <summary>
		/// Workspace name
		/// </summary>
		public string WorkspaceName
		{
			get
			{
				// Once a file name is set, the name follows it, e.g. "C:\ws\Layout.wsp" gives
				// "Layout". That value replaces _name for good, even if the file name is cleared
				// later.
				if (_workspace_file_name != null && _workspace_file_name != "")
				{
					_name = Path.GetFileNameWithoutExtension(_workspace_file_name);
				}
				return _name;
			}
		}

		/// <summary>
		/// Returns MainForm used as main form for this workspaces
		/// </summary>
		[CLSCompliant(false)]
		public static MainForm MainFrame
		{
			get
			{
				return _main_frame;
			}
		}

		/// <summary>
		/// Workspace save/load file name
		/// </summary>
		public static string FileName
		{
			get
			{
				// The getter copes with there being no workspace; the setter does not and throws
				// on a null Current.
				if (Current == null)
					return null;
				return Current._workspace_file_name;
			}
			set
			{
				// WorkspaceChanged is raised on every assignment, including an unchanged value.
				Current._workspace_file_name = value;
				// note: we need to get OnWorkspaceChanged event
				// not only on name change but after loading also
				// because we need to update our UI title
				OnWorkspaceChanged(Current);
			}
		}

		/// <summary>
		/// Workspace save/load file name
		/// </summary>
		public string WorkspaceFileName
		{
			get
			{
				return _workspace_file_name;
			}
		}

		/// <summary>
		/// Boolean value that indicates whether current workspace is empty.
		/// </summary>
		public static bool IsEmpty
		{
			get
			{
				return Workspace.WorkspaceIsEmpty();
			}
		}

		/// <summary>
		/// <c>IsClosing</c> property.
		/// </summary>
		/// <value><c>IsClosing</c> bool value.</value>
		public static bool IsClosing
		{
			get
			{
				// Like the setter, this dereferences Current, so it needs a current workspace.
				return Current._is_closing;
			}
			set
			{
				Current._is_closing = value;
			}
		}

		/// <summary>
		/// <c>Current</c> property.
		/// </summary>
		/// <value><c>Current</c> Workspace value.</value>
		public static Workspace Current
		{
			get
			{
				return _current_workspace;
			}
			set
			{
				// Null is rejected, so once Current has been set it never becomes null again.
				if (value == null)
					throw new ArgumentNullException("Current", "Workspace.Current can't be set null");

				// Assigning the workspace that is already current does nothing and raises no
				// events.
				if (!(value == _current_workspace))
				{
					Workspace old_workspace = _current_workspace;

					if (old_workspace != null)
					{
						// The order is: each frame's before-hide hook, then Hide, then each
						// frame's after-hide hook. The show side mirrors this order below.
						for (int i = 0; i < old_workspace._forms.Count; i++)
						{
							Frame frame = old_workspace._forms[i] as Frame;
							if(frame != null)
								frame.OnBeforeWorkspaceHide(new EventArgs());
						}

						old_workspace.Hide();

						for (int i = 0; i < old_workspace._forms.Count; i++)
						{
							Frame frame = old_workspace._forms[i] as Frame;
							if (frame != null)
								frame.OnAfterWorkspaceHide(new EventArgs());
						}
					}

					// The old client is detached before the switch so that Show of the new
					// workspace can attach its own client.
					MainFrame.RemoveMdiClient();

					_current_workspace = value;

					if (_current_workspace != null)
					{
						for (int i = 0; i < _current_workspace._forms.Count; i++)
						{
							Frame frame = _current_workspace._forms[i] as Frame;
							if(frame != null)
								frame.OnBeforeWorkspaceShow(new EventArgs());
						}

						// Reattaches this workspace's client, remaximizes the remembered child,
						// reactivates the remembered active child and shows its detached frames.
						_current_workspace.Show();

						for (int i = 0; i < _current_workspace._forms.Count; i++)
						{
							Frame frame = _current_workspace._forms[i] as Frame;
							if (frame != null)
								frame.OnAfterWorkspaceShow(new EventArgs());
						}
					}

					// The selector is refreshed first, then CurrentChanged is raised with the new
					// workspace.
					MainFrame.UpdateWorkspaceSelector();

					OnCurrentChanged(value);
				}
			}
		}

		private FormCollection _forms = new FormCollection();

		/// <summary>
		/// <c>Forms</c> property.
		/// </summary>
		/// <value><c>Forms</c> collection value.</value>
		public static FormCollection Forms
		{
			get
			{
				return Current._forms;
			}
		}

		/// <summary>
		/// Static list of every workspace. Auto-save walks it and RemoveWorkspace picks successors
		/// from it.
		/// </summary>
		static WorkspaceCollection _workspaces = new WorkspaceCollection();

		/// <summary>
		/// Container with all known workspaces.
		/// </summary>
		/// <value><c>Workspaces</c> container value.</value>
		public static WorkspaceCollection Workspaces
		{
			get
			{
				return _workspaces;
			}
		}

		static int _untitled_workspaces_count = 0; // the number of unnamed (untitled) workspaces created in this session

		/// <summary>
		/// Method that creates new workspace.
		/// </summary>
		/// <param name="name">Name for the new workspace.</param>
		/// <param name="mainFrame">MainForm form for this workspace.</param>
		/// <returns>Newly created workspace.</returns>
		[CLSCompliant(false)]
		public static Workspace CreateNewWorkspace(string name, MainForm mainFrame)
		{
			// A null name gets the next number, so the third one becomes "Untitled Workspace: 3".
			// The counter never goes down, so numbers are not reused after a removal.
			if (name == null)
			{
				_untitled_workspaces_count++;
				name = "Untitled Workspace: " + _untitled_workspaces_count.ToString();
			}

			Workspace new_workspace = new Workspace(name, (MainForm)mainFrame);
			// The new workspace becomes current (hiding the previous one) before it is added to
			// Workspaces, and NewWorkspace is raised last.
			Current = new_workspace;
			Workspaces.Add(new_workspace);
			OnNewWorkspace(new_workspace);

			return new_workspace;
		}

		/// <summary>
		/// Method that removes existing workspace.
		/// </summary>
		/// <param name="workspace">Workspace to remove.</param>
		/// <returns>Removed workspace.</returns>
		public static Workspace RemoveWorkspace(Workspace workspace)
		{
			// The workspace is made current first so its windows are shown and torn down from a
			// known state. When it is the only workspace, a fresh untitled one is created and
			// becomes current. Otherwise the one second from the end of the list becomes current,
			// or the last one when the removed workspace is second from the end.
			Workspace.Current = workspace;

			Workspace new_workspace;
			// With [A, B, C], removing C or A switches to B, and removing B switches to C. With
			// only [A], a new untitled workspace is created and added, which also makes it
			// current.
			if (Workspace.Workspaces.Count < 2) // create new one
			{
				new_workspace = Workspace.CreateNewWorkspace(null, Workspace.MainFrame);
			}
			else // take previous one
			{
				new_workspace = (Workspace)Workspace.Workspaces[Workspace.Workspaces.Count - 2];
				if (new_workspace == workspace)
					new_workspace = (Workspace)Workspace.Workspaces[Workspace.Workspaces.Count - 1];
			}

			// The removed workspace stops being current before it leaves the list, so Current
			// never refers to a workspace outside Workspaces.
			Workspace.Current = new_workspace;
			Workspace.Workspaces.Remove(workspace);

			OnWorkspaceRemoved(workspace); // notify about removing workspace

			// Returns its argument unchanged, for chaining.
			return workspace;
		}

		/// <summary>
		/// Workspaces count.
		/// </summary>
		/// <value><c>Count</c> int value.</value>
		public static int Count
		{
			get
			{
				return Workspaces.Count;
			}
		}

		/// <summary>
		/// Occurs when new workspace is created.
		/// </summary>
		public static event WorkspaceEventHandler NewWorkspace;

		private static void OnNewWorkspace(Workspace newWorkspace)
		{
			// Handlers run synchronously and receive the workspace in the event args; no sender is
			// passed.
			if (NewWorkspace != null)
				NewWorkspace(new WorkspaceEventArgs(newWorkspace));
		}

		/// <summary>
		/// Occurs when existing workspace is removed.
		/// </summary>
		public static event WorkspaceEventHandler WorkspaceRemoved;

		private static void OnWorkspaceRemoved(Workspace removedWorkspace)
		{
			if (WorkspaceRemoved != null)
				WorkspaceRemoved(new WorkspaceEventArgs(removedWorkspace));
		}

		/// <summary>
		/// Occurs when workspace name is changed.
		/// </summary>
		public static event WorkspaceEventHandler WorkspaceChanged;

		private static void OnWorkspaceChanged(Workspace changedWorkspace)
		{
			if (WorkspaceChanged != null)
				WorkspaceChanged(new WorkspaceEventArgs(changedWorkspace));
		}

		/// <summary>
		/// Occurs when the current workspace is changed.
		/// </summary>
		public static event WorkspaceEventHandler CurrentChanged;

		private static void OnCurrentChanged(Workspace currentWorkspace)
		{
			if (CurrentChanged != null)
				CurrentChanged(new WorkspaceEventArgs(currentWorkspace));
		}

		/// <summary>
		/// Occurs when workspace is autosaved.
		/// </summary>
		public event EventHandler AutoSave;

		/// <summary>
		/// Occurs when any workspace is autosaved.
		/// </summary>
		public static event EventHandler WorkspaceAutoSave;

		private void Show()
		{
			// The client must be attached before the MDI messages are sent to its handle.
			MainFrame.SetMdiClient(MdiClient);

			if (_maximized_form != null)
			{
				// Maximizes the child remembered by Hide, then has the client rebuild the window
				// menu.
				SendMessage(MdiClient.Handle, WM_MDIMAXIMIZE, _maximized_form.Handle, IntPtr.Zero);
				SendMessage(MdiClient.Handle, WM_MDIREFRESHMENU, IntPtr.Zero, IntPtr.Zero);
			}

			// On a workspace's first show, _active_mdi_child is still null.
			MainFrame.MakeMdiChildActive(_active_mdi_child);

			// Detached frames are top-level windows outside the MDI client, so hiding the client
			// does not hide them; they are shown and hidden explicitly.
			for (int i = 0; i < _forms.Count; i++)
			{
				Frame frame = _forms[i] as Frame;
				if (frame != null && frame.IsDetachedFrame)
					frame.Show();
			}

			MdiClient.Show();
		}

		private void Hide()
		{
			_active_mdi_child = MainFrame.ActiveMdiChild;

			_maximized_form = null;

			// Only the first maximized form is remembered.
			for (int i = 0; i < _forms.Count; i++)
			{
				if (_forms[i].WindowState == FormWindowState.Maximized)
				{
					_maximized_form = _forms[i];
					break;
				}
			}

			for (int i = 0; i < _forms.Count; i++)
			{
				Frame frame = _forms[i] as Frame;
				if (frame != null && frame.IsDetachedFrame)
					frame.Hide();
			}

			// An exception while hiding the client is swallowed so the restore step below still
			// runs.
			try
			{
				MdiClient.Hide();
			}
			catch
			{
				// do nothing
			}

			// The maximized child is restored to normal size inside the hidden client. From then
			// on its maximized state lives only in _maximized_form.
			Form maximized_child = null;

			for (int i = 0; i < _forms.Count; i++)
			{
				if (_forms[i].WindowState == FormWindowState.Maximized)
				{
					maximized_child = _forms[i];
					break;
				}
			}

			if (maximized_child != null)
			{
				SendMessage(MdiClient.Handle, WM_MDIRESTORE, maximized_child.Handle, IntPtr.Zero);
				SendMessage(MdiClient.Handle, WM_MDIREFRESHMENU, IntPtr.Zero, IntPtr.Zero);
			}
		}

		/// <summary>
		/// Adds specified form to current workspace Forms collection.
		/// </summary>
		/// <param name="form">Form to add to current workspace.</param>
		public static void AddForm(Form form)
		{
			// Goes through the static Forms, so the form joins the current workspace and a current
			// workspace is required.
			Forms.Add(form);
		}

		/// <summary>
		/// Removes specified form from current workspace Forms collection.
		/// </summary>
		/// <param name="form">Form to remove from current workspace.</param>
		public static void RemoveForm(Form form)
		{
			Forms.Remove(form);
		}

		/// <summary>
		/// Saves specified document, asking for a path when it has none.
		/// </summary>
		public static bool SaveDocument(Document document)
		{
			// Embedded documents are written inside the workspace file, so there is nothing
			// separate to save and success is reported.
			if (DocumentManager.GetStorageType(document.GetType()) == DocumentStorageType.Embedded)
				return true;

			// A document with no path yet is handed to the save dialog, and the result is true
			// only if the user confirms.
			if (document.FullPath == null)
			{
				SaveDocumentDialog dialog = new SaveDocumentDialog();
				dialog.Document = document;
				return dialog.ShowDialog(MainFrame) == DialogResult.OK;
			}

			DocumentManager.Save(document, document.FullPath);
			return true;
		}

		/// <summary>
		/// Saves specified document under a path chosen by the user.
		/// </summary>
		public static bool SaveDocumentAs(Document document)
		{
			// Always asks for a path, even when the document already has one.
			SaveDocumentDialog dialog = new SaveDocumentDialog();
			dialog.Document = document;
			return dialog.ShowDialog(MainFrame) == DialogResult.OK;
		}

		/// <summary>
		/// Saves specified document as a template.
		/// </summary>
		public static bool SaveDocumentAsTemplate(Document document, Image thumbnail)
		{
			SaveDocumentDialog dialog = new SaveDocumentDialog();
			dialog.Document = document;
			dialog.SaveAsTemplate = true;
			dialog.Thumbnail = thumbnail;
			return dialog.ShowDialog(MainFrame) == DialogResult.OK;
		}

		public static byte[] SaveToArray()
		{
			return SaveToArray(Encoding.Unicode);
		}

		public static byte[] SaveToArray(Encoding encoding)
		{
			// ToArray still works on a closed MemoryStream, so the bytes are read after Close.
			MemoryStream stream = new MemoryStream();
			SaveToStream(stream, encoding);
			stream.Close();
			return stream.ToArray();
		}

		public static void SaveToFile(string filename)
		{
			SaveToFile(filename, Encoding.Unicode);
		}

		public static void SaveToFile(string filename, Encoding encoding)
		{
			// FileMode.Create truncates an existing file.
			FileStream stream = new FileStream(filename, FileMode.Create);
			SaveToStream(stream, encoding);
			stream.Close();
		}

		/// <summary>
		/// Returns the part of specified path that follows the base directory.
		/// </summary>
		public static string GetRelativePath(string fullPath)
		{
			return _get_relative_path(fullPath, BaseDirectory);
		}

		private static string _get_relative_path(string fullPath, string baseDirectory)
		{
			// Returns the empty string for a null path. The match is character by character and
			// case-sensitive, and stops at the first difference: with base "C:\App\", the path
			// "C:\App\Docs\a.txt" gives "Docs\a.txt", while "C:\Other\x" gives "Other\x".
			string relative_path = "";
			if (fullPath != null)
			{
				int i = 0;
				int length = Math.Min(fullPath.Length, baseDirectory.Length);
				while (i < length && fullPath[i] == baseDirectory[i])
					i++;
				relative_path = fullPath.Substring(i, fullPath.Length - i);
			}
			return relative_path;
		}

		/// <summary>
		/// The same calls run for saving and loading: each serializer call writes the value passed
		/// in or returns the value read, and on loading the incoming document is null.
		/// </summary>
		private static Document serialize_document(Serializer serializer, Document document)
		{
			try
			{
				serializer.StartElement("Document");

				// When saving, the flag comes from the document's storage type; when loading, it
				// is read back.
				bool embedded = false;
				if (serializer.Saving)
					embedded = DocumentManager.GetStorageType(document.GetType()) == DocumentStorageType.Embedded;
				embedded = serializer.ElementAttribute("Embedded", embedded);

				if (!embedded)
				{
					string path = "";
					if (serializer.Saving)
					{
						path = document.FullPath;
						// Only paths that start exactly with BaseDirectory are stored relative and
						// marked with '@'. With base "C:\App\", "C:\App\Docs\a.doc" is stored as
						// "@Docs\a.doc" and loads back as base plus "Docs\a.doc", even if the base
						// has since moved.
						if (path != null && path.Length >= BaseDirectory.Length && path.Substring(0, BaseDirectory.Length) == BaseDirectory)
							path = "@" + _get_relative_path(path, BaseDirectory);
					}
					path = serializer.ElementAttribute("Path", path);
					// An empty stored path leaves the document null, so the caller builds no view
					// for it.
					if (serializer.Loading && path != null && path != "")
					{
						if (path[0] == '@')
							path = BaseDirectory + path.Substring(1, path.Length - 1);
						// May prompt the user for another location and may return null.
						document = load_document(path);
					}
				}
				else
				{
					// An empty Path is still written and read, so embedded entries carry the same
					// attributes as path entries.
					serializer.ElementAttribute("Path", "");
					ICustomSerializable serializable = null;
					if (serializer.Saving)
					{
						serializable = document as ICustomSerializable;
						// When saving, an embedded document must implement ICustomSerializable.
						if (serializable == null)
							throw new Exception("Embedded document must support ICustomSerializable interface");
					}
					// When loading, null is passed in and the deserialized object that comes back
					// becomes the document.
					document = (Document)serializer.DataElement("EmbeddedDocument", serializable);
					DocumentManager.OpenedDocuments.Add(document);
				}

				serializer.EndElement();
			}
			catch (Exception ex)
			{
				// On loading failure, the partially loaded document is disposed, errors from
				// Dispose are ignored, and the original exception is thrown on.
				try
				{
					if (document != null && serializer.Loading)
						document.Dispose();
				}
				catch
				{
				}
				throw ex;
			}
			return document;
		}

		protected static void Serialize(Serializer serializer)
		{
			MainForm main_frame = MainFrame;
			try
			{
				// Marks the current workspace as loading, which stops auto_save until the outer
				// finally clears the flag.
				if (serializer.Loading)
					Current._in_loading = true;

				// Workspace switching is blocked for the whole operation; the outer finally
				// re-enables it even after a failure.
				main_frame.DisableWorkspaceSelection();

				FormCollection child_forms = null;
				FormCollection maximized_child_forms = null;
				FormCollection minimized_child_forms = null;
				SortedList frames_in_z_order = null;

				// These collections exist only when loading; when saving they stay null and
				// SerializeForm touches them only on its loading paths.
				if (serializer.Loading)
				{
					child_forms = new FormCollection();
					maximized_child_forms = new FormCollection();
					minimized_child_forms = new FormCollection();
					frames_in_z_order = new SortedList();
				}

				try
				{
					try
					{
						serializer.StartElement("Workspace");
						serializer.StartElement("MainFrame");
						serializer.StartElement("ChildFrames");

						// Saving writes Forms.Count and loading reads back the stored count to
						// iterate over.
						int count = serializer.ElementAttribute("Count", Forms.Count);
						for (int i = 0; i < count; i++)
						{
							Form form = null;
							if (serializer.Saving)
							{
								form = Forms[i];
								if (form == main_frame)
									continue;
							}
							// When loading, form is null here; SerializeForm builds the frame and
							// records it in the collections.
							SerializeForm(serializer, child_forms, maximized_child_forms, minimized_child_forms, frames_in_z_order, form);
						}

						serializer.EndElement();
						serializer.EndElement();
						serializer.EndElement();
					}
					catch (Exception ex)
					{
						melretix.Logging.ExceptionLogger.Default.OnException(ex);
						throw ex;
					}
				}
				finally
				{
					// Runs in finally, so frames built before a failure are still added to the
					// main form.
					if (serializer.Loading)
						CreateLoadedForms(main_frame, child_forms, maximized_child_forms, minimized_child_forms, frames_in_z_order);
				}
			}
			finally
			{
				main_frame.EnableWorkspaceSelection();
				if (serializer.Loading)
					Current._in_loading = false;
			}
		}

		/// <summary>
		/// The order matters: frames are added, InLoading is cleared, frames are activated in
		/// stored z-order, and only then are window states applied.
		/// </summary>
		internal static void CreateLoadedForms(MainForm main_frame, FormCollection child_forms, FormCollection maximized_child_forms, FormCollection minimized_child_forms, SortedList frames_in_z_order)
		{
			for (int i = 0; i < child_forms.Count; i++)
			{
				Frame frame = (Frame)child_forms[i];
				if (frame != null)
					MainFrame.AddFrame(frame, frame.LoadedDetached);
			}

			for (int i = 0; i < child_forms.Count; i++)
				((Frame)child_forms[i]).InLoading = false;

			// SortedList keeps keys ascending. Iterating from the end activates the smallest key
			// last, so with keys 0, 1, 2 the frame keyed 0 ends up active.
			for (int i = frames_in_z_order.Count - 1; i >= 0; i--)
			{
				Form form = (Form)frames_in_z_order.GetByIndex(i);
				form.Activate();
			}

			for (int i = 0; i < minimized_child_forms.Count; i++)
				minimized_child_forms[i].WindowState = FormWindowState.Minimized;

			// Maximized states are applied last, after every frame has been activated and
			// positioned.
			for (int i = 0; i < maximized_child_forms.Count; i++)
				maximized_child_forms[i].WindowState = FormWindowState.Maximized;

			main_frame.Refresh();
		}

		internal static void SerializeForm(Serializer serializer, FormCollection child_forms, FormCollection maximized_child_forms, FormCollection minimized_child_forms, SortedList frames_in_z_order, Form form)
		{
			serializer.StartElement("Frame");

			string name = null;
			int left = 0;
			int top = 0;
			int width = 0;
			int height = 0;
			int normal_left = 0;
			int normal_top = 0;
			int normal_width = 0;
			int normal_height = 0;
			bool is_mdi_container = false;
			FormWindowState state = FormWindowState.Normal;

			// Values are gathered only when saving; when loading, the defaults above are replaced
			// by the values read.
			if (serializer.Saving)
			{
				name = form.Name;
				Frame saved_frame = form as Frame;
				left = form.Left;
				top = form.Top;
				width = form.Width;
				height = form.Height;
				is_mdi_container = form.IsMdiContainer;
				// Hide has already restored the remembered maximized form to normal size, so it is
				// forced back to Maximized in the saved state.
				if (Current._maximized_form != form)
					state = form.WindowState;
				else
					state = FormWindowState.Maximized;
				// Forms that are not a Frame use their current bounds as their normal bounds.
				Point normal_location = saved_frame != null ? saved_frame.NormalLocation : form.Location;
				Size normal_size = saved_frame != null ? saved_frame.NormalSize : form.Size;
				normal_left = normal_location.X;
				normal_top = normal_location.Y;
				normal_width = normal_size.Width;
				normal_height = normal_size.Height;
			}

			name = serializer.ElementAttribute("Name", name);
			left = serializer.ElementAttribute("Left", left);
			top = serializer.ElementAttribute("Top", top);
			width = serializer.ElementAttribute("Width", width);
			height = serializer.ElementAttribute("Height", height);
			normal_left = serializer.ElementAttribute("NormalLeft", normal_left);
			normal_top = serializer.ElementAttribute("NormalTop", normal_top);
			normal_width = serializer.ElementAttribute("NormalWidth", normal_width);
			normal_height = serializer.ElementAttribute("NormalHeight", normal_height);
			is_mdi_container = serializer.ElementAttribute("IsMdiContainer", is_mdi_container);
			state = (FormWindowState)serializer.ElementAttribute("State", state, typeof(FormWindowState));
			// When loading, form is still null, so the value passed is -1; when saving, a form
			// that is not a Frame is stored with -1 and later skips z-ordering.
			int z_order = serializer.ElementAttribute("ZOrder", form is Frame ? UserApplicationContext.Current.GetFrameZOrder(form) : -1);

			FrameWithView view_frame = form as FrameWithView;
			FrameWithTabbedViews tabbed_frame = view_frame as FrameWithTabbedViews;

			bool tabbed;
			if (serializer.Saving)
			{
				if (tabbed_frame != null)
				{
					serializer.ElementAttribute("Type", "TabbedViews");
					tabbed = true;
				}
				else
				{
					serializer.ElementAttribute("Type", "SimpleView");
					tabbed = false;
				}
			}
			else
			{
				// Any stored type other than "TabbedViews" loads as a single view.
				tabbed = serializer.ElementAttribute("Type", "") == "TabbedViews";
			}

			bool detached = false;
			// The Detached element exists only from format version 8 onward, so older files load
			// every frame attached.
			if (serializer.ActualFormatVersion >= 8)
				detached = serializer.DataElement("Detached", serializer.Saving && view_frame.IsDetachedFrame);

			if (tabbed)
			{
				int count = 0;
				if (serializer.Saving)
					count = tabbed_frame.TabbedViews.Count;
				count = serializer.ElementAttribute("Count", count);

				// When loading, the stored layout string is read and discarded; the layout is
				// rebuilt from the loaded views instead.
				if (serializer.Saving)
					serializer.DataElement("FrameLayout", tabbed_frame.SaveFrameLayout());
				else
					serializer.DataElement("FrameLayout", "");

				Documents.Collections.IViewCollection views = new Documents.Collections.IViewCollection();
				bool first = true;
				for (int i = 0; i < count; i++)
				{
					Document document = null;
					if (serializer.Saving)
						document = tabbed_frame.TabbedViews[i].Document;
					document = serialize_document(serializer, document);
					if (serializer.Loading && document != null)
					{
						// The frame type comes from the first document that actually loads.
						// Documents that fail are skipped, and if none load, no frame is built and
						// form stays null.
						if (first)
						{
							form = tabbed_frame = (FrameWithTabbedViews)DocumentViewFrameManager.ConstructFrameFromDocumentType(document.GetType());
							child_forms.Add(tabbed_frame);
							tabbed_frame.InLoading = true;
							if (state == FormWindowState.Minimized)
								minimized_child_forms.Add(tabbed_frame);
							else if (state == FormWindowState.Maximized)
								maximized_child_forms.Add(tabbed_frame);
							first = false;
						}
						// Each loaded document gets its own view; the views are collected and
						// passed to UpdateFrameLayout.
						ControlView view = DocumentViewFrameManager.ConstructViewFromDocumentType(document.GetType());
						views.Add(view);
						view.Document = document;
					}
				}

				if (tabbed_frame != null && serializer.Loading)
					tabbed_frame.UpdateFrameLayout(views);
			}
			else
			{
				Document document = null;
				if (serializer.Saving)
					document = view_frame.View.Document;
				document = serialize_document(serializer, document);
				if (serializer.Loading && document != null)
				{
					// This may return null, in which case nothing is registered and positioning is
					// skipped.
					form = view_frame = DocumentViewFrameManager.ConstructFromDocumentType(document.GetType(), document);
					if (view_frame != null)
					{
						child_forms.Add(view_frame);
						view_frame.InLoading = true;
						if (state == FormWindowState.Minimized)
							minimized_child_forms.Add(view_frame);
						else if (state == FormWindowState.Maximized)
							maximized_child_forms.Add(view_frame);
					}
				}
			}

			if (serializer.Loading && form != null)
			{
				Frame frame = form as Frame;
				// Detached, desktop-global and main-form windows use screen coordinates, so they
				// are pulled to the top-left of the nearest screen if their saved rectangle lies
				// completely off it. For example, on a screen at (0,0,1920,1080), a left edge of
				// 2500 becomes 0.
				if (detached || (frame != null && frame.IsDesktopGlobalFrame) || form is MainForm)
				{
					Rectangle bounds = Screen.GetBounds(new Point(normal_left, normal_top));
					if (normal_left > bounds.X + bounds.Width || normal_left + normal_width < bounds.X || normal_top > bounds.Y + bounds.Height || normal_top + normal_height < bounds.Y)
					{
						normal_left = bounds.X;
						normal_top = bounds.Y;
					}
				}

				form.StartPosition = FormStartPosition.Manual;
				// MDI children are placed relative to the client, while other windows get a
				// desktop location.
				if (!detached && (frame == null || !frame.IsDesktopGlobalFrame) && !(frame is MainForm))
				{
					form.Left = normal_left;
					form.Top = normal_top;
				}
				else
				{
					form.DesktopLocation = new Point(normal_left, normal_top);
				}
				form.Width = normal_width;
				form.Height = normal_height;

				if (frame != null)
				{
					frame.NormalLocation = new Point(normal_left, normal_top);
					frame.NormalSize = new Size(normal_width, normal_height);
					// For a maximized frame, PreviousSize keeps the saved maximized width and
					// height; otherwise it uses the normal size.
					if (state == FormWindowState.Maximized)
						frame.PreviousSize = new Size(width, height);
					else
						frame.PreviousSize = new Size(normal_width, normal_height);
					frame.LoadedDetached = detached;
				}

				// Negative z-orders are skipped. Two frames with the same key would make
				// SortedList.Add throw.
				if (z_order >= 0)
					frames_in_z_order.Add(z_order, form);
			}

			serializer.EndElement();
		}

		/// <summary>
		/// Indicates whether this workspace is being loaded.
		/// </summary>
		public bool InLoading
		{
			get
			{
				return _in_loading;
			}
		}

		public static void SaveToStream(Stream stream, Encoding encoding)
		{
			// Built the same way as in LoadFromStream except for the first flag, which is true
			// here and false there.
			Serializer serializer = new SimpleBinarySerializer(stream, Application.ApplicationConfiguration.ApplicationManufacturer, Application.ApplicationConfiguration.ApplicationName, "Workspace", Application.ApplicationConfiguration.WorkspaceFormatVersion, Application.ApplicationConfiguration.MinumumSupportedWorkspaceFormatVersion, true, false, true);
			Serialize(serializer);
			serializer.Close();
		}

		public static void LoadFromArray(byte[] buffer)
		{
			MemoryStream stream = new MemoryStream(buffer);
			LoadFromStream(stream);
			stream.Close();
		}

		public static void LoadFromFile(string filename)
		{
			// FileMode.Open throws if the file is missing.
			FileStream stream = new FileStream(filename, FileMode.Open);
			LoadFromStream(stream);
			stream.Close();
		}

		private static Document load_document(string path)
		{
			Document document = null;
			if (path != null)
			{
				// A missing file and a null result from Load both lead into the prompt loop below.
				if (File.Exists(path))
					document = DocumentManager.Load(path);

				while (document == null)
				{
					// The loop repeats until a document is obtained or the user declines.
					// Declining, or having the option disabled, returns null and the frame entry
					// is skipped.
					if (!LoadFromAnotherPathEnabled || MessageBox.Show(string.Format("File {0} doesn't exist or wrong. Load from another path?", path), "Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
						return null;

					OpenDocumentDialog dialog = new OpenDocumentDialog();
					dialog.DocumentsToOpen.AddRange(DocumentManager.DocumentTypes);
					// Cancelling the open dialog loops back to the question. Confirming with no
					// document shows an error and loops as well.
					if (dialog.ShowDialog(MainFrame) == DialogResult.OK)
					{
						if (dialog.Documents.Count != 0)
							document = (Document)dialog.Documents[0];
						else
							MessageBox.Show("Can't open file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
			return document;
		}

		/// <summary>
		/// Opens the document at specified path or activates its frame if it is already open.
		/// </summary>
		public static Document OpenDocument(string documentPath)
		{
			if (!DocumentManager.OpenedDocuments.Contains(documentPath))
			{
				if (File.Exists(documentPath))
				{
					Document document = null;
					Exception error = null;
					try
					{
						// A load exception is kept and its message is shown below instead of being
						// thrown.
						document = DocumentManager.Load(documentPath);
					}
					catch (Exception ex)
					{
						error = ex;
					}

					if (document != null)
					{
						FrameWithView frame = DocumentViewFrameManager.ConstructFromDocumentType(document.GetType(), document);
						// The frame is added detached only when it is both a singleton and a
						// detached frame.
						MainFrame.AddFrame(frame, frame.IsSingleton && frame.IsDetachedFrame);
						return document;
					}

					MessageBox.Show(string.Format("Error in loading document {0}\n\n{1}", documentPath, error != null ? error.Message : ""), "Error");
				}
				else
				{
					MessageBox.Show(string.Format("Can't open the {0} file.", documentPath), "Error");
				}
			}
			else
			{
				// Searches only the current workspace. Tabbed views compare paths ignoring case,
				// while single views compare exactly. If no match is found, the document is
				// reported as open in another workspace.
				for (int i = 0; i < Forms.Count; i++)
				{
					Form form = Forms[i];
					FrameWithTabbedViews tabbed_frame = form as FrameWithTabbedViews;
					if (tabbed_frame != null)
					{
						for (int j = 0; j < tabbed_frame.TabbedViews.Count; j++)
						{
							Document document = tabbed_frame.TabbedViews[j].Document;
							if (string.Compare(document.FullPath, documentPath, true) == 0)
							{
								tabbed_frame.Focus();
								tabbed_frame.View = (ControlView)tabbed_frame.TabbedViews[j];
								return document;
							}
						}
					}
					else
					{
						FrameWithView view_frame = form as FrameWithView;
						if (view_frame != null)
						{
							Document document = view_frame.View.Document;
							if (document.FullPath == documentPath)
							{
								view_frame.Show();
								return document;
							}
						}
					}
				}

				MessageBox.Show("Specified document is already open in another workspace", "Document opening...");
			}
			return null;
		}

		/// <summary>
		/// Shows specified document in a new frame.
		/// </summary>
		public static void AddDocument(Document document)
		{
			if (document != null)
			{
				if (!DocumentManager.OpenedDocuments.Contains(document.FullPath))
				{
					FrameWithView frame = DocumentViewFrameManager.ConstructFromDocumentType(document.GetType(), document);
					// The document is registered as opened before its frame is added.
					DocumentManager.OpenedDocuments.Add(document);
					MainFrame.AddFrame(frame);
				}
				else
				{
					MessageBox.Show("Specified document is already open", "Document opening...");
				}
			}
			else
			{
				MessageBox.Show("Error in loading document", "Error");
			}
		}

		public static void LoadFromStream(Stream stream)
		{
			Serializer serializer = new SimpleBinarySerializer(stream, Application.ApplicationConfiguration.ApplicationManufacturer, Application.ApplicationConfiguration.ApplicationName, "Workspace", Application.ApplicationConfiguration.WorkspaceFormatVersion, Application.ApplicationConfiguration.MinumumSupportedWorkspaceFormatVersion, false, false, true);
			Serialize(serializer);
			serializer.Close();
		}

		private static bool WorkspaceIsEmpty()
		{
			// The workspace counts as empty when it has no forms, or when every form is a Frame
			// with QuietClose set; any other form makes it non-empty.
			if (Forms.Count == 0)
				return true;

			for (int i = 0; i < Forms.Count; i++)
			{
				Frame frame = Forms[i] as Frame;
				if (frame == null || !frame.QuietClose)
					return false;
			}
			return true;
		}

		/// <summary>
		/// A frame counts as detached when it is not a child of the current workspace's client,
		/// including when there is no current workspace.
		/// </summary>
		internal static bool IsDetachedFrame(Frame frame)
		{
			if (Current != null)
			{
				for (int i = 0; i < Current.MdiClient.MdiChildren.Length; i++)
				{
					if (Current.MdiClient.MdiChildren[i] == frame)
						return false;
				}
			}
			return true;
		}

		private void auto_save()
		{
			// Skipped entirely while loading or closing, and then AutoSave is not raised either.
			if (!_in_loading && !_is_closing)
			{
				try
				{
					// A workspace without a file name is not written, but AutoSave is still raised
					// for it.
					if (!string.IsNullOrEmpty(WorkspaceFileName))
					{
						using (FileStream stream = new FileStream(WorkspaceFileName, FileMode.Create))
						{
							// SaveToStream reads static state through Current, so the field is
							// pointed at this workspace for the save and restored in finally.
							// Assigning the field bypasses the setter, so no windows are hidden or
							// shown.
							Workspace current = _current_workspace;
							try
							{
								_current_workspace = this;
								SaveToStream(stream, Encoding.Unicode);
								stream.Close();
							}
							finally
							{
								_current_workspace = current;
							}
						}
					}
				}
				catch (IOException ex)
				{
					// I/O errors show the full exception text; any other error shows only its
					// message. Neither stops the timer.
					MessageBox.Show("File error!\n" + ex.ToString(), "Workspace Auto Save Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				catch (Exception ex)
				{
					MessageBox.Show("Error saving workspace. Maybe file is corrupt.\n" + ex.Message, "Workspace Auto Save Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

				// Raised after every attempt, including a failed one.
				if (AutoSave != null)
					AutoSave(this, new EventArgs());
			}
		}

		private static void _autosave_timer_Tick(object sender, EventArgs e)
		{
			// Saves each workspace in list order, then raises the static event once, with a null
			// sender.
			for (int i = 0; i < Count; i++)
				Workspaces[i].auto_save();

			if (WorkspaceAutoSave != null)
				WorkspaceAutoSave(null, new EventArgs());
		}
	}
}
