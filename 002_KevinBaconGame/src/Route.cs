/*
 * Holds one location's shortest-path result: its hop count from the source and the connections
 * taken to reach it, in travel order.
 */
using System;
using System.Collections.Generic;

namespace KevinBaconGame
{
    public class Route
    {

        private int _cost;
        private List<Connection> _connections;
        private String _identifier;

        public Route(String _identifier)
        {
            // unreached until a route is found
            _cost = Int32.MaxValue;
            // The source keeps this empty list with cost 0, while an unreached location keeps it
            // with Int32.MaxValue.
            _connections = new List<Connection>();
            this._identifier = _identifier;
        }

        public List<Connection> Connections
        {
            get { return _connections; }
            set { _connections = value; }
        }

        public int Cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        public override string ToString()
        {
            return "Id:"+_identifier+" Cost:" + Cost;
        }

    }
}
