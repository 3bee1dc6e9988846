/*
 * Runs the data-retrieval program in a fresh temporary folder against member files and checks the
 * two .blf files it leaves behind.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace KevinBacon.Tests
{
    public class DataRetrievalTests
    {
        [Fact]
        public void WritesCommentsOfMembersOneToNumUsersAndEmptiesArticles()
        {
            string directory = MainRunner.NewDirectory();
            string members = Path.Combine(directory, "members");
            Directory.CreateDirectory(members);
            // Files are written out of member order, yet the expected output runs 1, 2500, 5000,
            // so the order comes from the program's walk over members and not from file creation.
            File.WriteAllText(Path.Combine(members, "5000.txt"), "Last Article\n");
            File.WriteAllText(Path.Combine(members, "1.txt"), "First Article\nSecond Article\n");
            File.WriteAllText(Path.Combine(members, "2500.txt"), "Middle Article\n");
            // Seeded with text so that the empty result shows the program overwrites articles.blf
            // rather than leaving it alone.
            File.WriteAllText(Path.Combine(directory, "articles.blf"), "stale");
            Environment.SetEnvironmentVariable("CODEPROJECT_MEMBERS", members);
            try
            {
                string output = MainRunner.Run(Assembly.Load("KevinBaconDataRetrieval"), directory, "\n");

                Assert.Contains("Finished. Press enter to exit.", output);
                Assert.Equal(
                    "1,First Article\r1,Second Article\r2500,Middle Article\r5000,Last Article\r",
                    File.ReadAllText(Path.Combine(directory, "comments.blf")));
                Assert.Equal("", File.ReadAllText(Path.Combine(directory, "articles.blf")));
            }
            finally
            {
                // The variable is process-wide, so it is cleared for later tests that expect the
                // default members folder.
                Environment.SetEnvironmentVariable("CODEPROJECT_MEMBERS", null);
                Directory.Delete(directory, true);
            }
        }
    }
}
