// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Design namespace: the game only imports it, so only one converter type is present; see README.md.
using System.ComponentModel;

namespace Microsoft.Xna.Framework.Design
{
    public class Vector3Converter : ExpandableObjectConverter
    {
    }
}
