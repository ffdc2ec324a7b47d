/*
 * Starts a Windows Forms application whose main form type is chosen at launch.
 * InitUserApplicationContext stores the application and main-form types in static fields, then
 * hands the application type to UserApplicationContext.Run. The constructor hooks the Startup and
 * StartupArguments events. On Startup, bindings read from the plug-in cache are registered with
 * DocumentViewFrameManager. When startup arguments report a new instance, a main form is built
 * from the stored type, shown, and made the context's MainForm.
 */
using System;
using System.Windows.Forms;
using melretix.Application.PlugIns;

namespace melretix.Application.Framework
{
    /// <summary>
    /// Base class for all applications with main Windows form.
    /// Responsible for application startup.
    /// Registers the document, view and frame bindings found in the cached plug-ins,
    /// and creates the main form for each new instance.
    /// </summary>
    public abstract class App : UserApplicationContext
    {
        /// <summary>
        /// Read by CreateMainWindow, so InitUserApplicationContext must set it before any
        /// new-instance arguments arrive.
        /// </summary>
        private static Type _main_form_type;
        private static Type _app_type;
        public App() {
            Startup += new melretix.Application.Framework.StartupEventHandler(Start);
            StartupArguments += new melretix.Application.Framework.StartupArgumentsEventHandler(Args);
        }
        public static int InitUserApplicationContext(string[] args, Type applicationType, Type mainFormType) {
            _app_type = applicationType;
            _main_form_type = mainFormType;
            return UserApplicationContext.Run(args, _app_type);
        }
        private void Start(object sender, StartupEventArgs e) {
            melretix.Application.PlugIns.Collections.PlugInInfoCollection infos =
                melretix.Application.PlugIns.PlugIns.GetPlugInsFromCache(
                typeof (DocumentViewFrameBindingAttribute), false);
            foreach (PlugInInfo info in infos) {
                DocumentViewFrameBindingAttribute bindingInfo = 
                    info.GetCustomAttribute(typeof(DocumentViewFrameBindingAttribute), false) 
                    as DocumentViewFrameBindingAttribute;
                // A binding that lacks any of the three types is skipped rather than registered.
                if (bindingInfo != null &&
                    bindingInfo.DocumentType != null &&
                    bindingInfo.ViewType != null &&
                    bindingInfo.FrameType != null
                    ) {
                    DocumentViewFrameManager.AddDocumentViewFrameTypes(bindingInfo);
                }
            }
        }
        internal static Form CreateMainWindow() {
            Form retval;
            retval = (Form) ResolvingActivator.CreateInstance(_main_form_type);
            retval.Show();

            ((ApplicationContext)Current).MainForm = retval;
            return retval;
        }
        private void Args(object sender, StartupArgumentsEventArgs e)
        {
            // Arguments that do not mark a new instance open no window.
            if (e.NewInstance) {
                CreateMainWindow();
            }
        }
    }
}
