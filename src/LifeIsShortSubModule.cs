/*
 * Loads config.xml from the module's ModuleData folder when the module loads and adds
 * ShortPregnancyModel during campaign setup. Its PrintPatchingError only calls the base method.
 */
using Common;
using TaleWorlds.CampaignSystem;

namespace LifeIsShort
{
    public class LifeIsShortSubModule : ModSubModule
    {
        protected override void OnSubModuleLoad()
        {
            base.OnSubModuleLoad();
            LifeIsShortConfig.Load($"{TaleWorlds.Library.BasePath.Name}Modules/LifeIsShort/ModuleData/config.xml");
        }

        protected override void AddBehaviours(CampaignGameStarter gameInitializer)
        {
            gameInitializer.AddModel(new ShortPregnancyModel());
        }
        protected override void PrintPatchingError() => base.PrintPatchingError();
    }
}
