// Stand-in for UnityScript's runtime library: arrow_selection imports the namespace and calls
// nothing from it, so it is declared empty.
namespace UnityScript.Lang
{
}
