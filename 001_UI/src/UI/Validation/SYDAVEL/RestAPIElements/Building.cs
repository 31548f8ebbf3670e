/*
 * Defines the JSON shapes sent to a REST service and the static calls that post them. Each
 * PostMethods call serializes its argument with Newtonsoft.Json and posts it to Constants.baseURL
 * plus a fixed path, using a new HttpClient. It then blocks on .Result for the reply. Replies are
 * plain text, not JSON: "-1" marks failure for several calls, "1" means true for the geometry
 * checks, and lists come back as pipe-separated items.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UI.Validation.SYDAVEL.RestAPIElements
{
    /// <summary>
    /// The lower-case property names match the JSON keys. This type is separate from the
    /// NetTopologySuite Coordinate.
    /// </summary>
    public class Coordinate
    {
        [JsonProperty("x")]
        public double x { get; set; }
        [JsonProperty("y")]
        public double y { get; set; }
    }

    /// <summary>
    /// A ring as the service receives it: an identifier, the integer EPSG code of its coordinates
    /// and the ordered points.
    /// </summary>
    public class GMLPolygon
    {
        [JsonProperty("polyid")]
        public string polyid { get; set; }
        [JsonProperty("EPSG")]
        public int EPSG { get; set; }
        [JsonProperty("coordinates")]
        public IEnumerable<Coordinate> coordinates { get; set; }
    }

    public class CityTownRef
    {
        [JsonProperty("city")]
        public string city { get; set; }
        [JsonProperty("town")]
        public string town { get; set; }
    }

    public sealed class PostMethods
    {
        /// <summary>
        /// On success, returns the integer parsed from the reply body; on a non-success status,
        /// returns -1. A success body that is not an integer makes int.Parse throw.
        /// </summary>
        public static int AddProject(Project project)
        {
            string url = "/api/project?content-type=application/json";
            string jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(project);

            var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

            using (var httpClient = new System.Net.Http.HttpClient())
            {
                var httpResponse = httpClient.PostAsync(Constants.baseURL + url, content).Result;
                string resultContent = httpResponse.Content.ReadAsStringAsync().Result;

                if (!httpResponse.IsSuccessStatusCode)
                {
                    return -1;
                }

                return int.Parse(resultContent);
            }
        }

        /// <summary>
        /// There are three reply forms. "-1" gives false with null ids, and "OK" gives true with
        /// null ids. Anything else is read as a pipe list of ids and also returns false. The status
        /// code is not examined.
        /// </summary>
        public static bool InsertBuilding(GMLPolygon polygon, out string[] ids)
        {
            string url = "/api/building?content-type=application/json";
            string jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(polygon);

            var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

            using (var httpClient = new System.Net.Http.HttpClient())
            {
                var httpResponse = httpClient.PostAsync(Constants.baseURL + url, content).Result;
                string resultContent = httpResponse.Content.ReadAsStringAsync().Result;
                if (resultContent == "-1")
                {
                    ids = null;
                    return false;
                }
                else if (resultContent == "OK")
                {
                    ids = null;
                    return true;
                }
                else
                {
                    // The part after the last pipe is dropped, so items are read as each ending in
                    // '|'. For example, "a|b|" splits into three parts and yields ids a and b.
                    string[] spl = resultContent.Split('|');
                    ids = new string[spl.Length - 1];
                    for (int i = 0; i < spl.Length - 1; i++)
                    {
                        ids[i] = spl[i];
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Sends both polygons as a two-element JSON array, left one first. Returns true only when
        /// the reply is exactly "1".
        /// </summary>
        public static bool Touches(GMLPolygon lhsPoly, GMLPolygon rhsPoly)
        {
            string url = "/api/geoop/touches?content-type=application/json";
            List<GMLPolygon> polys = new List<GMLPolygon>();
            polys.Add(lhsPoly);
            polys.Add(rhsPoly);

            string jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(polys.AsEnumerable());

            var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

            using (var httpClient = new System.Net.Http.HttpClient())
            {
                var httpResponse = httpClient.PostAsync(Constants.baseURL + url, content).Result;
                string resultContent = httpResponse.Content.ReadAsStringAsync().Result;

                return resultContent == "1" ? true : false;
            }
        }

        /// <summary>
        /// Order matters: the outer polygon is first in the array and the inner one second.
        /// </summary>
        public static bool Contains(GMLPolygon outerPoly, GMLPolygon innerPoly)
        {
            string url = "/api/geoop/contains?content-type=application/json";
            List<GMLPolygon> polys = new List<GMLPolygon>();
            polys.Add(outerPoly);
            polys.Add(innerPoly);

            string jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(polys.AsEnumerable());

            var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

            using (var httpClient = new System.Net.Http.HttpClient())
            {
                var httpResponse = httpClient.PostAsync(Constants.baseURL + url, content).Result;
                string resultContent = httpResponse.Content.ReadAsStringAsync().Result;

                return resultContent == "1" ? true : false;
            }
        }

        public static bool IntersectParcel(GMLPolygon polygon, out string[] blockNumbers, out string[] parcelNos)
        {
            string url = "/api/parcelgeometry/intersect?content-type=application/json";
            string jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(polygon);

            var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

            using (var httpClient = new System.Net.Http.HttpClient())
            {
                var httpResponse = httpClient.PostAsync(Constants.baseURL + url, content).Result;
                string resultContent = httpResponse.Content.ReadAsStringAsync().Result;

                if(resultContent == "-1")
                {
                    blockNumbers = null;
                    parcelNos = null;
                    return false;
                }
                else
                {
                    // Each item reads as block_parcel. For example, "101_5|102_7|" gives
                    // blockNumbers [101, 102] and parcelNos [5, 7]. An item without an underscore
                    // makes the [1] index throw.
                    string[] spl = resultContent.Split('|');
                    blockNumbers = new string[spl.Length - 1];
                    parcelNos = new string[spl.Length - 1];
                    for (int i = 0; i < spl.Length - 1; i++)
                    {
                        blockNumbers[i] = spl[i].Split('_')[0];
                        parcelNos[i] = spl[i].Split('_')[1];
                    }

                    return true;
                }
            }
        }

        public static bool IntersectNeighbourhood(GMLPolygon polygon, out int[] neighbourhoodRef)
        {
            string url = "/api/mahalle/intersect?content-type=application/json";
            string jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(polygon);

            var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

            using (var httpClient = new System.Net.Http.HttpClient())
            {
                var httpResponse = httpClient.PostAsync(Constants.baseURL + url, content).Result;
                string resultContent = httpResponse.Content.ReadAsStringAsync().Result;

                if (resultContent == "-1")
                {
                    neighbourhoodRef = null;
                    return false;
                }
                else
                {
                    // Uses the same trailing-pipe format, so "12|34|" gives [12, 34] and an empty
                    // reply gives an empty array with true. A non-numeric item makes int.Parse
                    // throw.
                    string[] spl = resultContent.Split('|');
                    neighbourhoodRef = new int[spl.Length - 1];
                    for (int i = 0; i < spl.Length - 1; i++)
                    {
                        neighbourhoodRef[i] = int.Parse(spl[i]);
                    }

                    return true;
                }
            }
        }

        /// <summary>
        /// The reply is read but not examined, so this returns true whenever the request completes
        /// without throwing.
        /// </summary>
        public static bool PostLogEntry(List<LogEntry> entry)
        {
            string url = "/api/log?content-type=application/json";
            string jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(entry.AsEnumerable());

            var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

            using (var httpClient = new System.Net.Http.HttpClient())
            {
                var httpResponse = httpClient.PostAsync(Constants.baseURL + url, content).Result;
                string resultContent = httpResponse.Content.ReadAsStringAsync().Result;

                return true;
            }
        }
    }
}
