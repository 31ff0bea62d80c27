/*
 * Loads the data tables, then prints one quest scene, chosen by two integer arguments, as indented
 * JSON.
 */
using Newtonsoft.Json;
using System;

namespace FFXIVData
{
    class Program
    {
        static void Main(string[] args)
        {
            SceneUtil.Init();
            var entries = SceneUtil.GetQuestScene(int.Parse(args[0]), int.Parse(args[1]));
            Console.WriteLine(JsonConvert.SerializeObject(entries, Formatting.Indented));
        }
    }
}
