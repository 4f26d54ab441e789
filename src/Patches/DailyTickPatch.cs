/*
 * Runs HeroCollection.DailyUpdate after each AgingCampaignBehavior.DailyTick, so the extra aging
 * follows the game's own daily aging.
 */
using HarmonyLib;
using TaleWorlds.CampaignSystem.SandBox.CampaignBehaviors;

namespace LifeIsShort.Patches
{
    [HarmonyPatch(typeof(AgingCampaignBehavior), "DailyTick")]
    public class DailyTickPatch
    {
        static void Postfix()
        {
            HeroCollection.DailyUpdate();
        }
    }
}
