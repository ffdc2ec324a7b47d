/*
 * Event data naming the view that caused a document change, fixed at construction.
 */
using System;

namespace melretix.Application.Framework.Documents {
  public class DocumentChangedEventArgs : System.EventArgs {
    private IView m_viewSource;
    public DocumentChangedEventArgs(IView viewSource) {
      m_viewSource = viewSource;
    }

    public IView ViewSource {
      get { return m_viewSource; }
    }
  }
}
