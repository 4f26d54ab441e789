/*
 * Drives the LifeIsShort module without the game. LoadModule finds and instantiates the sub-module
 * class named in the module's SubModule.xml. StartGame builds a fresh campaign and hands the
 * starter to the module. RunDays advances the calendar and fires the daily and weekly ticks. Each
 * StartGame replaces the static Starter, Aging and Pregnancies.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.SandBox.CampaignBehaviors;
using TaleWorlds.CampaignSystem.SandBox.GameComponents;
using TaleWorlds.Core;
using TaleWorlds.Library;
using TaleWorlds.MountAndBlade;

namespace LifeIsShort.Example
{
    /// <summary>
    /// Plays the game's part: loads the module, starts a campaign and runs days.
    /// Usage: DAYS [--load] NAME:AGE[:DUE] ...
    /// </summary>
    public static class Program
    {
        public static CampaignGameStarter Starter;

        public static AgingCampaignBehavior Aging;

        public static PregnancyCampaignBehavior Pregnancies;

        public static MBSubModuleBase LoadModule()
        {
            var moduleFile = new XmlDocument();
            moduleFile.Load($"{BasePath.Name}Modules/LifeIsShort/SubModule.xml");
            // The DLL path in SubModule.xml is taken relative to the base directory, and a missing
            // node makes the .Value read throw.
            var assembly = Assembly.LoadFrom(BasePath.Name + moduleFile.SelectSingleNode("//DLLName/@value").Value);
            var module = (MBSubModuleBase)Activator.CreateInstance(assembly.GetType(moduleFile.SelectSingleNode("//SubModuleClassType/@value").Value));
            module.OnSubModuleLoad();
            return module;
        }

        public static void StartGame(MBSubModuleBase module)
        {
            new GameManagerBase().Initialize();
            Campaign.Current = new Campaign();
            Starter = new CampaignGameStarter();
            // The default model goes in before the module starts, so any model the module adds
            // comes after it and is the one that Last() picks.
            Starter.AddModel(new DefaultPregnancyModel());
            module.OnGameStart(new Game(), Starter);
            Aging = new AgingCampaignBehavior();
            Pregnancies = new PregnancyCampaignBehavior();
            Pregnancies.RegisterEvents();
        }

        public static Hero AddHero(int age, bool load)
        {
            // A year is 84 days, as in Hero.Age: age 40 gives birth day -3360, so Age reads 40 on
            // day 0.
            var hero = new Hero { BirthDay = CampaignTime.Days(-age * 84f) };
            if (load)
                hero.AfterLoad();
            else
                hero.Init();
            return hero;
        }

        public static void RunDays(int days)
        {
            for (int i = 0; i < days; i++)
            {
                Campaign.Current.CurrentDay++;
                Aging.DailyTick();
                CampaignEvents.DailyTickEvent.Invoke();
                // The day is raised before the ticks run, so RunDays(20) on a fresh campaign runs
                // the weekly tick on days 7 and 14.
                if ((int)Campaign.Current.CurrentDay % 7 == 0)
                    Aging.WeeklyTick();
            }
        }

        public static void Main(string[] args)
        {
            StartGame(LoadModule());
            // Arguments after the day count, other than --load, are NAME:AGE[:DUE]. A --load
            // anywhere loads every hero, and DUE is an absolute campaign day. ToList builds the
            // heroes before RunDays, so they are listed when the ticks run.
            var heroes = args.Skip(1).Where(arg => arg != "--load").Select(arg => arg.Split(':')).Select(parts =>
                (Name: parts[0], Hero: AddHero(int.Parse(parts[1]), args.Contains("--load")),
                Pregnancy: parts.Length > 2 ? Pregnancies.AddPregnancy(CampaignTime.Days(int.Parse(parts[2]))) : null)).ToList();
            RunDays(int.Parse(args[0]));
            var pregnancyModel = Starter.Models.OfType<DefaultPregnancyModel>().Last();
            foreach (var (name, hero, pregnancy) in heroes)
            {
                string due = pregnancy == null ? "" : $", due on day {pregnancy.DueDate.ToDays:F1}";
                Console.WriteLine($"{name}: age {hero.Age:F1}, probability of death {hero.ProbabilityOfDeath:F2}, pregnancy chance {pregnancyModel.GetDailyChanceOfPregnancyForHero(hero):F3}{due}");
            }
        }
    }
}
