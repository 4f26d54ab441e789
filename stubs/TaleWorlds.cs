// A plain stand-in for the game that loads the module, which can't be had here: only the members
// the module calls, and the least a host needs to drive them. Methods that the module patches are
// kept from inlining, so that no caller runs past a patch.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;

namespace TaleWorlds.Library
{
    public static class BasePath
    {
        public static string Name => AppContext.BaseDirectory;
    }

    public static class MessageDisplay
    {
        public static void Show(string message) => Console.WriteLine(message);
    }
}

namespace TaleWorlds.Core
{
    public class Game
    {
    }

    public interface IGameStarter
    {
    }

    public abstract class GameModel
    {
    }

    public class GameManagerBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
        }
    }
}

namespace TaleWorlds.MountAndBlade
{
    public abstract class MBSubModuleBase
    {
        protected internal virtual void OnSubModuleLoad()
        {
        }

        protected internal virtual void OnGameStart(Game game, IGameStarter gameStarter)
        {
        }
    }
}

namespace TaleWorlds.CampaignSystem
{
    public class Campaign
    {
        public static Campaign Current { get; set; }

        public CampaignTime CampaignStartTime { get; set; }

        // Today; the host moves it on.
        public double CurrentDay { get; set; }

        public CampaignModels Models { get; } = new CampaignModels();

        public List<Hero> Heroes { get; } = new List<Hero>();

        internal CampaignEvent DailyTickEvent { get; } = new CampaignEvent();
    }

    public class CampaignModels
    {
        public AgeModel AgeModel { get; } = new AgeModel();

        public HeroDeathProbabilityCalculationModel HeroDeathProbabilityCalculationModel { get; } = new HeroDeathProbabilityCalculationModel();
    }

    public class AgeModel
    {
        public int BecomeOldAge => 50;
    }

    public class HeroDeathProbabilityCalculationModel
    {
        public float CalculateHeroDeathProbability(Hero hero, object explanation) =>
            Math.Max(0f, (hero.Age - Campaign.Current.Models.AgeModel.BecomeOldAge) / 100f);
    }

    public struct CampaignTime
    {
        public double ToDays { get; private set; }

        public static CampaignTime Days(float days) => new CampaignTime { ToDays = days };

        public float ElapsedDaysUntilNow => (float)(Campaign.Current.CurrentDay - ToDays);
    }

    public class Hero
    {
        public CampaignTime BirthDay { get; set; }

        public bool IsDead { get; set; }

        public float Age => BirthDay.ElapsedDaysUntilNow / 84f;

        public float ProbabilityOfDeath { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init() => Campaign.Current.Heroes.Add(this);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AfterLoad() => Campaign.Current.Heroes.Add(this);
    }

    public class CampaignEvent
    {
        private readonly List<Action> listeners = new List<Action>();

        /// <summary>
        /// This stub drops the owner and has no way to remove a listener, while the game's event
        /// keeps each listener with its owner so that it can be cleared for that owner.
        /// </summary>
        public void AddNonSerializedListener(object owner, Action action) => listeners.Add(action);

        public void Invoke() => listeners.ForEach(listener => listener());
    }

    public static class CampaignEvents
    {
        public static CampaignEvent DailyTickEvent => Campaign.Current.DailyTickEvent;
    }

    public class CampaignGameStarter : IGameStarter
    {
        public List<GameModel> Models { get; } = new List<GameModel>();

        public void AddModel(GameModel model) => Models.Add(model);
    }
}

namespace TaleWorlds.CampaignSystem.SandBox.CampaignBehaviors
{
    public class AgingCampaignBehavior
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DailyTick()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WeeklyTick()
        {
            var models = Campaign.Current.Models;
            foreach (var hero in Campaign.Current.Heroes)
            {
                if (!hero.IsDead && hero.Age > models.AgeModel.BecomeOldAge)
                    hero.ProbabilityOfDeath = models.HeroDeathProbabilityCalculationModel.CalculateHeroDeathProbability(hero, null);
            }
        }
    }

    public class PregnancyCampaignBehavior
    {
        public class Pregnancy
        {
            public CampaignTime DueDate;
        }

        private readonly List<Pregnancy> _heroPregnancies = new List<Pregnancy>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterEvents()
        {
        }

        public Pregnancy AddPregnancy(CampaignTime dueDate)
        {
            var pregnancy = new Pregnancy { DueDate = dueDate };
            _heroPregnancies.Add(pregnancy);
            return pregnancy;
        }
    }
}

namespace TaleWorlds.CampaignSystem.SandBox.GameComponents
{
    public class DefaultPregnancyModel : GameModel
    {
        public virtual float GetDailyChanceOfPregnancyForHero(Hero hero) => hero.IsDead ? 0f : 0.02f;
    }
}
