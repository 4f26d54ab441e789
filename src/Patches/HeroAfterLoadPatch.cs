/*
 * Adds each hero to HeroCollection after Hero.AfterLoad runs. The set ignores a hero that is
 * already there.
 */
using HarmonyLib;
using TaleWorlds.CampaignSystem;

namespace LifeIsShort.Patches
{
    [HarmonyPatch(typeof(Hero), "AfterLoad")]
    public class HeroAfterLoadPatch
    {
        static void Postfix(Hero __instance)
        {
            HeroCollection.AddHero(__instance);
        }
    }
}
