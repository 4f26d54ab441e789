/*
 * Base class for sub-modules. On load it applies every Harmony patch in the concrete subclass's
 * assembly, under an id taken from the subclass's full name. When a campaign starts, it passes the
 * starter to the subclass's AddBehaviours, and other starters are skipped.
 */
using System;
using HarmonyLib;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.Library;
using TaleWorlds.MountAndBlade;

namespace Common
{
    public abstract class ModSubModule : MBSubModuleBase
    {
        private Exception patchingError;

        protected override void OnSubModuleLoad()
        {
            base.OnSubModuleLoad();
            try
            {
                new Harmony(GetType().FullName).PatchAll(GetType().Assembly);
            }
            catch (Exception e)
            {
                // A patching failure is kept and printed rather than rethrown, so loading goes on,
                // and PrintPatchingError reads the stored exception.
                patchingError = e;
                PrintPatchingError();
            }
        }

        protected override void OnGameStart(Game game, IGameStarter gameStarter)
        {
            base.OnGameStart(game, gameStarter);
            if (gameStarter is CampaignGameStarter campaignGameStarter)
                AddBehaviours(campaignGameStarter);
        }

        protected virtual void PrintPatchingError()
        {
            MessageDisplay.Show($"{GetType().Name}: patching failed: {patchingError}");
        }

        protected abstract void AddBehaviours(CampaignGameStarter gameInitializer);
    }
}
