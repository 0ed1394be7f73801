// Stand-in for System.Configuration.Install (Installer, InstallerCollection, InstallContext), which
// .NET 10 does not ship. Only the members the tracing installers (023, 077) call are here: an installer
// runs its child installers in order on Install, in reverse on Uninstall and Rollback, and logs
// through its InstallContext.
using System;
using System.Collections;
using System.Collections.ObjectModel;

namespace System.Configuration.Install
{
    public class Installer : System.ComponentModel.Component
    {
        private readonly InstallerCollection m_installers;

        public Installer()
        {
            m_installers = new InstallerCollection(this);
        }

        /// <summary>Context of the current installation; null when not run by an install tool.</summary>
        public InstallContext Context { get; set; }

        public Installer Parent { get; internal set; }

        public InstallerCollection Installers => m_installers;

        public virtual void Install(IDictionary stateSaver)
        {
            foreach (Installer installer in m_installers)
            {
                installer.Context ??= Context;
                installer.Install(stateSaver);
            }
        }

        public virtual void Uninstall(IDictionary savedState)
        {
            for (int i = m_installers.Count - 1; i >= 0; i--)
            {
                m_installers[i].Context ??= Context;
                m_installers[i].Uninstall(savedState);
            }
        }

        public virtual void Rollback(IDictionary savedState)
        {
            for (int i = m_installers.Count - 1; i >= 0; i--)
            {
                m_installers[i].Context ??= Context;
                m_installers[i].Rollback(savedState);
            }
        }
    }

    public class InstallerCollection : Collection<Installer>
    {
        private readonly Installer m_owner;

        internal InstallerCollection(Installer owner)
        {
            m_owner = owner;
        }

        protected override void InsertItem(int index, Installer item)
        {
            item.Parent = m_owner;
            base.InsertItem(index, item);
        }
    }

    public class InstallContext
    {
        private readonly string m_logFilePath;

        public InstallContext() : this(null)
        {
        }

        public InstallContext(string logFilePath)
        {
            m_logFilePath = logFilePath;
        }

        /// <summary>Writes the message to the console and, when a log file was given, appends it there.</summary>
        public void LogMessage(string message)
        {
            Console.WriteLine(message);
            if (!string.IsNullOrEmpty(m_logFilePath))
            {
                System.IO.File.AppendAllText(m_logFilePath, message + Environment.NewLine);
            }
        }
    }
}
