// Stand-in for Boo.Lang, the runtime of the Boo language: the collision scripts import its namespace
// and use nothing from it, and the package is not served, so the namespace is declared empty.
namespace Boo.Lang
{
}
