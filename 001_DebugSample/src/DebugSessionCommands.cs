/*
 * Relays debug console traffic between two machines over a SystemLink NetworkSession. The side
 * that is not host registers a console command that finds and joins a session; Update then steps
 * through the Finding and Joining phases, and once joined both consoles switch into remote mode.
 * In remote mode the client pushes itself as the console's executioner, so typed commands go out
 * through Execute and SendCommand, while the host registers as an echo listener and sends its
 * console output back through Handle. Each received packet is a string that ProcessCommand parses
 * with commandRegex and turns into an execute, echo, start or end action.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Net;

public sealed class DebugSessionCommands : GameComponent, IDebugCommand, IDebugListener
{
	public DebugSessionCommands(Game game) : base(game)
	{
		// The command host service is used straight away, so it must be registered before this
		// component is constructed.
		this.debugHost = (base.Game.Services.GetService(typeof(DebugSample.IDebugCommandHost)) as DebugSample.IDebugCommandHost);
		if (!this.isHost)
		{
			this.debugHost.RegisterCommand(StringResolver.DecodeString(1182644841), StringResolver.DecodeString(1182644852), new DebugCommandHandler(this.OnRemoteCommand));
		}
	}

	public NetworkSession Session()
	{
		return this.session;
	}

	public void Session(NetworkSession value)
	{
		this.session = value;
	}

	public bool IsSessionActive()
	{
		return this.sessionActive;
	}

	private void SetSessionActive(bool value)
	{
		this.sessionActive = value;
	}

	public override void Initialize()
	{
		if (this.isHost)
		{
			this.debugHost.RegisterEchoListner(this);
			if (this.Session() == null)
			{
				GamerServicesDispatcher.WindowHandle = base.Game.Window.Handle;
				GamerServicesDispatcher.Initialize(base.Game.Services);
				// The host opens a SystemLink session with one local gamer and room for two.
				this.Session(NetworkSession.Create(NetworkSessionType.SystemLink, 1, 2));
				this.SetSessionActive(true);
			}
		}
		base.Initialize();
	}

	public bool ProcessCommand(string command)
	{
		bool result = false;
		// The line is split by commandRegex's two named groups into a command name and an
		// argument; an unmatched line or an unknown name returns false.
		Match match = this.commandRegex.Match(command);
		if (match.Success)
		{
			string commandName = match.Groups[StringResolver.DecodeString(1182644881)].Value;
			string argument = match.Groups[StringResolver.DecodeString(1182644892)].Value;
			if (commandName == StringResolver.DecodeString(1182644905))
			{
				this.debugHost.Execute(argument);
				result = true;
			}
			else if (commandName == StringResolver.DecodeString(1182644916))
			{
				this.debugHost.Echo(argument);
				result = true;
			}
			else if (commandName == StringResolver.DecodeString(1182644930))
			{
				this.debugHost.EchoError(argument);
				result = true;
			}
			else if (commandName == StringResolver.DecodeString(1182644945))
			{
				this.debugHost.EchoWarning(argument);
				result = true;
			}
			else if (commandName == StringResolver.DecodeString(1182644956))
			{
				this.StartRemoteMode();
				this.debugHost.Echo(argument);
				result = true;
			}
			else if (commandName == StringResolver.DecodeString(1182644973))
			{
				this.debugHost.Echo(argument);
				this.EndRemoteMode();
				result = true;
			}
		}
		return result;
	}

	public override void Update(GameTime gameTime)
	{
		switch (this.phase)
		{
		case DebugSessionCommands.SessionPhase.WaitingForSignIn:
			GamerServicesDispatcher.Update();
			break;
		case DebugSessionCommands.SessionPhase.Finding:
			GamerServicesDispatcher.Update();
			// EndFind runs only after the search completes; if any sessions were found the first
			// is joined, and if none were the phase returns to None.
			if (this.asyncResult.IsCompleted)
			{
				AvailableNetworkSessionCollection availableNetworkSessionCollection = NetworkSession.EndFind(this.asyncResult);
				if (availableNetworkSessionCollection.Count > 0)
				{
					this.asyncResult = NetworkSession.BeginJoin(availableNetworkSessionCollection[0], null, null);
					this.debugHost.EchoError(StringResolver.DecodeString(1182644987));
					this.phase = DebugSessionCommands.SessionPhase.Joining;
				}
				else
				{
					this.debugHost.EchoError(StringResolver.DecodeString(1182645019));
					this.phase = DebugSessionCommands.SessionPhase.None;
				}
			}
			break;
		case DebugSessionCommands.SessionPhase.Joining:
			GamerServicesDispatcher.Update();
			if (this.asyncResult.IsCompleted)
			{
				this.Session(NetworkSession.EndJoin(this.asyncResult));
				// Subscribing to SessionEnded lets a dropped session end remote mode on this side.
				this.Session().SessionEnded += new EventHandler<NetworkSessionEndedEventArgs>(this.OnSessionEnded);
				this.SetSessionActive(true);
				this.debugHost.EchoError(StringResolver.DecodeString(1182645048));
				this.phase = DebugSessionCommands.SessionPhase.None;
				this.asyncResult = null;
				this.StartRemoteMode();
			}
			break;
		}
		if (this.IsSessionActive())
		{
			GamerServicesDispatcher.Update();
			this.Session().Update();
			// Session.Update can raise SessionEnded, whose handler may dispose and clear the
			// session, so the session is tested for null again before any packets are read.
			if (this.Session() != null)
			{
				foreach (LocalNetworkGamer localNetworkGamer in this.Session().LocalGamers)
				{
					while (localNetworkGamer.IsDataAvailable)
					{
						NetworkGamer networkGamer;
						localNetworkGamer.ReceiveData(this.packetReader, out networkGamer);
						// Packets from a local gamer are skipped, so a machine never runs its own
						// output a second time.
						if (!networkGamer.IsLocal)
						{
							this.ProcessCommand(this.packetReader.ReadString());
						}
					}
				}
			}
		}
		base.Update(gameTime);
	}

	private void SendCommand(string command, string arg)
	{
		if (this.Session() != null)
		{
			// The line is laid out so that ProcessCommand's regex on the other side can split it
			// back into command and argument; sending reliably and in order keeps commands in the
			// order they were issued.
			this.packetWriter.Write(StringResolver.DecodeString(1182614857) + command + StringResolver.DecodeString(1182645079) + arg);
			this.Session().LocalGamers[0].SendData(this.packetWriter, SendDataOptions.InOrder | SendDataOptions.Reliable);
		}
	}

	private void StartRemoteMode()
	{
		DebugConsole console = this.debugHost as DebugConsole;
		if (this.isHost)
		{
			if (console != null)
			{
				console.SetPrompt(StringResolver.DecodeString(1182645086));
			}
		}
		else
		{
			if (console != null)
			{
				console.SetPrompt(StringResolver.DecodeString(1182645100));
			}
			// Pushing this object as executioner sends typed commands to Execute instead of
			// running them locally, and the start command sent next puts the host into remote mode
			// through its own ProcessCommand.
			this.debugHost.PushExecutioner(this);
			this.SendCommand(StringResolver.DecodeString(1182644956), StringResolver.DecodeString(1182645116));
		}
		this.debugHost.RegisterCommand(StringResolver.DecodeString(1182645155), StringResolver.DecodeString(1182645164), new DebugCommandHandler(this.OnQuitCommand));
	}

	private void EndRemoteMode()
	{
		DebugConsole console = this.debugHost as DebugConsole;
		if (console != null)
		{
			console.SetPrompt(StringResolver.DecodeString(1182640377));
		}
		this.debugHost.UnregisterCommand(StringResolver.DecodeString(1182645155));
		// Only the client drops the executioner and disposes its session; the host keeps its
		// session open.
		if (!this.isHost)
		{
			this.debugHost.PopExecutioner();
			if (this.IsSessionActive())
			{
				this.Session().Dispose();
				this.Session(null);
				this.SetSessionActive(false);
			}
		}
	}

	private void OnRemoteCommand(DebugSample.IDebugCommandHost host, string command, IList<string> arguments)
	{
		if (this.Session() == null)
		{
			// Exceptions from gamer services initialisation are swallowed, so the sign-in check
			// below still runs.
			try
			{
				GamerServicesDispatcher.WindowHandle = base.Game.Window.Handle;
				GamerServicesDispatcher.Initialize(base.Game.Services);
			}
			catch
			{
			}
			if (Gamer.SignedInGamers.Count > 0)
			{
				this.debugHost.Echo(StringResolver.DecodeString(1182645197));
				// Starts the search for a SystemLink session with one local gamer; Update finishes
				// it.
				this.asyncResult = NetworkSession.BeginFind(NetworkSessionType.SystemLink, 1, null, null, null);
				this.phase = DebugSessionCommands.SessionPhase.Finding;
			}
			else
			{
				host.Echo(StringResolver.DecodeString(1182645233));
				this.phase = DebugSessionCommands.SessionPhase.WaitingForSignIn;
			}
		}
		else
		{
			this.StartRemoteMode();
		}
	}

	private void OnQuitCommand(DebugSample.IDebugCommandHost host, string command, IList<string> arguments)
	{
		// Tells the other side to end remote mode before ending it here, while the session still
		// exists to carry the packet.
		this.SendCommand(StringResolver.DecodeString(1182644973), StringResolver.DecodeString(1182643209));
		this.EndRemoteMode();
	}

	/// <summary>
	/// Runs for each command typed while this object is the executioner; the other side passes it
	/// to debugHost.Execute.
	/// </summary>
	public void Execute(string echoSendingCommand)
	{
		this.SendCommand(StringResolver.DecodeString(1182644905), echoSendingCommand);
	}

	/// <summary>
	/// Each level is sent under the command name that the other side's ProcessCommand maps back to
	/// the same kind of echo, so plain, warning and error messages keep their level.
	/// </summary>
	public void Handle(DebugMessage consoleLevel, string consoleText)
	{
		switch (consoleLevel)
		{
		case DebugMessage.LEVEL_2:
			this.SendCommand(StringResolver.DecodeString(1182644916), consoleText);
			break;
		case DebugMessage.LEVEL_0:
			this.SendCommand(StringResolver.DecodeString(1182644945), consoleText);
			break;
		case DebugMessage.LEVEL_1:
			this.SendCommand(StringResolver.DecodeString(1182644930), consoleText);
			break;
		}
	}

	private void OnSessionEnded(object sender, NetworkSessionEndedEventArgs e)
	{
		this.EndRemoteMode();
		this.debugHost.EchoWarning(StringResolver.DecodeString(1182643241));
	}

	private DebugSample.IDebugCommandHost debugHost;

	private bool isHost;

	private Regex commandRegex = new Regex(StringResolver.DecodeString(1182644800));

	private PacketReader packetReader = new PacketReader();

	private PacketWriter packetWriter = new PacketWriter();

	private IAsyncResult asyncResult;

	private DebugSessionCommands.SessionPhase phase;

	private NetworkSession session;

	private bool sessionActive;

	private enum SessionPhase
	{
		None,
		WaitingForSignIn,
		Finding,
		Joining
	}
}
