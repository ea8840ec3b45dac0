/*
 * Defines a vertex made of a position and a normal, plus the declaration that tells the graphics
 * device how to read buffers of it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Primitives3D
{
    /// <summary>
    /// カスタム頂点フォーマット構造体。
    /// このフォーマットはワールド座標系3次元ベクトルの座標情報(Position)と、
    /// 同じく3次元ベクトルの法線情報(Normal)の2つの情報(usageセマンティック)を
    /// それぞれ0番のセマンティック番号で持つ
    /// </summary>
    public struct VertexPositionNormal : IVertexType
    {
        public Vector3 Position;

        public Vector3 Normal;

        VertexDeclaration IVertexType.VertexDeclaration
        {
            get { return VertexDeclaration; }
        }

        /// <summary>
        /// No stride is passed, so it comes from the elements: 12 + 12 = 24 bytes. The Position
        /// field must stay first and Normal second to match offsets 0 and 12.
        /// </summary>
        public static readonly VertexDeclaration VertexDeclaration = new VertexDeclaration
        (
            new VertexElement(
                0, //オフセット。最初のパラメータだからゼロ
                VertexElementFormat.Vector3, //フォーマットベクトル3
                VertexElementUsage.Position, //usage ポジション
                0),// セマンティック番号0

            new VertexElement(
                12,//オフセット。最初のパラメータのベクトルが3次元float=12バイト
                VertexElementFormat.Vector3,//フォーマットベクトル3
                VertexElementUsage.Normal,//usage 法線
                0) //セマンティック番号0
        );

        public VertexPositionNormal(Vector3 position, Vector3 normal)
        {
            Position = position;
            Normal = normal;
        }
    }
}
