// Stand-in for the SpriteSheetRuntime library's SpriteSheet: one packed texture and the source rectangle of each sprite in it; see README.md.
// Loaded through ContentManager from <name>.xml (its Sprites list); the packed art is not in the repository, so the texture is blank.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpriteSheetRuntime
{
    public class SpriteSheet
    {
        private Texture2D texture;

        public SpriteSheet()
        {
            this.Sprites = new List<Rectangle>();
        }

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
            this.texture = texture;
            this.Sprites = spriteRectangles;
        }

        public List<Rectangle> Sprites { get; set; }

        [XmlIgnore]
        public Texture2D Texture
        {
            get
            {
                if (this.texture == null)
                {
                    int width = 1;
                    int height = 1;
                    foreach (Rectangle sprite in this.Sprites)
                    {
                        width = Math.Max(width, sprite.Right);
                        height = Math.Max(height, sprite.Bottom);
                    }
                    this.texture = new Texture2D(null, width, height);
                }
                return this.texture;
            }
        }

        public Rectangle SourceRectangle(int spriteIndex)
        {
            return this.Sprites[spriteIndex];
        }
    }
}
