/*
 * Checks SceneUtil's scene lookup and the program's entry point against sample data. Each lookup
 * runs after Init and yields entries carrying id, en and ja text, with the quest name first and
 * the dialogue lines after it. The last test redirects Console.Out to capture what Main prints.
 */
using System;
using System.IO;
using Xunit;

namespace FFXIVData.Tests
{
    public class SceneUtilTests
    {
        [Fact]
        public void GetQuestSceneGivesNameThenLines()
        {
            SceneUtil.Init();
            var entries = SceneUtil.GetQuestScene(1, 1);
            Assert.Equal(new[] { "SampleQuest_00001", "TEXT_SAMPLE_001", "TEXT_SAMPLE_002" }, entries.ConvertAll(e => e.id));
            Assert.Equal("A Sample Beginning", entries[0].en);
            Assert.Equal("はじまりの見本", entries[0].ja);
            Assert.Equal("Let me show you the town.", entries[2].en);
            Assert.Equal("町を案内しましょう。", entries[2].ja);
        }

        [Fact]
        public void GetQuestSceneBranches()
        {
            SceneUtil.Init();
            // An unknown quest id such as 99 gives null rather than an empty list.
            Assert.Null(SceneUtil.GetQuestScene(99, 1));
            Assert.Equal("SampleQuest_00001", Assert.Single(SceneUtil.GetQuestScene(1, 2)).id);
        }

        [Fact]
        public void MainPrintsTheScene()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                // The string array is wrapped in object[] so that Invoke passes it as Main's
                // single argument.
                typeof(SceneUtil).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "1", "1" } });
            }
            finally
            {
                // Restoring the console in finally keeps later output on the real console even if
                // Main throws.
                Console.SetOut(console);
            }
            Assert.Contains("Well met, adventurer.", output.ToString());
            Assert.Contains("はじめまして、冒険者さん。", output.ToString());
        }
    }
}
