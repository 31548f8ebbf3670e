/*
 * Sends a blocking GET request to "/api/{category}/{query}" on the configured base URL and returns
 * the raw response body as a string. The public methods differ only in their fixed category
 * segment.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace UI.Validation.SYDAVEL.RestAPIElements.GetOperations
{
    public sealed class Getter
    {
        #region Methods

        public static String GetCsvDataFromApi(String query)
        {
            return GetFromAPI(query, "csv");
        }

        public static String GetShapeDataFromApi(String query)
        {
            return GetFromAPI(query, "shapedata");
        }

        public static String GetProjectDataFromApi(String query)
        {
            return GetFromAPI(query, "project");
        }

        public static String GetUserDataFromApi(String query)
        {
            return GetFromAPI(query, "user");
        }

        public static String GetLogDataFromApi(String query)
        {
            return GetFromAPI(query, "log");
        }

        private static String GetFromAPI(String query, String category)
        {
            // A new HttpClient is created for every request and is not shared between calls.
            HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(Constants.baseURL);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // Blocks on the asynchronous call with .Result, so the caller's thread waits until the
            // response arrives.
            var response = client.GetAsync("/api/" + category + "/" + query).Result;
            // Any non-success status code throws HttpRequestException here, so callers never
            // receive the body of an error response.
            response.EnsureSuccessStatusCode();
            return response.Content.ReadAsStringAsync().Result;
        }

        #endregion
    }
}
