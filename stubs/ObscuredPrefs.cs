// Stand-in for the anti-cheat toolkit's ObscuredPrefs (CodeStage.AntiCheat.ObscuredTypes): a small
// working store of plain values, kept in memory; Save writes them to a file beside the program,
// which the first use reads back. It obscures nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        private static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "ObscuredPrefs.txt");
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string[] pair in File.ReadAllLines(FilePath).Select(l => l.Split('\t')))
                        {
                            values[pair[0]] = int.Parse(pair[1]);
                        }
                    }
                }
                return values;
            }
        }

        public static bool GetBool(string key)
        {
            int value;
            return Values.TryGetValue(key, out value) && value != 0;
        }

        public static void SetBool(string key, bool value) { Values[key] = value ? 1 : 0; }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value)); }
    }
}
