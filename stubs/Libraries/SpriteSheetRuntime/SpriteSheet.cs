// Stand-in for the SpriteSheetRuntime library's SpriteSheet: one packed texture and the source rectangle of each sprite in it; see README.md.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpriteSheetRuntime
{
    public class SpriteSheet
    {
        private readonly List<Rectangle> spriteRectangles;

        public SpriteSheet(Texture2D texture, List<Rectangle> spriteRectangles)
        {
            if (texture == null)
            {
                throw new ArgumentNullException(nameof(texture));
            }
            if (spriteRectangles == null)
            {
                throw new ArgumentNullException(nameof(spriteRectangles));
            }
            this.Texture = texture;
            this.spriteRectangles = spriteRectangles;
        }

        public Texture2D Texture { get; private set; }

        public Rectangle SourceRectangle(int spriteIndex)
        {
            return this.spriteRectangles[spriteIndex];
        }
    }
}
