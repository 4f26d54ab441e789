/*
 * This Harmony prefix returns false, so the body of LifeIsShortSubModule.PrintPatchingError never
 * runs.
 */
using HarmonyLib;
using TaleWorlds.CampaignSystem;

namespace LifeIsShort
{
    [HarmonyPatch(typeof(LifeIsShortSubModule), "PrintPatchingError")]
    public class LifeIsShortSubModulePatch
    {
        public static bool Prefix()
        {
            return false;
        }
    }
}
