/*
 * Represents one directed edge between two member locations, labelled by the article that links
 * them. Program sets A to the commenter and B to the article's author, and route search follows
 * edges only from A to B.
 */
using System;

namespace KevinBaconGame
{
    public class Connection
    {
        private Location _a;
        private Location _b;
        private string _article;
        private Boolean selected = false;
        public Boolean Selected
        {
          get { return selected; }
          set { selected = value; }
        }
        /// <summary>
        /// The endpoint order matters, because swapping a and b reverses the direction the search
        /// can travel.
        /// </summary>
        public Connection(Location a, Location b, String _article)
        {
            this._a = a;
            this._b = b;
            this._article = _article;
        }

        public Location B
        {
            get { return _b; }
            set { _b = value; }
        }

        public Location A
        {
            get { return _a; }
            set { _a = value; }
        }

        public string Article
        {
            get { return _article; }
            set { _article = value; }
        }
    }
}
