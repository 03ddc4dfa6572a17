// Stand-ins for LitJson and PlayMaker: the game only imports their namespaces (no member is used).
namespace LitJson
{
    internal static class LitJsonNamespace { }
}

namespace HutongGames.PlayMaker
{
    internal static class PlayMakerNamespace { }
}
