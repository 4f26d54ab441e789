/*
 * Gives tests a fresh campaign with a chosen year length. StartGame rebuilds the game through
 * Program with the shared module, then loads a config written to a temporary file.
 */
using System.IO;
using LifeIsShort.Example;
using TaleWorlds.MountAndBlade;

namespace LifeIsShort.Tests
{
    // Joins the module as the example does, loading it once per process.
    internal static class Host
    {
        public static readonly MBSubModuleBase Module = Program.LoadModule();

        /// <summary>
        /// Static fields initialise in textual order, so this holds the config present right after
        /// the module load, before any LoadConfig replaces Instance.
        /// </summary>
        public static readonly LifeIsShortConfig LoadedConfig = LifeIsShortConfig.Instance;

        // Null loads a missing file.
        public static void LoadConfig(string yearDays)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            if (yearDays != null)
                File.WriteAllText(path, $"<Config><OneYearOfHeroLifeInDays>{yearDays}</OneYearOfHeroLifeInDays></Config>");
            LifeIsShortConfig.Load(path);
            // The file is deleted once Load returns, so Load must have read it by then.
            File.Delete(path);
        }

        public static void StartGame(string yearDays)
        {
            Program.StartGame(Module);
            LoadConfig(yearDays);
        }
    }
}
