// Stand-in for SmartLocalization: reads Resources/SmartLocalizationLanguage/CODE.txt, one key=value a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SmartLocalization
{
    public class LanguageManager
    {
        public static LanguageManager Instance { get; } = new LanguageManager();
        Dictionary<string, string> texts = new Dictionary<string, string>();

        public void ChangeLanguage(string code) =>
            texts = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "SmartLocalizationLanguage", code + ".txt"))
                .Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);

        public string GetTextValue(string key) => key != null && texts.TryGetValue(key, out string value) ? value : null;
    }
}
