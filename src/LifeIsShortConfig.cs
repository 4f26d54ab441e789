/*
 * Reads the root's non-comment child elements into name/text pairs and builds the static Instance
 * from them, so Load must run before Instance is read. Any load or parse failure is swallowed and
 * leaves the options empty or partial, and the defaults fill the gaps. A repeated element name
 * makes Add throw, which stops reading.
 */
using System.Collections.Generic;
using System.Xml;

namespace LifeIsShort
{
    public class LifeIsShortConfig
    {
        private LifeIsShortConfig(IReadOnlyDictionary<string, string> options)
        {
            OneYearOfHeroLifeInDays = options.LoadInt(nameof(OneYearOfHeroLifeInDays), 5, 1, 365);
        }

        public static LifeIsShortConfig Instance;

        public static void Load(string path)
        {

            var options = new Dictionary<string, string>();
            try
            {
                var config = new XmlDocument();
                config.Load(path);
                var root = config.DocumentElement;
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.NodeType != XmlNodeType.Comment)
                        options.Add(node.Name, node.InnerText);
                }
            }
            catch
            {
            }
            Instance = new LifeIsShortConfig(options);
        }

        public int OneYearOfHeroLifeInDays { get; private set; }

        /// <summary>
        /// For example, the default of 5 gives 16.8, and 84 gives 1, which turns off the extra
        /// aging.
        /// </summary>
        public float AgeMultiplier => 84f / OneYearOfHeroLifeInDays;
    }
}
