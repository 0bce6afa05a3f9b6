// A plain stand-in for PowerShell's System.Management.Automation.Runspaces, used by ElleLix (Office365UserHelper).
// There is no PowerShell here: a pipeline runs none of its commands and writes one error per command to
// its error stream, as PowerShell does for a command it cannot run.
using System.Collections.ObjectModel;

namespace System.Management.Automation.Runspaces
{
    public class InitialSessionState
    {
        public static InitialSessionState CreateDefault()
        {
            return new InitialSessionState();
        }

        /// <summary>
        /// This stub ignores the module names, while PowerShell loads them into each runspace
        /// created from this state.
        /// </summary>
        public void ImportPSModule(string[] name)
        {
        }
    }

    public enum RunspaceState
    {
        BeforeOpen,
        Opened,
        Closing,
        Closed,
        Broken
    }

    public class RunspaceStateInfo
    {
        internal RunspaceStateInfo(RunspaceState state)
        {
            State = state;
        }

        public RunspaceState State { get; }
    }

    public class RunspaceStateEventArgs : EventArgs
    {
        public RunspaceStateInfo RunspaceStateInfo { get; }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace(InitialSessionState initialSessionState)
        {
            return new Runspace();
        }
    }

    public class Runspace : IDisposable
    {
        internal Runspace()
        {
        }

        public RunspaceStateInfo RunspaceStateInfo { get; private set; } = new RunspaceStateInfo(RunspaceState.BeforeOpen);

        /// <summary>
        /// This stub sets Opened at once and raises no event, unlike PowerShell, where OpenAsync
        /// returns before the runspace is open and StateChanged reports each change of state.
        /// </summary>
        public void OpenAsync()
        {
            RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.Opened);
        }

        public Pipeline CreatePipeline()
        {
            return new Pipeline();
        }

        public void Close()
        {
            RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.Closed);
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class CommandParameter
    {
        public CommandParameter(string name, object value)
        {
        }
    }

    public class CommandParameterCollection : Collection<CommandParameter>
    {
    }

    public class Command
    {
        public Command(string command)
        {
            CommandText = command;
        }

        internal string CommandText { get; }

        public CommandParameterCollection Parameters { get; } = new CommandParameterCollection();
    }

    public class CommandCollection : Collection<Command>
    {
    }

    public class PipelineReader<T>
    {
        private Collection<T> items = new Collection<T>();

        internal void Write(T item)
        {
            items.Add(item);
        }

        public Collection<T> ReadToEnd()
        {
            Collection<T> all = items;
            items = new Collection<T>();
            return all;
        }
    }

    public class Pipeline : IDisposable
    {
        internal Pipeline()
        {
        }

        public CommandCollection Commands { get; } = new CommandCollection();

        public PipelineReader<object> Error { get; } = new PipelineReader<object>();

        public Collection<PSObject> Invoke()
        {
            foreach (Command command in Commands)
            {
                Error.Write("'" + command.CommandText + "' cannot run: there is no PowerShell here.");
            }
            return new Collection<PSObject>();
        }

        public void Stop()
        {
        }

        public void Dispose()
        {
        }
    }
}
