/*
 * Adds each hero to HeroCollection after Hero.Init runs. The set ignores a hero that is already
 * there.
 */
using HarmonyLib;
using TaleWorlds.CampaignSystem;

namespace LifeIsShort.Patches
{
    [HarmonyPatch(typeof(Hero), "Init")]
    public class HeroInitPatch
    {
        static void Postfix(Hero __instance)
        {
            HeroCollection.AddHero(__instance);
        }
    }
}
