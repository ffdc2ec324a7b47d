/*
 * Blocks mouse-button and key-down/up input to the whole application while suspend calls are
 * outstanding. One shared filter is registered with the message loop on the first
 * SuspendApplication and removed once matching ResumeApplication calls bring the counter back to
 * zero, so calls must be paired.
 */
using System.Windows.Forms;

namespace melretix.Windows.Forms
{
    public class SuspendApplicationMessageFilter : IMessageFilter
    {
        /// <summary>
        /// The same instance is added and later removed, so removal matches the registered filter.
        /// </summary>
        private static SuspendApplicationMessageFilter Singletone = new SuspendApplicationMessageFilter();
        //--------------------------------------------------------------------------
        private static int _application_suspended = 0;
        //--------------------------------------------------------------------------
        private SuspendApplicationMessageFilter()
        {
        }
        //--------------------------------------------------------------------------
        public bool PreFilterMessage(ref Message m)
        {
            // Returning true discards mouse-button (0x0201–0x0208) and WM_KEYDOWN/WM_KEYUP
            // messages before any window receives them.
            if (((m.Msg >= 0x0201) && (m.Msg <= 0x0208)) || ((m.Msg >= 0x100) && (m.Msg <= 0x101)))
            {
                return true;
            };
            return false;
        }
        //--------------------------------------------------------------------------
        public static void SuspendApplication()
        {
            // Only the outermost suspend registers the filter, so nesting never adds it twice.
            if (_application_suspended == 0)
            {
                System.Windows.Forms.Application.AddMessageFilter(Singletone);
            };
            // Two nested suspends give 2; the first resume leaves 1 and input stays blocked.
            _application_suspended++;
        }
        //--------------------------------------------------------------------------
        public static void ResumeApplication()
        {
            _application_suspended--;
            // An unpaired resume would drive the count to -1; it is reset to 0 without removing
            // anything.
            if (_application_suspended < 0)
            {
                _application_suspended = 0;
                return;
            };
            if (_application_suspended == 0)
            {
                System.Windows.Forms.Application.RemoveMessageFilter(Singletone);
            };
        }
    }
}
