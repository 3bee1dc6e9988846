/*
 * A graph node holding one trimmed member identifier; ToString returns it unchanged, so printing a
 * Location shows the raw ID.
 */
namespace KevinBaconGame
{
    public class Location
    {
        private string _identifier;

        public Location()
        {
        }

        public string Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }

        public override string ToString()
        {
            return _identifier;
        }
    }
}
