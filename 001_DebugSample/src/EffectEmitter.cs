using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// One particle layer. Particles live in a ring buffer in the order they were added: Update ages
/// them and retires the oldest once their life is over, and DrawParticles draws the living ones
/// as textured quads with the camera last given to UpdateView or UpdateViewBillboard. The layer's
/// ParticleSettings are loaded from content under the name it is created with.
/// </summary>
public sealed class EffectEmitter : DrawableGameComponent
{
    private static Random random = new Random();

    private ContentManager content;
    private string settingsName;
    private ParticleSettings settings;
    private Texture2D texture;
    private BasicEffect effect;
    private BlendState blendState;

    private Particle[] particles;
    private QuadVertex[] vertices;

    /// <summary>
    /// Living particles run from firstActive up to, not including, firstFree, wrapping at the end
    /// of the array. One slot always stays empty, so equal indices mean an empty ring.
    /// </summary>
    private int firstActive;
    private int firstFree;

    private Matrix world = Matrix.Identity;
    private Matrix view = Matrix.Identity;
    private Matrix projection = Matrix.Identity;

    /// <summary>
    /// Rotation that turns a quad's corner offsets into the space the particles are drawn in.
    /// </summary>
    private Matrix facing = Matrix.Identity;

    public EffectEmitter(Game game, ContentManager content, string settingsName)
        : base(game)
    {
        this.content = content;
        this.settingsName = settingsName;
    }

    protected override void LoadContent()
    {
        settings = content.Load<ParticleSettings>(settingsName);
        texture = content.Load<Texture2D>(settings.TextureName);
        effect = new BasicEffect(GraphicsDevice);
        effect.TextureEnabled = true;
        effect.VertexColorEnabled = true;
        effect.Texture = texture;
        blendState = new BlendState();
        blendState.ColorSourceBlend = settings.SourceBlend;
        blendState.AlphaSourceBlend = settings.SourceBlend;
        blendState.ColorDestinationBlend = settings.DestinationBlend;
        blendState.AlphaDestinationBlend = settings.DestinationBlend;
        particles = new Particle[settings.MaxParticles];
        vertices = new QuadVertex[settings.MaxParticles * 6];
    }

    /// <summary>
    /// Adds one particle at position. It keeps EmitterVelocitySensitivity of velocity plus a random
    /// spread from the settings. Nothing is added while the ring is full.
    /// </summary>
    public void AddParticle(Vector3 position, Vector3 velocity)
    {
        int nextFree = (firstFree + 1) % particles.Length;
        if (nextFree == firstActive)
        {
            return;
        }
        velocity *= settings.EmitterVelocitySensitivity;
        float horizontalVelocity = MathHelper.Lerp(settings.MinHorizontalVelocity, settings.MaxHorizontalVelocity, (float)random.NextDouble());
        double horizontalAngle = random.NextDouble() * MathHelper.TwoPi;
        velocity.X += horizontalVelocity * (float)Math.Cos(horizontalAngle);
        velocity.Z += horizontalVelocity * (float)Math.Sin(horizontalAngle);
        velocity.Y += MathHelper.Lerp(settings.MinVerticalVelocity, settings.MaxVerticalVelocity, (float)random.NextDouble());

        particles[firstFree].Position = position;
        particles[firstFree].Velocity = velocity;
        particles[firstFree].Age = 0f;
        particles[firstFree].Duration = settings.Duration / (1f + settings.DurationRandomness * (float)random.NextDouble());
        particles[firstFree].Color = Vector4.Lerp(settings.MinColor, settings.MaxColor, (float)random.NextDouble());
        particles[firstFree].StartSize = MathHelper.Lerp(settings.MinStartSize, settings.MaxStartSize, (float)random.NextDouble());
        particles[firstFree].EndSize = MathHelper.Lerp(settings.MinEndSize, settings.MaxEndSize, (float)random.NextDouble());
        particles[firstFree].RotateSpeed = MathHelper.Lerp(settings.MinRotateSpeed, settings.MaxRotateSpeed, (float)random.NextDouble());
        firstFree = nextFree;
    }

    /// <summary>
    /// Burst particle, as thrown off by debris when it bursts; added like AddParticle.
    /// </summary>
    public void AddBurstParticle(Vector3 position, Vector3 velocity)
    {
        AddParticle(position, velocity);
    }

    public override void Update(GameTime gameTime)
    {
        float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
        for (int i = firstActive; i != firstFree; i = (i + 1) % particles.Length)
        {
            particles[i].Age += elapsed;
        }
        // Only the oldest are retired; a shorter-lived particle behind a living one waits, and
        // DrawParticles skips it.
        while (firstActive != firstFree && particles[firstActive].Age >= particles[firstActive].Duration)
        {
            firstActive = (firstActive + 1) % particles.Length;
        }
    }

