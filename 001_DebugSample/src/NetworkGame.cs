/*
 * Subclasses the XNA Game to hold networked-session state, such as player names and counts, host,
 * ready and round values and fade settings, and builds its SpriteBatch when given a graphics
 * device.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Graphics;

public sealed class NetworkGame : Game {
    public bool IsSessionActive;
    private NetworkSession session;
    private string serverAddress;
    public string PlayerName;
    public string[] PlayerNames;
    PacketWriter packetWriter = new PacketWriter();
    PacketReader packetReader = new PacketReader();
    private SpriteBatch spriteBatch;
    private int clientId;
    private int clientNameId;
    public int MaxPlayers;
    public int PlayerIndex;
    public int GamerCount;
    private bool fadePlayed;
    /// <summary>
    /// Fading starts in the fade-in direction, while fadePlayed and fadeOffset start at false and
    /// zero.
    /// </summary>
    private bool fadeIn = true;
    private int fadeOffset;


    public bool IsHost;
    public bool IsReady;
    public int Round;


    public NetworkGame()
        : base() {
    }

    /// <summary>
    /// Creates the sprite batch on the game's device; called once from MainGame2.LoadContent.
    /// </summary>
    public void CreateSpriteBatch(GraphicsDevice device) {
        // spriteBatch stays null until this runs.
        spriteBatch = new SpriteBatch(device);
    }
}
