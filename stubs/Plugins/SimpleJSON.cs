// Stand-in for the SimpleJSON plug-in: a script imports the namespace but calls nothing from it, so
// the namespace needs only this one placeholder type to exist.
namespace SimpleJSON
{
    internal static class Placeholder
    {
    }
}
