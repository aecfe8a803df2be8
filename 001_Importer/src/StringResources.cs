using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

/// <summary>
/// The string pool: id -> string, read from the program's embedded table "StringResources.txt"
/// (one "id TAB text" a line, the text with C-style escapes). GetString, gju and bvf are its names in the callers.
/// </summary>
internal static class StringResources
{
    private static readonly Dictionary<Int32, String> strings = Load();

    private static Dictionary<Int32, String> Load()
    {
        Dictionary<Int32, String> table = new Dictionary<Int32, String>();
        using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("StringResources.txt")))
        {
            String line;
            while ((line = reader.ReadLine()) != null)
            {
                Int32 tab = line.IndexOf('\t');
                if (tab > 0) table.Add(Int32.Parse(line.Substring(0, tab)), Regex.Unescape(line.Substring(tab + 1)));
            }
        }
        return table;
    }

    public static String GetString(Int32 id)
    {
        String text;
        if (!strings.TryGetValue(id, out text)) throw new KeyNotFoundException("StringResources: no string with id " + id);
        return text;
    }

    public static String gju(Int32 id) => GetString(id);

    public static String bvf(Int32 id) => GetString(id);
}
