/*
 * Event data for a cancelable hyperlink event that carries a single read-only hyperlink string,
 * fixed when the object is constructed.
 */
using System;
using System.ComponentModel;

namespace eReporting.Viewer.Reporting
{
    public class HyperlinkEventArgs : CancelEventArgs
    {
        private String _Hyperlink;
        public HyperlinkEventArgs(String hyperlink)
        {
            this._Hyperlink = hyperlink;
        }
        public String Hyperlink
        {
            get { return this._Hyperlink; }
        }
    }
}
