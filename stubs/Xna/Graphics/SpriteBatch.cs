// Stand-in for XNA 4.0's SpriteBatch and SpriteFont: the batch checks Begin/End pairing and draws nothing; the font measures text from its length and LineSpacing. See README.md.
using System;
using System.Text;

namespace Microsoft.Xna.Framework.Graphics
{
    public class SpriteBatch : GraphicsResource
    {
        private bool inBeginEnd;

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            if (graphicsDevice == null)
            {
                throw new ArgumentNullException(nameof(graphicsDevice));
            }
            GraphicsDevice = graphicsDevice;
        }

        public void Begin()
        {
            Begin(SpriteSortMode.Deferred, null, null, null, null, null);
        }

        public void Begin(SpriteSortMode sortMode, BlendState blendState)
        {
            Begin(sortMode, blendState, null, null, null, null);
        }

        /// <summary>
        /// The sort mode, blend, sampler, depth and rasterizer states and the effect are all
        /// ignored by this stub, while XNA applies them to the sprites it renders at End.
        /// </summary>
        public void Begin(SpriteSortMode sortMode, BlendState blendState, SamplerState samplerState, DepthStencilState depthStencilState, RasterizerState rasterizerState, Effect effect)
        {
            if (inBeginEnd)
            {
                throw new InvalidOperationException("End must be called before Begin can be called again.");
            }
            inBeginEnd = true;
        }

        public void End()
        {
            if (!inBeginEnd)
            {
                throw new InvalidOperationException("Begin must be called before End can be called.");
            }
            inBeginEnd = false;
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            Check(texture);
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color)
        {
            Check(texture);
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, SpriteEffects effects, float layerDepth)
        {
            Check(texture);
        }

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            Check(texture);
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color)
        {
            Check(texture);
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            Check(texture);
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            Check(texture);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            Check(spriteFont, text);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            Check(spriteFont, text);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color, float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            Check(spriteFont, text);
        }

        public void DrawString(SpriteFont spriteFont, StringBuilder text, Vector2 position, Color color)
        {
            Check(spriteFont, text);
        }

        public void DrawString(SpriteFont spriteFont, StringBuilder text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            Check(spriteFont, text);
        }

        private void Check(object resource)
        {
            if (resource == null)
            {
                throw new ArgumentNullException("texture");
            }
            if (!inBeginEnd)
            {
                throw new InvalidOperationException("Begin must be called before calling Draw.");
            }
        }

        private void Check(SpriteFont spriteFont, object text)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            if (spriteFont == null)
            {
                throw new ArgumentNullException(nameof(spriteFont));
            }
            Check(spriteFont);
        }
    }

    public sealed class SpriteFont
    {
        internal SpriteFont(int lineSpacing)
        {
            LineSpacing = lineSpacing;
        }

        public int LineSpacing { get; set; }

        public float Spacing { get; set; }

        public Vector2 MeasureString(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            return Measure(text);
        }

        public Vector2 MeasureString(StringBuilder text)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            return Measure(text.ToString());
        }

        /// <summary>
        /// Width is the longest line's character count times half of LineSpacing plus Spacing,
        /// whereas XNA sums each glyph's width and kerning from the font; for example LineSpacing
        /// 20, Spacing 0 and "ab\ncde" give 3 × 10 = 30 wide and 2 × 20 = 40 high.
        /// </summary>
        private Vector2 Measure(string text)
        {
            if (text.Length == 0)
            {
                return Vector2.Zero;
            }
            string[] lines = text.Replace("\r", string.Empty).Split('\n');
            int longest = 0;
            foreach (string line in lines)
            {
                longest = Math.Max(longest, line.Length);
            }
            float advance = LineSpacing * 0.5f + Spacing;
            return new Vector2(longest * advance, lines.Length * LineSpacing);
        }
    }
}
