/*
 * Reads an embedded UTF-8 resource of tab-separated id and text lines into a table once, on first
 * use of the class, and answers lookups from that table.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace PSTConverterWizard
{
    internal static class TextStore
    {
        private static readonly Dictionary<int, string> strings = Load();

        public static string Get(int id)
        {
            // An id that is absent from the resource throws KeyNotFoundException.
            return strings[id];
        }

        private static Dictionary<int, string> Load()
        {
            Dictionary<int, string> table = new Dictionary<int, string>();

            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("PSTConverterWizard.TextStore.txt"))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                string line;

                while ((line = reader.ReadLine()) != null)
                {
                    int tab = line.IndexOf('\t');

                    // Splits at the first tab only, so a value may itself contain tabs; a repeated
                    // id keeps its last line, and escapes such as \n are expanded by
                    // Regex.Unescape.
                    table[int.Parse(line.Substring(0, tab))] = Regex.Unescape(line.Substring(tab + 1));
                }
            }
            return table;
        }
    }
}
