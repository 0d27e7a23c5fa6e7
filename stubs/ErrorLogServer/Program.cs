// A stand-in for the error-log server that BugUI.LogError posts to, which can't be had here.
// It listens on the http prefix given on its command line, writes each report it receives to
// standard output, decoded, and answers 200.
namespace ErrorLogServer
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Web;

    /// <summary>
    /// The error-log server stand-in.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Serves reports on the given prefix, e.g. http://127.0.0.1:8085/, until the process is ended.
        /// </summary>
        /// <param name="args">The http prefix to listen on.</param>
        public static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("Listening on " + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                if (context.Request.HttpMethod == "POST")
                {
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.ASCII))
                    {
                        Console.WriteLine(Decode(reader.ReadToEnd()));
                    }
                }

                context.Response.StatusCode = 200;
                context.Response.Close();
            }
        }

        /// <summary>
        /// Undoes what BugUI.LogError does to a report.
        /// </summary>
        /// <param name="body">The body that LogError posted.</param>
        /// <returns>The report.</returns>
        public static string Decode(string body)
        {
            string encoded = HttpUtility.UrlDecode(body).Substring("e=".Length);
            StringBuilder report = new StringBuilder(encoded.Length);
            foreach (char c in encoded)
            {
                report.Append((char)(c - 1));
            }

            return report.Replace(@"\\", @"\").ToString();
        }
    }
}
