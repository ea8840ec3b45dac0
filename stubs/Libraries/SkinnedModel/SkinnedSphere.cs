// Stand-in for the SkinnedModel library's SkinnedSphere: one collision volume attached to a bone; see README.md.
using Microsoft.Xna.Framework;

namespace SkinnedModel
{
    public struct SkinnedSphere
    {
        public string BoneName;
        public int BoneNumber;
        public Vector3 Offset;
        public float Radius;
        public int CollisionType;
        public Vector3 Size;
        public Vector3 CapsuleTargetPos;
        public Vector3 CapsuleTargetPosNow;
        public Matrix Rot;
        public int state;
        public int duration;
    }
}
