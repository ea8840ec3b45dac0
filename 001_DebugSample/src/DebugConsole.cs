/*
 * Runs a text console drawn over the game. Tab opens and closes it, typed keys build a command
 * line, and Enter echoes that line after the prompt and runs it. Execute gives the whole line to
 * the most recently pushed IDebugCommand if there is one. Otherwise it looks up the first word,
 * lowercased, in the command table and passes the remaining words to that handler. Every echoed
 * line is kept in a queue of at most 20 entries and also forwarded to each listener. Draw takes
 * its sprite batch, font and white texture from the DebugManager that Initialize fetches, so
 * Initialize must run before the console is drawn open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DebugSample;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

public class DebugConsole : DrawableGameComponent, IDebugCommandHost
{
	public DebugConsole(Game game) : base(game)
	{
		this.prompt = StringResolver.DecodeString(1182640377);
		game.Services.AddService(typeof(IDebugCommandHost), this);
		game.Components.Add(new DebugSessionCommands(game));
	}

	public void SetPrompt(string value)
	{
		this.prompt = value;
	}

	public override void Initialize()
	{
		this.debugManager = (base.Game.Services.GetService(typeof(DebugManager)) as DebugManager);
		base.Initialize();
	}

	public void RegisterCommand(string command, string description, DebugCommandHandler callback)
	{
		// Names are stored lowercased, so a second registration under the same name replaces the
		// first handler; the description is not kept.
		this.commands[command.ToLower()] = callback;
	}

	public void UnregisterCommand(string command)
	{
		this.commands.Remove(command.ToLower());
	}

	public void Echo(string text)
	{
		this.Handle(DebugMessage.LEVEL_2, text);
	}

	public void EchoWarning(string text)
	{
		this.Handle(DebugMessage.LEVEL_0, text);
	}

	public void EchoError(string text)
	{
		this.Handle(DebugMessage.LEVEL_1, text);
	}

	public void Handle(DebugMessage messageType, string text)
	{
		this.lines.Enqueue(new DebugConsole.EchoLine(messageType, text));
		// The oldest lines drop once more than 20 are held: enqueuing a 21st line dequeues the
		// first.
		while (this.lines.Count > DebugConsole.MaxLineCount)
		{
			this.lines.Dequeue();
		}
		// Iterating a copy lets a listener register or unregister listeners from inside Handle.
		foreach (IDebugListener listener in this.listeners.ToArray())
		{
			listener.Handle(messageType, text);
		}
	}

	public void RegisterEchoListner(IDebugListener listner)
	{
		this.listeners.Add(listner);
	}

	public void UnregisterEchoListner(IDebugListener listner)
	{
		this.listeners.Remove(listner);
	}

	public void PushExecutioner(IDebugCommand executioner)
	{
		this.executioners.Push(executioner);
	}

	public void PopExecutioner()
	{
		this.executioners.Pop();
	}

	public void Execute(string command)
	{
		// A pushed executioner gets the raw line, even an empty one, and the command table is not
		// consulted.
		if (this.executioners.Count > 0)
		{
			this.executioners.Peek().Execute(command);
			return;
		}
		// For example, "Speed  2 x" gives the name "speed" and the arguments "2" and "x"; a blank
		// line does nothing.
		string[] words = command.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		string name = words[0].ToLower();
		List<string> arguments = new List<string>();
		for (int i = 1; i < words.Length; i++)
		{
			arguments.Add(words[i]);
		}
		DebugCommandHandler callback;
		if (this.commands.TryGetValue(name, out callback))
		{
			callback(this, name, arguments);
		}
		else
		{
			this.EchoError("Unknown command: " + name);
		}
	}

	public override void Update(GameTime gameTime)
	{
		this.ProcessKeyboard(Keyboard.GetState());
		base.Update(gameTime);
	}

	public void ProcessKeyboard(KeyboardState keyState)
	{
		if (!this.opened)
		{
			// The console opens only on the frame Tab goes down, so holding Tab does not keep
			// toggling it.
			if (keyState.IsKeyDown(Keys.Tab) && this.previousKeyState.IsKeyUp(Keys.Tab))
			{
				this.opened = true;
			}
		}
		else
		{
			bool shift = keyState.IsKeyDown(Keys.LeftShift) || keyState.IsKeyDown(Keys.RightShift);
			foreach (Keys key in keyState.GetPressedKeys())
			{
				// Only keys newly pressed this frame count, so a held key types once.
				if (this.previousKeyState.IsKeyDown(key))
				{
					continue;
				}
				char character;
				if (key == Keys.Tab)
				{
					this.opened = false;
					// Keys pressed in the same frame after Tab are ignored once the console
					// closes.
					break;
				}
				else if (key == Keys.Enter)
				{
					string command = this.commandLine.ToString();
					// The line is cleared and echoed before it runs, so anything the handler
					// echoes appears after the command.
					this.commandLine.Length = 0;
					this.Echo(this.prompt + command);
					this.Execute(command);
				}
				else if (key == Keys.Back)
				{
					if (this.commandLine.Length > 0)
					{
						this.commandLine.Length--;
					}
				}
				else if (KeyCharMapper.TryGetChar(key, shift, out character))
				{
					this.commandLine.Append(character);
				}
			}
		}
		// This is stored whether the console is open or closed, so key edges stay correct across a
		// toggle.
		this.previousKeyState = keyState;
	}

	public override void Draw(GameTime gameTime)
	{
		if (!this.opened)
		{
			return;
		}
		SpriteBatch spriteBatch = this.debugManager.SpriteBatch;
		SpriteFont font = this.debugManager.DebugFont;
		Viewport viewport = base.GraphicsDevice.Viewport;
		int lineHeight = font.LineSpacing;
		// The box fits the 20 kept lines plus the input line; with a LineSpacing of 20 it is 20 *
		// 21 + 16 = 436 pixels high.
		Rectangle area = new Rectangle(viewport.X + DebugConsole.Margin, viewport.Y + DebugConsole.Margin, viewport.Width - DebugConsole.Margin * 2, lineHeight * (DebugConsole.MaxLineCount + 1) + DebugConsole.Margin);
		Vector2 position = new Vector2(area.X + DebugConsole.Margin / 2, area.Y + DebugConsole.Margin / 2);
		spriteBatch.Begin();
		spriteBatch.Draw(this.debugManager.WhiteTexture, area, new Color(0, 0, 0, 200));
		foreach (DebugConsole.EchoLine line in this.lines)
		{
			spriteBatch.DrawString(font, line.Text, position, DebugConsole.LevelColor(line.Level));
			position.Y += lineHeight;
		}
		string input = this.prompt + this.commandLine.ToString();
		spriteBatch.DrawString(font, input, position, Color.White);
		position.X += font.MeasureString(input).X;
		// Draws the caret as a 2-pixel bar, half a line wide, at the bottom of the input line just
		// after the text.
		spriteBatch.Draw(this.debugManager.WhiteTexture, new Rectangle((int)position.X, (int)position.Y + lineHeight - 2, lineHeight / 2, 2), Color.White);
		spriteBatch.End();
	}

	private static Color LevelColor(DebugMessage level)
	{
		switch (level)
		{
		case DebugMessage.LEVEL_0:
			return new Color(255, 255, 0);
		case DebugMessage.LEVEL_1:
			return Color.Red;
		default:
			return Color.White;
		}
	}

	private const int MaxLineCount = 20;

	private const int Margin = 16;

	private DebugManager debugManager;

	private string prompt;

	private bool opened;

	private KeyboardState previousKeyState;

	private StringBuilder commandLine = new StringBuilder();

	private Queue<DebugConsole.EchoLine> lines = new Queue<DebugConsole.EchoLine>();

	private Dictionary<string, DebugCommandHandler> commands = new Dictionary<string, DebugCommandHandler>();

	private List<IDebugListener> listeners = new List<IDebugListener>();

	/// <summary>
	/// Only the top of this stack receives typed lines.
	/// </summary>
	private Stack<IDebugCommand> executioners = new Stack<IDebugCommand>();

	private sealed class EchoLine
	{
		public EchoLine(DebugMessage level, string text)
		{
			this.Level = level;
			this.Text = text;
		}

		public DebugMessage Level;

		public string Text;
	}
}
