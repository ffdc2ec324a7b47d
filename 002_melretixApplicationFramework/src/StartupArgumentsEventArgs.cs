/*
 * Event data holding a copy of the startup arguments in a StringCollection, plus whether they
 * belong to a new instance; both are fixed at construction.
 */
using System;

namespace melretix.Application.Framework {
  public class StartupArgumentsEventArgs : System.EventArgs {
    private bool m_newInstance;
    private StringCollection m_args;

    public StartupArgumentsEventArgs(string[] args, bool newInstance) {
      m_newInstance = newInstance;
      m_args = new StringCollection();
      m_args.AddRange(args);
    }

    public StringCollection Arguments {
      get { return m_args; }
    }

    public bool NewInstance {
      get { return m_newInstance; }
    }
  }

}
