// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in and profiles), which
// MonoGame does not ship. Game1 only names the namespace and uses none of its members, so it is
// declared empty here.
namespace Microsoft.Xna.Framework.GamerServices
{
}
