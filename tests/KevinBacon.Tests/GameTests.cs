/*
 * Checks the game end to end through console input, and its route engine directly. The end-to-end
 * test builds a SQLite database from KevinBacon.sql, fills Articles with authors and Comments with
 * commenters, then feeds the game's entry point source and destination IDs. A link runs from a
 * commenter to the author of the article they commented on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using KevinBaconGame;
using Microsoft.Data.Sqlite;
using Xunit;

namespace KevinBacon.Tests
{
    public class GameTests
    {
        /// <summary>
        /// The table name is concatenated because SQL parameters bind values only, while memberID
        /// and articleName go through $-named parameters.
        /// </summary>
        private static void Insert(SqliteConnection connection, string table, int memberID, string articleName)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = "INSERT INTO " + table + " (memberID, articleName) VALUES ($memberID, $articleName)";
            command.Parameters.AddWithValue("$memberID", memberID);
            command.Parameters.AddWithValue("$articleName", articleName);
            command.ExecuteNonQuery();
        }

        [Fact]
        public void AnswersRoutesUnknownAndSameIdsAndExit()
        {
            string directory = MainRunner.NewDirectory();
            try
            {
                // The file sits in the folder the game runs in, where the stub SqlConnection opens
                // its database name plus ".db". Pooling=False releases the file on dispose, so
                // Directory.Delete can remove it.
                using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(directory, "KevinBacon.db") + ";Pooling=False"))
                {
                    connection.Open();
                    SqliteCommand schema = connection.CreateCommand();
                    schema.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "KevinBacon.sql"));
                    schema.ExecuteNonQuery();
                    Insert(connection, "Articles", 2, "Beta");
                    Insert(connection, "Articles", 3, "Gamma");
                    Insert(connection, "Comments", 1, "Beta");
                    Insert(connection, "Comments", 2, "Gamma");
                    // Unwritten matches no Articles row, so member 3 gains no outgoing link.
                    Insert(connection, "Comments", 3, "Unwritten");
                    // Member 4 links to 2, but nothing links to 4, so no route from 1 to 4 can
                    // exist.
                    Insert(connection, "Comments", 4, "Beta");
                }

                // 9 appears in neither table, so it draws the not-found message.
                string output = MainRunner.Run(typeof(RouteEngine).Assembly, directory,
                    "1\n3\n" + "9\n" + "2\n2\n" + "1\n4\n" + "exit\n");

                // 1 commented on Beta by 2, and 2 on Gamma by 3, so 1 reaches 3 at a cost of 2.
                string expected = String.Join(Environment.NewLine,
                    "1 to 1 = 0",
                    "1 to 2 = 1",
                    "1 to 3 = 2",
                    "",
                    "1 left a message in the \"Beta\" article written by 2",
                    "2 left a message in the \"Gamma\" article written by 3");
                Assert.Contains(expected, output);
                Assert.Contains("Member ID not found...", output);
                Assert.Contains("Source and destination are the same", output);
                Assert.Contains("No route path between 1 and 4", output);

                // Input that ends at either prompt ends the game as exit does.
                MainRunner.Run(typeof(RouteEngine).Assembly, directory, "");
                MainRunner.Run(typeof(RouteEngine).Assembly, directory, "1\n");
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void CalculateMinCostTakesShortestChainAlongLinkDirection()
        {
            // Links run one way: a to b to c to d, plus a shortcut from a to c.
            Location a = new Location { Identifier = "a" };
            Location b = new Location { Identifier = "b" };
            Location c = new Location { Identifier = "c" };
            Location d = new Location { Identifier = "d" };
            Connection ab = new Connection(a, b, "ab");
            Connection bc = new Connection(b, c, "bc");
            Connection cd = new Connection(c, d, "cd");
            Connection ac = new Connection(a, c, "ac");
            RouteEngine engine = new RouteEngine();
            engine.Locations = new List<Location> { a, b, c, d };
            engine.Connections = new List<Connection> { ab, bc, cd, ac };

            // From a, d costs 2 via ac and cd rather than 3 via ab, bc and cd, so cost counts
            // links.
            Dictionary<Location, Route> fromA = engine.CalculateMinCost(a);
            Assert.Equal(2, fromA[d].Cost);
            Assert.Equal(new[] { ac, cd }, fromA[d].Connections);

            // Nothing links into a, so from b it stays unreached, with cost Int32.MaxValue and no
            // connections.
            Dictionary<Location, Route> fromB = engine.CalculateMinCost(b);
            Assert.Equal(2, fromB[d].Cost);
            Assert.Equal(Int32.MaxValue, fromB[a].Cost);
            Assert.Empty(fromB[a].Connections);
        }
    }
}
