// Stand-in for XNA 4.0's NetworkSession and its gamers, found sessions and event types: an in-process session where a session created here can be found and joined, and sent packets reach the other gamers; see README.md.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    public enum NetworkSessionType
    {
        Local,
        SystemLink,
        PlayerMatch,
        Ranked
    }

    [Flags]
    public enum SendDataOptions
    {
        None = 0,
        Reliable = 1,
        InOrder = 2,
        ReliableInOrder = 3,
        Chat = 4
    }

    public enum NetworkSessionEndReason
    {
        ClientSignedOut,
        HostEndedSession,
        RemovedByHost,
        Disconnected
    }

    public class NetworkSessionEndedEventArgs : EventArgs
    {
        public NetworkSessionEndedEventArgs(NetworkSessionEndReason endReason)
        {
            EndReason = endReason;
        }

        public NetworkSessionEndReason EndReason { get; private set; }
    }

    /// <summary>
    /// This class is empty here. XNA's version holds up to eight integer values that Find matches
    /// sessions against; this stub's Find ignores searchProperties.
    /// </summary>
    public class NetworkSessionProperties
    {
    }

    public sealed class GamerCollection<T> : ReadOnlyCollection<T> where T : NetworkGamer
    {
        internal GamerCollection(IList<T> gamers)
            : base(gamers)
        {
        }
    }

    public class NetworkGamer : Gamer
    {
        internal NetworkGamer(NetworkSession session, Participant participant)
            : base(participant.Gamertag)
        {
            Session = session;
            Participant = participant;
        }

        public bool IsLocal
        {
            get { return Participant.Owner == Session; }
        }

        public bool IsHost
        {
            get { return Participant.IsHost; }
        }

        public NetworkSession Session { get; private set; }

        internal Participant Participant { get; private set; }
    }

    public sealed class LocalNetworkGamer : NetworkGamer
    {
        private readonly Queue<KeyValuePair<Participant, byte[]>> inbox = new Queue<KeyValuePair<Participant, byte[]>>();

        internal LocalNetworkGamer(NetworkSession session, Participant participant)
            : base(session, participant)
        {
        }

        public bool IsDataAvailable
        {
            get { return inbox.Count > 0; }
        }

        /// <summary>
        /// The options are ignored, and the packet reaches each local gamer of every view at once,
        /// including the sender's own. XNA uses the options for reliability and ordering, and sends
        /// queued data on Update.
        /// </summary>
        public void SendData(PacketWriter data, SendDataOptions options)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            Session.Broadcast(Participant, data.TakeData());
        }

        public int ReceiveData(PacketReader data, out NetworkGamer sender)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            if (inbox.Count == 0)
            {
                throw new InvalidOperationException("No data is available; check IsDataAvailable first.");
            }
            KeyValuePair<Participant, byte[]> packet = inbox.Dequeue();
            data.SetData(packet.Value);
            sender = Session.GamerFor(packet.Key);
            return packet.Value.Length;
        }

        internal void Deliver(Participant sender, byte[] data)
        {
            inbox.Enqueue(new KeyValuePair<Participant, byte[]>(sender, data));
        }
    }

    public sealed class AvailableNetworkSession
    {
        internal AvailableNetworkSession(SessionCore core)
        {
            Core = core;
        }

        internal SessionCore Core { get; private set; }
    }

    public sealed class AvailableNetworkSessionCollection : ReadOnlyCollection<AvailableNetworkSession>, IDisposable
    {
        internal AvailableNetworkSessionCollection(IList<AvailableNetworkSession> sessions)
            : base(sessions)
        {
        }

        public void Dispose()
        {
        }
    }

    public sealed class NetworkSession : IDisposable
    {
        private readonly List<NetworkGamer> allGamers = new List<NetworkGamer>();
        private readonly List<LocalNetworkGamer> localGamers = new List<LocalNetworkGamer>();
        private readonly Dictionary<Participant, NetworkGamer> gamers = new Dictionary<Participant, NetworkGamer>();
        private readonly SessionCore core;
        private bool endedRaised;

        private NetworkSession(SessionCore core, int maxLocalGamers)
        {
            this.core = core;
            core.Views.Add(this);
            int count = Math.Min(maxLocalGamers, Gamer.SignedInGamers.Count);
            for (int i = 0; i < count; i++)
            {
                core.Participants.Add(new Participant(Gamer.SignedInGamers[i].Gamertag, this, core.Participants.Count == 0));
            }
            foreach (NetworkSession view in core.Views)
            {
                view.Refresh();
            }
        }

        public event EventHandler<NetworkSessionEndedEventArgs> SessionEnded;

        public GamerCollection<NetworkGamer> AllGamers
        {
            get { return new GamerCollection<NetworkGamer>(allGamers); }
        }

        public GamerCollection<LocalNetworkGamer> LocalGamers
        {
            get { return new GamerCollection<LocalNetworkGamer>(localGamers); }
        }

        public bool IsHost
        {
            get { return core.Host == this; }
        }

        public bool IsDisposed { get; private set; }

        public static NetworkSession Create(NetworkSessionType sessionType, int maxLocalGamers, int maxGamers)
        {
            if (maxLocalGamers < 1 || maxGamers < 2 || maxLocalGamers > maxGamers)
            {
                throw new ArgumentOutOfRangeException(nameof(maxLocalGamers));
            }
            SessionCore core = new SessionCore(sessionType, maxGamers);
            NetworkSession session = new NetworkSession(core, maxLocalGamers);
            core.Host = session;
            lock (SessionCore.Open)
            {
                SessionCore.Open.Add(core);
            }
            return session;
        }

        public static IAsyncResult BeginFind(NetworkSessionType sessionType, int maxLocalGamers, NetworkSessionProperties searchProperties, AsyncCallback callback, object asyncState)
        {
            return CompletedAsyncResult.Start(() => Find(sessionType, maxLocalGamers, searchProperties), callback, asyncState);
        }

        public static AvailableNetworkSessionCollection EndFind(IAsyncResult result)
        {
            return CompletedAsyncResult.End<AvailableNetworkSessionCollection>(result);
        }

        public static IAsyncResult BeginJoin(AvailableNetworkSession availableSession, AsyncCallback callback, object asyncState)
        {
            return CompletedAsyncResult.Start(() => Join(availableSession), callback, asyncState);
        }

        public static NetworkSession EndJoin(IAsyncResult result)
        {
            return CompletedAsyncResult.End<NetworkSession>(result);
        }

        public static AvailableNetworkSessionCollection Find(NetworkSessionType sessionType, int maxLocalGamers, NetworkSessionProperties searchProperties)
        {
            List<AvailableNetworkSession> found = new List<AvailableNetworkSession>();
            lock (SessionCore.Open)
            {
                foreach (SessionCore core in SessionCore.Open)
                {
                    if (core.SessionType == sessionType && core.Participants.Count + maxLocalGamers <= core.MaxGamers)
                    {
                        found.Add(new AvailableNetworkSession(core));
                    }
                }
            }
            return new AvailableNetworkSessionCollection(found);
        }

        public static NetworkSession Join(AvailableNetworkSession availableSession)
        {
            if (availableSession == null)
            {
                throw new ArgumentNullException(nameof(availableSession));
            }
            SessionCore core = availableSession.Core;
            if (core.Ended)
            {
                throw new InvalidOperationException("The session is no longer available.");
            }
            return new NetworkSession(core, 1);
        }

        /// <summary>
        /// This does no network work: SendData has already delivered the packets. It only raises
        /// SessionEnded, once, always as HostEndedSession, after the host disposed the session.
        /// XNA's Update also sends and receives queued data.
        /// </summary>
        public void Update()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(nameof(NetworkSession));
            }
            if (core.Ended && !endedRaised)
            {
                endedRaised = true;
                SessionEnded?.Invoke(this, new NetworkSessionEndedEventArgs(NetworkSessionEndReason.HostEndedSession));
            }
        }

        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            IsDisposed = true;
            if (IsHost)
            {
                core.Ended = true;
                lock (SessionCore.Open)
                {
                    SessionCore.Open.Remove(core);
                }
            }
            core.Views.Remove(this);
            core.Participants.RemoveAll(p => p.Owner == this);
            foreach (NetworkSession view in core.Views)
            {
                view.Refresh();
            }
        }

        internal NetworkGamer GamerFor(Participant participant)
        {
            NetworkGamer gamer;
            if (!gamers.TryGetValue(participant, out gamer))
            {
                gamer = new NetworkGamer(this, participant);
            }
            return gamer;
        }

        internal void Broadcast(Participant sender, byte[] data)
        {
            foreach (NetworkSession view in core.Views)
            {
                foreach (LocalNetworkGamer gamer in view.localGamers)
                {
                    gamer.Deliver(sender, (byte[])data.Clone());
                }
            }
        }

        private void Refresh()
        {
            allGamers.Clear();
            localGamers.Clear();
            foreach (Participant participant in core.Participants)
            {
                NetworkGamer gamer;
                if (!gamers.TryGetValue(participant, out gamer))
                {
                    gamer = participant.Owner == this ? new LocalNetworkGamer(this, participant) : new NetworkGamer(this, participant);
                    gamers.Add(participant, gamer);
                }
                allGamers.Add(gamer);
                if (gamer is LocalNetworkGamer local)
                {
                    localGamers.Add(local);
                }
            }
        }
    }

    internal sealed class Participant
    {
        public Participant(string gamertag, NetworkSession owner, bool isHost)
        {
            Gamertag = gamertag;
            Owner = owner;
            IsHost = isHost;
        }

        public string Gamertag { get; private set; }

        public NetworkSession Owner { get; private set; }

        public bool IsHost { get; private set; }
    }

    internal sealed class SessionCore
    {
        public static readonly List<SessionCore> Open = new List<SessionCore>();

        public SessionCore(NetworkSessionType sessionType, int maxGamers)
        {
            SessionType = sessionType;
            MaxGamers = maxGamers;
            Views = new List<NetworkSession>();
            Participants = new List<Participant>();
        }

        public NetworkSessionType SessionType { get; private set; }

        public int MaxGamers { get; private set; }

        public NetworkSession Host { get; set; }

        public bool Ended { get; set; }

        public List<NetworkSession> Views { get; private set; }

        public List<Participant> Participants { get; private set; }
    }
}
