/*
 * Raises the base daily chance p to 1−(1−p)^AgeMultiplier, the odds of at least one success over
 * that many days. For example, p = 0.01 with a multiplier of 16.8 gives about 0.155.
 */
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.SandBox.GameComponents;
using System;

namespace LifeIsShort
{
    public class ShortPregnancyModel : DefaultPregnancyModel
    {
        public override float GetDailyChanceOfPregnancyForHero(Hero hero)
        {
            var result = base.GetDailyChanceOfPregnancyForHero(hero);
            return 1f - (float)Math.Pow(1f - result, LifeIsShortConfig.Instance.AgeMultiplier);
        }
    }
}
