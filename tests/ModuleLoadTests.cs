/*
 * Checks module loading and config parsing. The assembly attribute turns off parallel runs because
 * the tests share static game state through Program, Host and the config instance.
 */
using System;
using System.IO;
using System.Reflection;
using LifeIsShort;
using TaleWorlds.Library;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LifeIsShort.Tests
{
    public class ModuleLoadTests
    {
        [Fact]
        public void LoadReadsShippedConfigAndAppliesPatches()
        {
            Assert.True(File.Exists($"{BasePath.Name}Modules/LifeIsShort/ModuleData/config.xml"));
            Assert.Equal(5, Host.LoadedConfig.OneYearOfHeroLifeInDays);
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                // PrintPatchingError is protected, so it is reached by reflection on the loaded
                // module, and nothing may be printed.
                typeof(LifeIsShortSubModule).GetMethod("PrintPatchingError", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Host.Module, null);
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
            Host.LoadConfig(value);
            Assert.Equal(expected, LifeIsShortConfig.Instance.OneYearOfHeroLifeInDays);
        }
    }
}
