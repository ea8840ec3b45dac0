/*
 * Provides shared debug drawing resources. The constructor registers the instance in the game's
 * service container under its own type and creates a content manager rooted at Content.
 * LoadContent later fills in the sprite batch, the debug font and a white texture. Other
 * components look the manager up through the services and read these properties, which stay null
 * until the game has run LoadContent on this component. The component switches off its own Update
 * and Draw because it only holds resources.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace DebugSample
{
    /// <summary>
    /// デバッグ用のコンテンツ、スプライトバッチ、フォント、白テクスチャを管理します。
    /// </summary>
    public class DebugManager : DrawableGameComponent
    {
        #region Fields

        private ContentManager content;
        private SpriteBatch spriteBatch;
        private Texture2D whitePixel;
        private SpriteFont debugFont;
       
        #endregion

        #region Initialization

        /// <summary>
        /// コンストラクタ：利用させるゲームを指定します。
        /// </summary>
        /// <param name="game">利用させるゲーム</param>
        public DebugManager(Game game)
            : base(game)
        {
            
                 // DebugManagerサービスを登録します。
            game.Services.AddService(typeof(DebugManager), this);

            // private 変数が未生成の場合はここで生成する
            this.Content = new ContentManager(game.Services);
            // Asset names passed to Load, such as the font path in LoadContent, are resolved
            // relative to this folder.
            this.Content.RootDirectory = "Content";

            // 更新も描画もしないので無効化
            Enabled = false;
            Visible = false;
        }

        public ContentManager Content
        {
            get { return content; }
            private set { content = value; }
        }


        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
            private set { spriteBatch = value; }
        }

        public Texture2D WhiteTexture
        {
            get { return whitePixel; }
            private set { whitePixel = value; }
        }       

        public SpriteFont DebugFont
        {
            get { return debugFont; }
            private set { debugFont = value; }
        }

        /// <summary>
        /// スプライトバッチ、フォント、白テクスチャを初期化します。
        /// </summary>
        protected override void LoadContent()
        {
            // 描画用のスプライトバッチを初期化する。
            SpriteBatch = new SpriteBatch(GraphicsDevice);

            // フォントファイルをロードする。
            DebugFont = Content.Load<SpriteFont>(@"Resource\Courier New");

            // Whitetextureを初期化する
            WhiteTexture = new Texture2D(GraphicsDevice, 1, 1);
            // A single white pixel can be stretched and tinted by the sprite batch to draw filled
            // rectangles and lines in any colour.
            WhiteTexture.SetData(new Color[] { Color.White });

            base.LoadContent();
        }

        #endregion
    }
}
