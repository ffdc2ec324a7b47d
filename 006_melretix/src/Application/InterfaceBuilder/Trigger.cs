using System.Windows.Forms;
using melretix.Application.Framework;

namespace melretix.Application.InterfaceBuilder{
    // This next class is not private, which means that the designer code (which is interpreted at run time) can
    // still use it. Useless to say, but other code from outside the library should not.
    /// <summary>
    /// A special class.
    /// </summary>
    public class Trigger
    {
        /// <summary>
        /// Shared by every Trigger instance, so the first Set to find a main form fixes the
        /// marshalling control for the whole process.
        /// </summary>
        static System.Windows.Forms.Control _control;

        public event ParameterlessEventHandler Fired;
        public void Set()
        {
            try{
                if (_control == null){
                    _control = ((ApplicationContext)UserApplicationContext.Current).MainForm;
                }

                // With no main form yet, Fired runs on the calling thread; once the form is
                // disposed, Set does nothing.
                if (_control == null || !_control.IsDisposed)
                    if(_control != null && _control.InvokeRequired)
                        _control.BeginInvoke(new ParameterlessEventHandler(Set));
                    else
                        if (Fired != null)
                            Fired();
            }catch{}
            //finally it was useful to swallow silently
            //the exceptions when it quits!
            
        }
    }
}
