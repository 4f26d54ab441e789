/*
 * This prefix returns false, so AgingCampaignBehavior.WeeklyTick is skipped entirely.
 * HeroCollection.DailyUpdate sets the death probability for old heroes.
 */
using HarmonyLib;
using TaleWorlds.CampaignSystem.SandBox.CampaignBehaviors;

namespace LifeIsShort.Patches
{
    [HarmonyPatch(typeof(AgingCampaignBehavior), "WeeklyTick")]
    public class WeeklyTickPatch
    {
        static bool Prefix()
        {
            return false;
        }
    }
}
