/*
 * Each test restarts the game through Host with a year length in days, adds heroes or pregnancies,
 * runs days, and compares the outcome with the stub's 84-day year. Ages, death probabilities,
 * pregnancy chance and due dates are checked. A year of "84" leaves ages and due dates at the
 * stub's rate, but weekly aging is still skipped.
 */
using System;
using System.Linq;
using LifeIsShort.Example;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.SandBox.GameComponents;
using Xunit;

namespace LifeIsShort.Tests
{
    public class CampaignTests
    {
        [Fact]
        public void CampaignStartGivesShortPregnancyModel()
        {
            Host.StartGame("5");
            var hero = Program.AddHero(30, false);
            var model = Program.Starter.Models.OfType<DefaultPregnancyModel>().Last();
            double baseChance = new DefaultPregnancyModel().GetDailyChanceOfPregnancyForHero(hero);
            // 16.8 is 84 / 5, so the daily chance is compounded over the days of one normal year.
            // A base of 0.02 gives 1 - 0.98^16.8 ≈ 0.288.
            Assert.Equal(1 - Math.Pow(1 - baseChance, 16.8), model.GetDailyChanceOfPregnancyForHero(hero), 4);
        }

        [Fact]
        public void NewAndLoadedHeroesAreAgedOnceAndANewGameForgetsThem()
        {
            Host.StartGame("5");
            var created = Program.AddHero(40, false);
            var loaded = Program.AddHero(40, true);
            var both = Program.AddHero(40, false);
            both.AfterLoad();
            Program.RunDays(1);
            // With a 5-day year one day is 0.2 years. So 40.2 shows that each hero was aged
            // exactly once, including the one passed through both Init and AfterLoad.
            Assert.All(new[] { created, loaded, both }, hero => Assert.Equal(40.2f, hero.Age, 3));
            double birthDay = created.BirthDay.ToDays;
            // A new game must not touch heroes of the old one, so the earlier hero's birth day
            // must stay put.
            Host.StartGame("5");
            Program.RunDays(1);
            Assert.Equal(birthDay, created.BirthDay.ToDays);
        }

        [Theory]
        [InlineData("5", 44.0f)]
        [InlineData("84", 40.2f)]
        public void HeroesAgeFasterUnlessTheYearIsFullLength(string yearDays, float expectedAge)
        {
            Host.StartGame(yearDays);
            var hero = Program.AddHero(40, false);
            var dead = Program.AddHero(40, false);
            dead.IsDead = true;
            Program.RunDays(20);
            // A 5-day year turns 20 days into 4 years (40 to 44), while the dead hero ages at the
            // normal 20 / 84 ≈ 0.24 years.
            Assert.Equal(expectedAge, hero.Age, 1);
            Assert.Equal(40.2f, dead.Age, 1);
        }

        [Fact]
        public void DeathIsCheckedOnYearDaysForOldHeroesOnly()
        {
            Host.StartGame("5");
            var young = Program.AddHero(40, false);
            var old = Program.AddHero(60, false);
            // Day 5 ends the first 5-day year, so nothing is set on days 1 to 4. The young hero is
            // under BecomeOldAge (50) and stays at 0.
            Program.RunDays(4);
            Assert.Equal(0f, old.ProbabilityOfDeath);
            Program.RunDays(1);
            Assert.Equal(Campaign.Current.Models.HeroDeathProbabilityCalculationModel.CalculateHeroDeathProbability(old, null), old.ProbabilityOfDeath);
            Assert.Equal(0f, young.ProbabilityOfDeath);
        }

        [Fact]
        public void GamesWeeklyAgingIsSkipped()
        {
            Host.StartGame("84");
            var old = Program.AddHero(60, false);
            // Days 7 and 14 fall within these 20 days, and the stub's weekly tick would set about
            // 0.1 for a 60-year-old, so a 0 shows it did not run.
            Program.RunDays(20);
            Assert.Equal(0f, old.ProbabilityOfDeath);
        }

        [Theory]
        [InlineData("5", 84.0)]
        [InlineData("84", 400.0)]
        public void DueDatesComeSoonerUnlessTheYearIsFullLength(string yearDays, double expectedDueDay)
        {
            Host.StartGame(yearDays);
            var pregnancy = Program.Pregnancies.AddPregnancy(CampaignTime.Days(400));
            Program.RunDays(20);
            Assert.Equal(expectedDueDay, pregnancy.DueDate.ToDays, 1);
        }
    }
}
