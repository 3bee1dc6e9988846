/*
 * Loads members and their comment links from a SQL Server database into an in-memory graph, then
 * answers console queries for the shortest chain of comments between two members. Members become
 * Location objects, kept in a list and in a map keyed by trimmed ID. Each comment on an article
 * becomes a Connection from the commenter to the author. Both collections go to RouteEngine, whose
 * CalculateMinCost runs once per query from the chosen source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace KevinBaconGame
{
    class Program
    {

        static void Main(string[] args)
        {

            SqlConnection myConnection;
            myConnection = new SqlConnection("user id=Domain;" + "password=PASSWORD_PLACEHOLDER;server=localhost;" + "Trusted_Connection=yes;" + "database=KevinBacon; " + "connection timeout=30");

            myConnection.Open();
            
            DataSet dataSet = new DataSet();
            Dictionary<string, Location> locationsMap = new Dictionary<string, Location>();
            List<Location> locations = new List<Location>();
            List<Connection> connections = new List<Connection>();

            // get all locations
            String sql = "SELECT memberID FROM Comments GROUP BY memberID ";
            // Fills a Locations table in the shared DataSet; the second query adds a Connections
            // table to the same DataSet under its own name.
            executeQuery(sql, dataSet, "Locations", myConnection);

            // loop through each locaiton

            for (int i = 0; i < dataSet.Tables["Locations"].Rows.Count; i++)
            {
                // create location
                Location location = new Location();
                // Console input is matched against these keys exactly, so trimming here matters;
                // Add throws if two rows trim to the same identifier.
                location.Identifier = dataSet.Tables["Locations"].Rows[i]["memberID"].ToString().Trim();
                // store in hash for later one therefore can pull location object by Id
                locationsMap.Add(location.Identifier, location);
                // add to location to locations list
                locations.Add(location);
            }

            // Joins each comment to its article, giving one row per comment with commenter, author
            // and article name. If m1 commented twice on m2's article, two rows come back and two
            // parallel connections are built.
            sql = "";
            sql += "SELECT ";
            sql += "	Comments.memberID AS fromMemberID, ";
            sql += "	Articles.memberID AS toMemberID, ";
            sql += "	Articles.articleName AS articleName ";
            sql += "FROM Articles, Comments ";
            sql += "WHERE Articles.articleName = Comments.articleName ";

            // get all connections
            executeQuery(sql, dataSet, "Connections", myConnection);

            for (int i = 0; i < dataSet.Tables["Connections"].Rows.Count; i++)
            {

                // from
                string fromMemberID = dataSet.Tables["Connections"].Rows[i]["fromMemberID"].ToString().Trim();
                // to
                string toMemberID = dataSet.Tables["Connections"].Rows[i]["toMemberID"].ToString().Trim();
                // by passing in article name provides least cost route
                string article = dataSet.Tables["Connections"].Rows[i]["articleName"].ToString().Trim();

                // Only members who appear as commenters are locations, so a row whose author never
                // commented is dropped, and that author can never be a route endpoint.
                if (locationsMap.ContainsKey(fromMemberID) && locationsMap.ContainsKey(toMemberID))
                {
                    Location locationA = locationsMap[fromMemberID];
                    Location locationB = locationsMap[toMemberID];
                    Connection connection = new Connection(locationA, locationB, article);
                    // store idnetifier as name to provide least route
                    connections.Add(connection);
                }
            }

            // Graph
            RouteEngine routeEngine = new RouteEngine();
            routeEngine.Connections = connections;
            routeEngine.Locations = locations;

            // infinite loop displays all locations between two identifiers until "exit" is entered or input ends
            while (true)
            {
                Console.WriteLine("Type exit to end program, or name of from member ID");
                string fromID = Console.ReadLine();
                // ReadLine returns null once input ends, which stops the loop just as exit does;
                // the comparison is exact, so "Exit" is treated as an ID.
                if (fromID == null || fromID.Equals("exit"))
                {
                    break;
                }
                else if (!locationsMap.ContainsKey(fromID))
                {
                    // The map uses the default case-sensitive comparison and input is not trimmed,
                    // so an ID with stray spaces or different case is reported as missing and the
                    // prompt starts over.
                    Console.WriteLine("Member ID not found...");
                    Console.WriteLine("");
                    continue;
                }
                Console.WriteLine("Type exit to end program, or name of to member ID");
                string toID = Console.ReadLine();
                if (toID == null || toID.Equals("exit"))
                {
                    break;
                }
                else if (!locationsMap.ContainsKey(toID))
                {
                    Console.WriteLine("Member ID not found...");
                    Console.WriteLine("");
                    continue;
                }

                Location fromLocation = locationsMap[fromID];
                Location toLocation = locationsMap[toID];

                // The result has an entry for every location, and any the search did not reach
                // keeps Int32.MaxValue as its cost.
                Dictionary<Location, Route> routes = routeEngine.CalculateMinCost(fromLocation);
                
                foreach(KeyValuePair<Location,Route> pair in routes) {

                  // Skips unreached members. Example: if A commented on B's article and B on C's,
                  // querying from A prints A to A = 0, A to B = 1 and A to C = 2, in no guaranteed
                  // order.
                  if (pair.Value.Cost < Int32.MaxValue)
                  {
                    Console.WriteLine(fromLocation.Identifier + " to " + pair.Key.Identifier + " = " + pair.Value.Cost);
                  }
                }

                Console.WriteLine("");
                if (routes.ContainsKey(toLocation))
                {
                  Route calculatedRoute = routes[toLocation];
                  List<Connection> calculatedConnections = calculatedRoute.Connections;
                  // A non-empty list holds the hops in travel order from source to target, each
                  // read as commenter A writing on author B's article.
                  if (calculatedConnections.Count > 0)
                  {
                    for (int i = 0; i < calculatedConnections.Count; i++)
                    {
                      Console.WriteLine(calculatedConnections[i].A.Identifier + " left a message in the \"" + calculatedConnections[i].Article + "\" article written by " + calculatedConnections[i].B.Identifier);
                    }
                  }
                  else if (calculatedRoute.Cost == 0)
                  {
                    Console.WriteLine("Source and destination are the same");
                  }
                  else
                  {
                    // An empty list with cost Int32.MaxValue means the search never reached the
                    // target.
                    Console.WriteLine("No route path between " + fromID + " and " + toID);
                  }
                }
                else
                {
                  Console.WriteLine("No route path between " + fromID + " and " + toID);
                }
                
                Console.WriteLine("");

            }
        }

        
        /// <summary>
        /// Opens the connection if needed and runs a statement that returns no rows; the result is
        /// true whenever no exception is thrown, so failure surfaces only as an exception.
        /// </summary>
        public static bool executeNonQuery(String commandString, SqlConnection connection)
        {

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            SqlCommand command = new SqlCommand(commandString, connection);
            command.CommandTimeout = 999999999;
            command.ExecuteNonQuery();

            return true;
        }

        /// <summary>
        /// Stores the query's rows in a table named tableName inside data, returning true unless an
        /// exception is thrown.
        /// </summary>
        public static bool executeQuery(String commandString, DataSet data, String tableName, SqlConnection connection)
        {

            SqlCommand command = new SqlCommand(commandString, connection);
            command.CommandTimeout = 999999999;
            SqlDataAdapter dataAdapter = new SqlDataAdapter(command);

            // The adapter does not touch the connection until Fill runs, so opening it here still
            // takes effect and keeps it open for the next query.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            dataAdapter.Fill(data, tableName);

            return true;

        }


    }
}
