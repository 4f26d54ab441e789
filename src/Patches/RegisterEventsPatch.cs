/*
 * After PregnancyCampaignBehavior registers its events, this adds a daily listener, owned by that
 * behavior, that pulls the due date of each of its pregnancies forward by AgeMultiplier minus one
 * days, so births keep pace with the faster aging. The private pregnancy list and each DueDate
 * field are reached through reflection.
 */
using HarmonyLib;
using System.Collections.Generic;
using System.Reflection;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.SandBox.CampaignBehaviors;

namespace LifeIsShort.Patches
{
    [HarmonyPatch(typeof(PregnancyCampaignBehavior), "RegisterEvents")]
    public class RegisterEventsPatch
    {
        static void Postfix(PregnancyCampaignBehavior __instance)
        {
            CampaignEvents.DailyTickEvent.AddNonSerializedListener(__instance,
            () =>
            {
                // The field is read on every tick, so the listener works on whatever list the
                // behavior holds that day.
                var pregnancies = AccessTools.Field(typeof(PregnancyCampaignBehavior), "_heroPregnancies")
                    .GetValue(__instance) as IReadOnlyList<object>;
                float ageMultiplier = LifeIsShortConfig.Instance.AgeMultiplier - 1f;
                if (ageMultiplier > 0f)
                {
                    foreach (var pregnancy in pregnancies)
                    {
                        var dueDateField = pregnancy.GetType().GetField("DueDate");
                        var value = (CampaignTime)dueDateField.GetValue(pregnancy);
                        // With the default 5-day year, each due date moves 15.8 days earlier every
                        // day.
                        dueDateField.SetValue(pregnancy, CampaignTime.Days((float)value.ToDays - ageMultiplier));
                    }
                }
            });

        }
    }
}