    /// <summary>
    /// Takes the scene camera: world, view and projection, with quads facing the viewer.
    /// </summary>
    public void UpdateView()
    {
        world = MainGame2.Camera.World;
        view = MainGame2.ViewMatrix;
        projection = MainGame2.Projection;
        facing = Matrix.Invert(world * view);
        facing.Translation = Vector3.Zero;
    }

    /// <summary>
    /// Like UpdateView, but the quads lie in the plane of the camera rig's billboard rotation
    /// instead of facing the viewer.
    /// </summary>
    public void UpdateViewBillboard()
    {
        world = MainGame2.Camera.World;
        view = MainGame2.ViewMatrix;
        projection = MainGame2.Projection;
        facing = MainGame2.SceneCamera.BillboardMatrix;
        facing.Translation = Vector3.Zero;
    }

    public void DrawParticles(GameTime gameTime)
    {
        Vector3 right = Vector3.Transform(Vector3.UnitX, facing);
        Vector3 up = Vector3.Transform(Vector3.UnitY, facing);
        int count = 0;
        for (int i = firstActive; i != firstFree; i = (i + 1) % particles.Length)
        {
            if (particles[i].Age < particles[i].Duration)
            {
                WriteQuad(count, ref particles[i], right, up);
                count++;
            }
        }
        if (count > 0)
        {
            GraphicsDevice.BlendState = blendState;
            GraphicsDevice.DepthStencilState = DepthStencilState.DepthRead;
            effect.World = world;
            effect.View = view;
            effect.Projection = projection;
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();
                GraphicsDevice.DrawUserPrimitives(PrimitiveType.TriangleList, vertices, 0, count * 2);
            }
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
        }
    }

    /// <summary>
    /// Writes the two triangles of one particle at its place in life. Speed eases from the start
    /// velocity to EndVelocity of it, gravity pulls in proportion to age times normalised age, size
    /// goes from StartSize to EndSize, and the colour fades in quickly and out slowly.
    /// </summary>
    private void WriteQuad(int slot, ref Particle particle, Vector3 right, Vector3 up)
    {
        float normalizedAge = particle.Age / particle.Duration;
        float startVelocity = particle.Velocity.Length();
        float endVelocity = startVelocity * settings.EndVelocity;
        float velocityIntegral = startVelocity * normalizedAge + (endVelocity - startVelocity) * normalizedAge * normalizedAge / 2f;
        Vector3 position = particle.Position;
        if (startVelocity > 0f)
        {
            position += particle.Velocity / startVelocity * velocityIntegral * particle.Duration;
        }
        position += settings.Gravity * particle.Age * normalizedAge;

        float halfSize = MathHelper.Lerp(particle.StartSize, particle.EndSize, normalizedAge) * 0.5f;
        float rotation = particle.RotateSpeed * particle.Age;
        float cos = (float)Math.Cos(rotation) * halfSize;
        float sin = (float)Math.Sin(rotation) * halfSize;
        Vector3 axisX = right * cos + up * sin;
        Vector3 axisY = up * cos - right * sin;

        Vector4 color = particle.Color;
        color.W *= normalizedAge * (1f - normalizedAge) * (1f - normalizedAge) * 6.7f;
        Color tint = new Color(color);

        int v = slot * 6;
        vertices[v] = new QuadVertex(position - axisX + axisY, tint, new Vector2(0f, 0f));
        vertices[v + 1] = new QuadVertex(position + axisX + axisY, tint, new Vector2(1f, 0f));
        vertices[v + 2] = new QuadVertex(position - axisX - axisY, tint, new Vector2(0f, 1f));
        vertices[v + 3] = vertices[v + 1];
        vertices[v + 4] = new QuadVertex(position + axisX - axisY, tint, new Vector2(1f, 1f));
        vertices[v + 5] = vertices[v + 2];
    }

    private struct Particle
    {
        public Vector3 Position;
        public Vector3 Velocity;
        public float Age;
        public float Duration;
        public Vector4 Color;
        public float StartSize;
        public float EndSize;
        public float RotateSpeed;
    }

    private struct QuadVertex : IVertexType
    {
        public Vector3 Position;
        public Color Color;
        public Vector2 TextureCoordinate;

        public static readonly VertexDeclaration Declaration = new VertexDeclaration(
            new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),
            new VertexElement(12, VertexElementFormat.Color, VertexElementUsage.Color, 0),
            new VertexElement(16, VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 0));

        public QuadVertex(Vector3 position, Color color, Vector2 textureCoordinate)
        {
            Position = position;
            Color = color;
            TextureCoordinate = textureCoordinate;
        }

        public VertexDeclaration VertexDeclaration
        {
            get { return Declaration; }
        }
    }
}
