/*
 * Tests GameConsole's typing, its command dispatch and its remote command over a network session.
 * Keys go in one press and release at a time through Press, so repeated letters count as separate
 * presses. TypeLine maps each character to a key and ends with Enter. EchoRecorder listens to
 * every echo and keeps its level, so the tests can tell level 1 lines, which the unknown-command
 * test expects, from level 2 lines. The remote test talks to a second NetworkSession created in
 * the same process and reads what reaches its local gamer through Receive.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Xunit;

namespace Tests
{
    // The console is driven through ProcessKeyboard, the method its Update feeds with Keyboard.GetState().
    public class ConsoleTests
    {
        [Fact]
        public void TypedRegisteredCommandRunsWithItsArgumentsAndEchoes()
        {
            GameConsole console = new GameConsole(new Game());
            EchoRecorder echoes = new EchoRecorder();
            console.RegisterEchoListner(echoes);
            List<string> received = null;
            console.RegisterCommand("add", "", (host, command, arguments) =>
            {
                received = new List<string>(arguments);
                host.Echo(command);
            });

            Press(console, Keys.Tab);
            TypeLine(console, "add 1 2");

            Assert.Equal(new[] { "1", "2" }, received);
            // Two level 2 echoes are expected in order: the typed line after the console's prefix,
            // then the command's own echo of its name.
            Assert.Equal(new[] { StringResolver.DecodeString(1182640377) + "add 1 2", "add" }, echoes.Texts(DebugMessage.LEVEL_2));
            Assert.Empty(echoes.Texts(DebugMessage.LEVEL_1));

            // A second line replaces received. Typing A, D, D, Space, NumPad9, NumPad0 and Enter
            // is expected to give "add 90", so the number pad keys must type digits into one
            // argument.
            foreach (Keys key in new[] { Keys.A, Keys.D, Keys.D, Keys.Space, Keys.NumPad9, Keys.NumPad0, Keys.Enter })
            {
                Press(console, key);
            }
            Assert.Equal(new[] { "90" }, received);
        }

        [Fact]
        public void TypedUnknownCommandEchoesAnError()
        {
            GameConsole console = new GameConsole(new Game());
            EchoRecorder echoes = new EchoRecorder();
            console.RegisterEchoListner(echoes);

            Press(console, Keys.Tab);
            TypeLine(console, "nothing");

            Assert.Single(echoes.Texts(DebugMessage.LEVEL_1));
        }

        [Fact]
        public void RemoteCommandJoinsTheSessionAndSendsToTheOtherGamer()
        {
            Game game = new Game();
            GameConsole console = new GameConsole(game);
            DebugSessionCommands remote = game.Components.OfType<DebugSessionCommands>().Single();
            EchoRecorder echoes = new EchoRecorder();
            console.RegisterEchoListner(echoes);
            // The host session has one local gamer and room for two. The console's session can
            // find it because Find needs 1 + 1 <= 2, which holds.
            NetworkSession other = NetworkSession.Create(NetworkSessionType.SystemLink, 1, 2);
            try
            {
                Press(console, Keys.Tab);
                TypeLine(console, StringResolver.DecodeString(1182644841));
                remote.Update(new GameTime());
                remote.Update(new GameTime());

                Assert.True(remote.IsSessionActive());
                Assert.Equal(StringResolver.DecodeString(1182614857) + StringResolver.DecodeString(1182644956) + StringResolver.DecodeString(1182645079) + StringResolver.DecodeString(1182645116), Receive(other));

                // Once the session is active, a plain typed line is not run as a command. It is
                // echoed at level 2 after a prefix and sent to the other gamer as one string.
                TypeLine(console, "abc");

                Assert.Contains(StringResolver.DecodeString(1182645100) + "abc", echoes.Texts(DebugMessage.LEVEL_2));
                Assert.Equal(StringResolver.DecodeString(1182614857) + StringResolver.DecodeString(1182644905) + StringResolver.DecodeString(1182645079) + "abc", Receive(other));
            }
            finally
            {
                // The console's session is disposed only if it was created. The host is disposed
                // last; its Dispose marks the session ended and removes it from the open list, so
                // later tests can't find it.
                if (remote.Session() != null)
                {
                    remote.Session().Dispose();
                }
                other.Dispose();
            }
        }

        /// <summary>
        /// Reads only the first waiting packet of the host's first local gamer, and fails if none
        /// is waiting. The sender must not be local to that session, and the packet must begin with
        /// a string, since only one ReadString is done.
        /// </summary>
        private static string Receive(NetworkSession session)
        {
            LocalNetworkGamer gamer = session.LocalGamers[0];
            Assert.True(gamer.IsDataAvailable);
            PacketReader reader = new PacketReader();
            NetworkGamer sender;
            gamer.ReceiveData(reader, out sender);
            Assert.False(sender.IsLocal);
            return reader.ReadString();
        }

        private static void TypeLine(GameConsole console, string line)
        {
            foreach (char c in line)
            {
                Press(console, KeyFor(c));
            }
            Press(console, Keys.Enter);
        }

        /// <summary>
        /// Passing a state with the key down and then an empty state makes each call a full press
        /// and release. The console therefore sees a new press even when the same key comes twice
        /// in a row.
        /// </summary>
        private static void Press(GameConsole console, Keys key)
        {
            console.ProcessKeyboard(new KeyboardState(key));
            console.ProcessKeyboard(new KeyboardState());
        }

        /// <summary>
        /// Digits map by offset from D0, so '7' gives D0 + 7, which is D7. Other characters are
        /// cast from their upper-case code, which matches the Keys value for the letters A to Z
        /// (Keys.A is 65, the code of 'A').
        /// </summary>
        private static Keys KeyFor(char c)
        {
            if (c >= '0' && c <= '9')
            {
                return Keys.D0 + (c - '0');
            }
            if (c == ' ')
            {
                return Keys.Space;
            }
            return (Keys)char.ToUpperInvariant(c);
        }

        /// <summary>
        /// Keeps every echo in arrival order. Texts returns the texts of one level in that order,
        /// or an empty list when that level got none.
        /// </summary>
        private sealed class EchoRecorder : IDebugListener
        {
            private readonly List<KeyValuePair<DebugMessage, string>> lines = new List<KeyValuePair<DebugMessage, string>>();

            public void Handle(DebugMessage messageType, string text)
            {
                lines.Add(new KeyValuePair<DebugMessage, string>(messageType, text));
            }

            public List<string> Texts(DebugMessage level)
            {
                return lines.Where(l => l.Key == level).Select(l => l.Value).ToList();
            }
        }
    }
}
