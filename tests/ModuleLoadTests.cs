using System;
using System.IO;
using System.Reflection;
using LifeIsShort;
using TaleWorlds.Library;
using TaleWorlds.MountAndBlade;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LifeIsShort.Tests
{
    public class ModuleLoadTests
    {
        private static readonly LifeIsShortSubModule Module = new LifeIsShortSubModule();

        // Loaded once per process, as the game does; the config the load read is kept here.
        private static readonly LifeIsShortConfig LoadedConfig = Load();

        private static LifeIsShortConfig Load()
        {
            ((MBSubModuleBase)Module).OnSubModuleLoad();
            return LifeIsShortConfig.Instance;
        }

        [Fact]
        public void LoadReadsShippedConfigAndAppliesPatches()
        {
            Assert.True(File.Exists($"{BasePath.Name}Modules/LifeIsShort/ModuleData/config.xml"));
            Assert.Equal(5, LoadedConfig.OneYearOfHeroLifeInDays);
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                typeof(LifeIsShortSubModule).GetMethod("PrintPatchingError", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Module, null);
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal("", output.ToString());
        }

        [Theory]
        [InlineData("0", 1)]
        [InlineData("400", 365)]
        [InlineData("five", 5)]
        [InlineData(null, 5)]
        public void ConfigClampsOrDefaults(string value, int expected)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            if (value != null)
                File.WriteAllText(path, $"<Config><OneYearOfHeroLifeInDays>{value}</OneYearOfHeroLifeInDays></Config>");
            LifeIsShortConfig.Load(path);
            File.Delete(path);
            Assert.Equal(expected, LifeIsShortConfig.Instance.OneYearOfHeroLifeInDays);
        }
    }
}
