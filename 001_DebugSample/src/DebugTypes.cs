/*
 * Declares debug contracts: string commands, handlers that receive the host, the command and its
 * argument list, message listeners, and a parameterless callback.
 */
using System.Collections.Generic;

public interface IDebugCommand
{
    void Execute(string command);
}

public delegate void DebugCommandHandler(DebugSample.IDebugCommandHost host, string command, IList<string> arguments);

public interface IDebugListener
{
    void Handle(DebugMessage messageType, string text);
}

internal delegate void VoidAction();
