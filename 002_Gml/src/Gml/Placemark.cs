/*
 * Declares an empty class with only a public parameterless constructor and no other members.
 */
namespace Gml {
    public class Placemark {
        public Placemark () {
        }
    }
}
