/*
 * Empties the static hero set after GameManagerBase.Initialize, so heroes from an earlier game are
 * dropped.
 */
using HarmonyLib;
using TaleWorlds.Core;

namespace LifeIsShort.Patches
{
    [HarmonyPatch(typeof(GameManagerBase), "Initialize")]

    public class GameManagerBasePatch
    {
        static void Postfix()
        {
            HeroCollection.Clear();
        }
    }
}
