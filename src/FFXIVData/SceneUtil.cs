/*
 * Loads four JSON tables into static dictionaries and builds a quest scene's text from them, so
 * Init must run before GetQuestScene. A quest index maps to a quest id. That id keys both the name
 * table and the scene table, whose scene lists hold line ids resolved through the line table.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace FFXIVData
{
    /// <summary>
    /// One output item: an id plus its Japanese and English text.
    /// </summary>
    public class TextEntry
    {
        public string id { get; set; }
        public string ja { get; set; }
        public string en { get; set; }
    }

    public static class SceneUtil
    {
        //questName = [question] = { [lang] } : [name]
        static Dictionary<string, Dictionary<string, string>> questNames;

        //questIdx = questHash
        static Dictionary<string, string> questIndexToId;

        //questScene = [question] = { [name] = [lines] }
        static Dictionary<string, Dictionary<string, List<string>>> scenes;

        //lines = [line] = { [lang] }
        static Dictionary<string, Dictionary<string, string>> lines;

        /// <summary>
        /// Reads the four files from the current directory; each call replaces every table.
        /// </summary>
        public static void Init()
        {
            Console.WriteLine("reading files");
            questNames = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText("quests.json"));
            questIndexToId = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText("questIndex.json"));
            scenes = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, List<string>>>>(File.ReadAllText("scenes.json"));
            lines = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText("lines.json"));
        }

        public static List<TextEntry> GetQuestScene(int questIndex, int sceneId)
        {
            List<TextEntry> entries = new List<TextEntry>();
            Console.WriteLine("searching..." + (!questIndexToId.ContainsKey(questIndex.ToString())));
            // An unknown quest index returns null instead of an empty list.
            if (!questIndexToId.ContainsKey(questIndex.ToString()))
            {
                return null;
            }

            string questId = questIndexToId[questIndex.ToString()];
            Console.WriteLine(questId);
            if (questNames.ContainsKey(questId))
            {
                var qN = questNames[questId];
                entries.Add(new TextEntry()
                {
                    id = questId,
                    en = qN["en"],
                    ja = qN["ja"],
                });
            }

            // The quest-name entry, when present, comes first; without a matching scene only it is
            // returned, or an empty list.
            if (!scenes.ContainsKey(questId)||!scenes[questId].ContainsKey(sceneId.ToString()))
            {
                //no scenes
                return entries;
            }

            var scene = scenes[questId][sceneId.ToString()];
            foreach (var line in scene) {
                // Line ids and their "en"/"ja" keys are read by indexer, so a missing one throws
                // KeyNotFoundException.
                var lineText = lines[line];
                entries.Add(new TextEntry()
                {
                    id = line,
                    en = lineText["en"],
                    ja = lineText["ja"]
                });
            }

            return entries;
        }
    }
}
