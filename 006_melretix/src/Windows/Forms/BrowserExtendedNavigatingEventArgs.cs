using System;
using System.ComponentModel;

namespace melretix.Windows.Forms
{
    //  Custom event argument to allow cancelling of navigating event inside
    //  webbrowser control as necessary
    public class BrowserExtendedNavigatingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Cancel comes from CancelEventArgs and starts false; a handler sets it to true to stop
        /// the navigation.
        /// </summary>
        private Uri _Url;
        private String _Frame;
        private UrlContext navigationContext;
        private Object _pDisp;

        //
        // Summary:
        //     Gets the URL of the document to be displayed by the System.Windows.Forms.WebBrowser.
        //
        // Returns:
        //     The target location.
        public Uri Url
        {
            get { return _Url; }
        }

        //
        // Summary:
        //     Gets the name of the frame where the navigation will take place.
        //
        // Returns:
        //     The frame name.
        public String Frame
        {
            get { return _Frame; }
        }

        //
        // Summary:
        //     Gets the where navigation initiated from
        //
        // Returns:
        //     The UrlContext for the navigation.
        public UrlContext NavigationContext
        {
            get { return navigationContext; }
        }

        //
        // Summary:
        //     Indicates the document object for the WebBrowser whose navigation will occur
        public Object AutomationObject
        {
            get { return _pDisp; }
            // This is the only settable member; Url, Frame and NavigationContext are fixed at
            // construction.
            set { _pDisp = value; }
        }

        //
        // Summary:
        //     Initializes a new instance of the BrowserExtendedNavigatingEventArgs
        //     class.
        //
        // Parameters:
        //   automation:
        //     The automation object of the browser.
        //
        //   url:
        //     The target URL of a navigation operation.
        //
        //   frame:
        //     The name of the target frame.
        //
        //   navigationContext:
        //     Where the navigation was initiated from.
        public BrowserExtendedNavigatingEventArgs(Object automation, Uri url, String frame, UrlContext navigationContext)
        {
            // Arguments are stored as given, with no null checks, so Url and Frame may be null.
            _Url = url;
            _Frame = frame;
            this.navigationContext = navigationContext;
            _pDisp = automation;
        }
    }
}
