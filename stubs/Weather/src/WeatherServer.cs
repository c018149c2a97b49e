/*
 * Stand-in for the retired weather web service ObbeDex.WeatherProviders' WeatherYahoo reads (it cannot be had here). It
 * answers GET /forecastrss?w=<location id> on 127.0.0.1 with an RSS feed carrying the elements and
 * attributes WeatherYahoo reads through DataSet.ReadXml: location/@city, units/@temperature,
 * atmosphere/@humidity and item/condition/@temp. The conditions come from a data file, read again on
 * every request, one location a line:
 *     # id;city;temperature;unit (C or F);relative humidity in %
 *     784794;Zurich;7.5;C;81
 * An id the file does not hold gets 404.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

namespace ObbeDex.Stubs.Weather
{
    public class WeatherServer : IDisposable
    {
        public const int DefaultPort = 8080;

        private const string FeedNamespace = "urn:obbedex:stubs:weather";

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _dataFile;

        public TextWriter Log { get; set; } = TextWriter.Null;

        public WeatherServer(string dataFile, int port = DefaultPort)
        {
            _dataFile = dataFile;
            _listener.Prefixes.Add(string.Format(CultureInfo.InvariantCulture, "http://127.0.0.1:{0}/", port));
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) {IsBackground = true, Name = "Weather stand-in"}.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception exception)
                {
                    Log.WriteLine("error: " + exception.Message);
                    Reply(context.Response, 500, "text/plain", exception.Message);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string id = request.QueryString["w"];
            string[] conditions = request.HttpMethod == "GET" && request.Url.AbsolutePath == "/forecastrss" && id != null
                ? Find(id.Trim())
                : null;
            Log.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery + (conditions == null ? " -> 404" : " -> " + string.Join(";", conditions)));
            if (conditions == null)
            {
                Reply(context.Response, 404, "text/plain", "No conditions for this request.");
                return;
            }
            Reply(context.Response, 200, "text/xml; charset=utf-8", Feed(conditions));
        }

        /// <summary>
        /// The fields (id, city, temperature, unit, humidity) of the data file's line for the id, or null.
        /// </summary>
        private string[] Find(string id)
        {
            foreach (string line in File.ReadAllLines(_dataFile))
            {
                if (line.TrimStart().StartsWith("#") || line.Trim().Length == 0)
                {
                    continue;
                }
                string[] fields = line.Split(';');
                if (fields.Length != 5)
                {
                    throw new InvalidDataException("Expected id;city;temperature;unit;humidity in: " + line);
                }
                for (int i = 0; i < fields.Length; i++)
                {
                    fields[i] = fields[i].Trim();
                }
                if (fields[0] == id)
                {
                    return fields;
                }
            }
            return null;
        }

        private static string Feed(string[] conditions)
        {
            double temperature = double.Parse(conditions[2], CultureInfo.InvariantCulture);
            double humidity = double.Parse(conditions[4], CultureInfo.InvariantCulture);
            string unit = conditions[3].ToUpperInvariant().StartsWith("F") ? "F" : "C";
            string city = SecurityElement.Escape(conditions[1]);
            string now = DateTime.Now.ToString("ddd, dd MMM yyyy HH:mm:ss zzz", CultureInfo.InvariantCulture);
            // This feed carries only location, units, atmosphere and one condition with temp and
            // date. The feed it imitates also holds wind, astronomy and forecast elements, and
            // gives each condition a text and a code.
            return string.Format(CultureInfo.InvariantCulture,
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                "<rss version=\"2.0\" xmlns:w=\"{0}\">\n" +
                "  <channel>\n" +
                "    <title>Conditions for {1}</title>\n" +
                "    <w:location city=\"{1}\" />\n" +
                "    <w:units temperature=\"{2}\" />\n" +
                "    <w:atmosphere humidity=\"{3}\" />\n" +
                "    <item>\n" +
                "      <title>Conditions for {1} at {5}</title>\n" +
                "      <w:condition temp=\"{4}\" date=\"{5}\" />\n" +
                "    </item>\n" +
                "  </channel>\n" +
                "</rss>\n",
                FeedNamespace, city, unit, humidity, temperature, now);
        }

        private static void Reply(HttpListenerResponse response, int status, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
