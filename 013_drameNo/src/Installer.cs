/*
 * Shows a small fixed-size dialog saying that .NET Framework 3.5 Service Pack 1 is missing, and
 * hosts a loader that supplies assemblies to the runtime from a cocoon container through
 * CocoonReader.dll. AssemblyResolveHandler and GetTypeNameString both read the container handle
 * stored as AppDomain data under the key "Cocoon", so that data must be set before either runs.
 * Both follow the same native sequence: open a named stream, query its size, copy its bytes into
 * an HGlobal buffer and then a managed array, free the buffer and close the stream. Loaded
 * assemblies are cached by short name in a shared, lock-guarded dictionary.
 */
#pragma warning disable 1591

namespace drameNo
{
    public class InstallNetFramework : System.Windows.Forms.Form
    {
        /// <summary>
        /// Releases the container's components only on an explicit Dispose; on the finalizer path
        /// (disposing false) only the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button DownloadButton;
        private System.Windows.Forms.Button FormCloseButton;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Places two labels at the top and two buttons anchored bottom-right so they keep that
        /// corner if the size changes; Enter presses DownloadButton through AcceptButton, and Esc
        /// presses FormCloseButton through CancelButton, whose Cancel DialogResult closes the modal
        /// dialog.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            DownloadButton = new System.Windows.Forms.Button();
            FormCloseButton = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(9, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(159, 13);
            label1.TabIndex = 0;
            label1.Text = "Can't start NeedForTrade Studio";
            // 
            // DownloadButton
            // 
            DownloadButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            DownloadButton.AutoSize = true;
            DownloadButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            DownloadButton.Location = new System.Drawing.Point(120, 56);
            DownloadButton.Name = "DownloadButton";
            DownloadButton.Size = new System.Drawing.Size(179, 23);
            DownloadButton.TabIndex = 1;
            DownloadButton.Text = "Go to the Microsoft site to install it";
            DownloadButton.UseVisualStyleBackColor = true;
            DownloadButton.Click += DownloadButton_Click;
            // 
            // FormCloseButton
            // 
            FormCloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            FormCloseButton.AutoSize = true;
            FormCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            FormCloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            FormCloseButton.Location = new System.Drawing.Point(305, 56);
            FormCloseButton.Name = "FormCloseButton";
            FormCloseButton.Size = new System.Drawing.Size(47, 23);
            FormCloseButton.TabIndex = 1;
            FormCloseButton.Text = "Close";
            FormCloseButton.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(9, 30);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(343, 13);
            label2.TabIndex = 0;
            label2.Text = "You don't have Microsoft .NET Framework 3.5 Service Pack 1 installed";
            // 
            // InstallNetFramework
            // 
            AcceptButton = DownloadButton;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            CancelButton = FormCloseButton;
            ClientSize = new System.Drawing.Size(364, 91);
            Controls.Add(FormCloseButton);
            Controls.Add(DownloadButton);
            Controls.Add(label2);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InstallNetFramework";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "NeedForTrade Studio";
            ResumeLayout(false);
            PerformLayout();
        }

        public InstallNetFramework()
        {
            InitializeComponent();
        }

