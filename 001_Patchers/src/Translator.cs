/*
 * Text substitution helpers called from the patches, driven by the tables in Dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

internal class Translator
{
    /// <summary>
    /// Each key is a regex pattern. Patterns apply one after another in enumeration order, so each
    /// replacement works on the previous one's output.
    /// </summary>
    public static string Translate(string input, Dictionary<string, string> Dictionary)
    {
        foreach (var translation in Dictionary)
        {
            input = Regex.Replace(input, translation.Key, translation.Value);
        }
        return input;
    }

    /// <summary>
    /// A node not listed in Nodes gets the general table. A captured special node has each original
    /// line replaced by the translated line at the same index, keeping the rest of the live text.
    /// Any other listed node is replaced whole.
    /// </summary>
    public static string TranslateNode(string nodeName, string nodeText)
    {
        if (!Dictionaries.Nodes.ContainsKey(nodeName)) return Translate(nodeText, Dictionaries.TextPostProcess);
        if (Patchers.PatchTerminalAwake.specialNodes.Keys.Contains(nodeName))
        {
            // Double newlines are collapsed on both sides before splitting, so "A\n\nB" becomes
            // ["A", "B"]. Lines that are empty on either side are skipped.
            string[] originalStrings = Patchers.PatchTerminalAwake.specialNodes[nodeName].Replace("\n\n", "\n").Split('\n');
            string[] translatedStrings = Dictionaries.Nodes[nodeName].Replace("\n\n", "\n").Split('\n');
            for (int i = 0; i < originalStrings.Length && i < translatedStrings.Length; i++)
            {
                if (originalStrings[i] != "" && translatedStrings[i] != "")
                {
                    nodeText = nodeText.Replace(originalStrings[i], translatedStrings[i]);
                }
            }
            return nodeText;
        }
        return Dictionaries.Nodes[nodeName];
    }

    public static void TranslateLoading()
    {
        if (HUDManager.Instance.loadingText.IsActive())
        {
            HUDManager.Instance.loadingText.text = Translate(HUDManager.Instance.loadingText.text, Dictionaries.Loading);
        }
    }
}
