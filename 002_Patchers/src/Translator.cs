/*
 * Rewrites game text. Translate applies each dictionary key as a regex pattern in enumeration
 * order. TranslateNode chooses per node between that, line-aligned substitution, or a full
 * replacement.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;

class Translator
{
    public static string Translate(string input, Dictionary<string, string> Dictionary)
    {
        foreach (KeyValuePair<string, string> entry in Dictionary)
        {
            input = Regex.Replace(input, entry.Key, entry.Value);
        }

        return input;
    }

    /// <summary>
    ///  Translates specialNode dialog and regular node dialog.
    /// </summary>
    public static string TranslateNode(string nodeName, string nodeText)
    {
        if (!Dictionaries.Nodes.ContainsKey(nodeName))
        {
            return Translate(nodeText, Dictionaries.TextPostProcess);
        }
        else if (Patchers.PatchTerminalAwake.specialNodes.Keys.Contains(nodeName))
        {
            // Collapsing double newlines before splitting keeps lines aligned by index: "A\n\nB"
            // and "X\n\nY" both give two lines, so A becomes X and B becomes Y.
            string[] originalStrings = Patchers.PatchTerminalAwake.specialNodes[nodeName].Replace("\n\n", "\n").Split('\n');
            string[] translatedStrings = Dictionaries.Nodes[nodeName].Replace("\n\n", "\n").Split('\n');

            for (int i = 0; i < originalStrings.Length && i < translatedStrings.Length; i++)
            {
                // Empty lines are skipped because string.Replace throws on an empty old value.
                if (originalStrings[i] != "" && translatedStrings[i] != "")
                {
                    nodeText = nodeText.Replace(originalStrings[i], translatedStrings[i]);
                }
            }
            return nodeText;
        }
        else
        {
            // For a known node that is not special, the stored text replaces nodeText entirely.
            return Dictionaries.Nodes[nodeName];
        }
    }
}