        private void DownloadButton_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://go.microsoft.com/fwlink/?LinkId=124150");
            // Setting DialogResult on a modal form closes it, so ShowDialog returns Yes after the
            // browser launch is requested.
            DialogResult = System.Windows.Forms.DialogResult.Yes;
        }
    }

    public class CCocoonHost
    {
        public static System.Reflection.Assembly AssemblyResolveHandler(object sender, System.ResolveEventArgs e)
        {
            System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(e.Name);
            string name = assemblyName.Name;
            lock (CCocoonHost._loaded_assemblies_lock)
            {
                if (CCocoonHost._loaded_assemblies.TryGetValue(name, out System.Reflection.Assembly loadedAssembly))
                {
                    return loadedAssembly;
                }
            }

            System.Reflection.Assembly result;
            // GetData returns null if no "Cocoon" data was set, and unboxing null throws; this
            // line is outside the try, so that exception is not caught here.
            System.IntPtr pCocoon = (System.IntPtr)System.Threading.Thread.GetDomain().GetData("Cocoon");
            try
            {
                System.IntPtr zero = System.IntPtr.Zero;
                CCocoonHost.CocoonOpenStream(pCocoon, name, ref zero);
                // A zero stream handle means the container has no stream of that name; returning
                // null lets the runtime report the load failure as usual.
                if (zero == System.IntPtr.Zero)
                {
                    result = null;
                }
                else
                {
                    int size = 0;
                    CCocoonHost.CocoonGetStreamSize(zero, ref size);
                    System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
                    // e.Name is the full display name, so this branch is taken only on an exact
                    // match with StartingAssemblyName; every other assembly is read with
                    // CocoonGetStreamBytes2.
                    if (e.Name == StartingAssemblyName)
                    {
                        CCocoonHost.CocoonGetStreamBytes(zero, intPtr);
                    }
                    else
                    {
                        CCocoonHost.CocoonGetStreamBytes2(zero, intPtr);
                    }
                    byte[] array = new byte[size];
                    System.Runtime.InteropServices.Marshal.Copy(intPtr, array, 0, size);
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(intPtr);
                    CCocoonHost.CocoonCloseStream(zero);

                    System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(array, null);
                    // Another thread may have loaded the same name while this one was reading; the
                    // entry already cached wins, so every caller gets one Assembly instance per
                    // name.
                    lock (_loaded_assemblies_lock)
                    {
                        if (_loaded_assemblies.TryGetValue(name, out System.Reflection.Assembly existingAssembly))
                        {
                            assembly = existingAssembly;
                        }
                        else
                        {
                            _loaded_assemblies.Add(name, assembly);
                        }
                    }
                    result = assembly;
                }
            }
            catch
            {
                // Any failure in the native reads or in Assembly.Load is swallowed and reported as
                // an unresolved assembly.
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Treats the "_entryPoint" stream as UTF-16 text: a 20-byte stream gives size / 2 = 10
        /// characters, so only the first half of the size-length char array is filled and used.
        /// </summary>
        public static string GetTypeNameString()
        {
            nint pCocoon = (nint)System.Threading.Thread.GetDomain().GetData("Cocoon");
            nint pStream = System.IntPtr.Zero;
            CocoonOpenStream(pCocoon, "_entryPoint", ref pStream);
            int size = 0;
            CocoonGetStreamSize(pStream, ref size);
            nint hGlobal = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            CocoonGetStreamBytes(pStream, hGlobal);
            char[] array = new char[size];
            System.Runtime.InteropServices.Marshal.Copy(hGlobal, array, 0, size / 2);
            string result = new string(array, 0, size / 2);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(hGlobal);
            CocoonCloseStream(pStream);
            return result;
        }

        /// <summary>
        /// Strings are marshalled as UTF-16 and handles travel as nint; the int each entry point
        /// returns is ignored by the shown callers.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CocoonReader.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "CocoonOpenCocoon")]
        public static extern int CocoonOpenCocoon(string cocoonName, ref nint pCocoon);

        [System.Runtime.InteropServices.DllImport("CocoonReader.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "CocoonCloseCocoon")]
        public static extern int CocoonCloseCocoon(nint pCocoon);

        [System.Runtime.InteropServices.DllImport("CocoonReader.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "CocoonOpenStream")]
        public static extern int CocoonOpenStream(nint pCocoon, string streamName, ref nint pStream);

        [System.Runtime.InteropServices.DllImport("CocoonReader.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "CocoonCloseStream")]
        public static extern int CocoonCloseStream(nint pStream);

        [System.Runtime.InteropServices.DllImport("CocoonReader.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "CocoonGetStreamSize")]
        public static extern int CocoonGetStreamSize(nint pStream, ref int size);

        [System.Runtime.InteropServices.DllImport("CocoonReader.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "CocoonGetStreamBytes")]
        public static extern int CocoonGetStreamBytes(nint pStream, nint streamBytes);

        [System.Runtime.InteropServices.DllImport("CocoonReader.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "CocoonGetStreamBytes2")]
        public static extern int CocoonGetStreamBytes2(nint pStream, nint streamBytes);

        /// <summary>
        /// Compared with the full requested name to choose which byte-reading routine to call.
        /// </summary>
        private static string StartingAssemblyName;
        /// <summary>
        /// Keyed by short name; read and written only while holding _loaded_assemblies_lock.
        /// </summary>
        private static System.Collections.Generic.SortedDictionary<string, System.Reflection.Assembly> _loaded_assemblies = [];
        private static object _loaded_assemblies_lock = new();
    }
}
