/*
 * Keeps a set of every hero handed to AddHero and, once a day, makes them age faster and re-rolls
 * old heroes' death odds. Each living hero's birthday moves AgeMultiplier minus one days earlier,
 * on top of the normal day. With the default 5-day year (84/5 = 16.8), a birthday moves 15.8 days
 * back, so a hero ages 16.8 days per day. Every OneYearOfHeroLifeInDays elapsed days, heroes past
 * BecomeOldAge get a freshly calculated death probability.
 */
using System.Collections.Generic;
using TaleWorlds.CampaignSystem;

namespace LifeIsShort
{
    public static class HeroCollection
    {
        public static void Clear()
        {
            heroes.Clear();
        }

        public static void AddHero(Hero hero)
        {
            heroes.Add(hero);
        }

        public static void DailyUpdate()
        {
            bool isYearForHeroes = (int)Campaign.Current.CampaignStartTime.ElapsedDaysUntilNow % LifeIsShortConfig.Instance.OneYearOfHeroLifeInDays == 0;
            float ageMultiplier = LifeIsShortConfig.Instance.AgeMultiplier - 1f;
            // Skips the loop when there is neither extra aging nor a yearly check to do.
            if (ageMultiplier == 0 && !isYearForHeroes) return;
            foreach (var hero in heroes)
            {
                if (ageMultiplier > 0f && !hero.IsDead)
                    TimeShift(hero, ageMultiplier);
                if (isYearForHeroes && !hero.IsDead && hero.Age > Campaign.Current.Models.AgeModel.BecomeOldAge)
                    hero.ProbabilityOfDeath = Campaign.Current.Models.HeroDeathProbabilityCalculationModel.CalculateHeroDeathProbability(hero, null);
            }
        }

        private static void TimeShift(Hero hero, float timeShiftDays)
        {
            hero.BirthDay = CampaignTime.Days((float)hero.BirthDay.ToDays - timeShiftDays);
        }

        private static HashSet<Hero> heroes = new HashSet<Hero>();
    }
}
