using System;
using System.Collections.Generic;
using System.Linq;

namespace KevinBaconGame
{
    public class RouteEngine
    {
        private List<Connection> _connections;
        private List<Location> _locations;

        public List<Location> Locations
        {
            get { return _locations; }
            set { _locations = value; }
        }

        public List<Connection> Connections
        {
            get { return _connections; }
            set { _connections = value; }
        }

        public RouteEngine()
        {
            _connections = new List<Connection>();
            _locations = new List<Location>();
        }


        /// <summary>
        /// Shortest paths where every edge costs 1. Returns a Route for every location, and
        /// unreachable ones keep Cost Int32.MaxValue. _startLocation must be the same instance held
        /// in Locations, or the indexer throws KeyNotFoundException.
        /// </summary>
        public Dictionary<Location, Route> CalculateMinCost(Location _startLocation)
        {

            // create map
            Dictionary<Location, Route> routeMap = new Dictionary<Location, Route>();
            // visited
            List<Location> visitedLocations = new List<Location>();

            // add all locations to map
            foreach (Location location in _locations)
            {
                routeMap.Add(location, new Route(location.Identifier));
            }

            // place initial source location on map as cost zero;
            routeMap[_startLocation].Cost = 0;

            // This list holds processed locations, so the loop ends once every
            // location has been processed.
            while (!(visitedLocations.Count == _locations.Count))
            {

                // pick unvisited location curent of minimum cost
                List<Location> orderedlocations = routeMap.OrderBy(s => s.Value.Cost).Select(s => s.Key).ToList();
                Location locationToProcess = null;

                foreach (Location location in orderedlocations)
                {
                    // pick first unvisited location with minimum cost
                    if (!visitedLocations.Contains(location))
                    {
                        // if all places unvisited are infinite return
                        if (routeMap[location].Cost == Int32.MaxValue)
                        {
                            // The rest are unreachable; stopping here also keeps 1 + Cost below
                            // from overflowing past Int32.MaxValue.
                            return routeMap;
                        }
                        else
                        {
                            locationToProcess = location;
                            break;
                        }
                    }
                }

                // get all connections where from is locationToProcess
                var connectionsToProcess = this._connections.Where(c => c.A == locationToProcess);

                // for all discovered locations
                foreach (Connection connection in connectionsToProcess)
                {
                    // if distance from source is less than known distance, update distance along with route connections
                    if (routeMap[connection.B].Cost > 1 + routeMap[connection.A].Cost)
                    {
                        // Copy the predecessor's path so that no two routes share one list.
                        // Example: A->B gives B cost 1 with path [A->B]; then B->C gives C cost 2
                        // with path [A->B, B->C].
                        routeMap[connection.B].Connections = routeMap[connection.A].Connections.ToList();
                        routeMap[connection.B].Connections.Add(connection);
                        routeMap[connection.B].Cost = 1 + routeMap[connection.A].Cost;
                    }
                }
                // visited
                visitedLocations.Add(locationToProcess);
            }

            return routeMap;
        }
    }
}
