namespace UI.Theme
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Web;

    public static class CommonUI
    {
        /// <summary>
        /// Gets the application title.
        /// </summary>
        public static string ApplicationTitle
        {
            get
            {
                // The title and version both come from the entry assembly, not from this library.
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // An empty title falls back to the file name, e.g. a CodeBase ending in
                    // Tool.exe gives "Tool".
                    if (titleAttribute.Title != string.Empty)
                    {
                        return titleAttribute.Title;
                    }
                }

                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().CodeBase);
            }
        }

        /// <summary>
        /// Gets the application version.
        /// </summary>
        public static double ApplicationVersion
        {
            get
            {
                Version v = Assembly.GetEntryAssembly().GetName().Version;
                return Convert.ToDouble(v.ToString(2), CultureInfo.InvariantCulture);
            }
        }
    }

    public static class BugUI
    {
        /// <summary>
        /// Logs the exception to a predefined URL.
        /// </summary>
        /// <param name="applicationName">The name of the application. This will typically be obtained using CommonUI.ApplicationTitle.</param>
        /// <param name="version">The version of the application. This will typically be obtained using CommonUI.ApplicationVersion.</param>
        /// <param name="excep">The exception of an error that happened.</param>
        /// <param name="logErrorUrl">This is the URL where the error log will be posted.</param>
        /// <param name="userAgent">This is the user agent that will be used when posting the log error to the url.</param>
        public static void LogError(string applicationName, double version, Exception excep, string logErrorUrl = "http://www.errorlog.example/cgi-bin/save_errors.pl", string userAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:22.0) Gecko/20100101 Firefox/22.0")
        {
            WebRequest wr = null;
            WebResponse response = null;
            try
            {
                // The fields are joined without escaping; only the whole body is encoded below.
                // The version is written with the current culture's decimal separator.
                string postData = "applicationName=" + applicationName + "&version=" + version + "&osVersion=" + GetOSVersion() + "&stackTrace=";
                postData += excep.ToString();
                // Backslashes are doubled before the shift, e.g. C:\Data becomes C:\\Data.
                postData = postData.Replace(@"\", @"\\");
                // The "=" after e is URL-encoded too, e.g. "ab" shifts to "bc" and is sent as
                // "e%3dbc".
                postData = HttpUtility.UrlEncode("e=" + Encode(postData));

                // Create a new encoding.
                ASCIIEncoding encoding = new ASCIIEncoding();
                // UrlEncode output holds only ASCII characters, so ASCII bytes lose nothing.
                byte[] postDataBytes = encoding.GetBytes(postData);
                wr = HttpWebRequest.Create(logErrorUrl);
                ((HttpWebRequest)wr).UserAgent = userAgent;
                // The post is synchronous, so this 5000 ms timeout limits how long a failed post
                // blocks the caller.
                wr.Timeout = 5000;
                wr.Method = "POST";
                wr.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must equal the number of bytes written below.
                wr.ContentLength = postDataBytes.Length;

                using (Stream dataStream = wr.GetRequestStream())
                {
                    dataStream.Write(postDataBytes, 0, postDataBytes.Length);
                    dataStream.Close();
                }

                // The response is fetched only to complete the request. Its content is ignored,
                // and any failure, including an error status, is swallowed.
                response = wr.GetResponse();
            }
            catch
            {
                // Do not throw an error, you may not have internet connectivity.
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
            }
        }

        private static string Encode(string s)
        {
            StringBuilder newString = new StringBuilder(s.Length);

            for (int charCounter = 0; charCounter < s.Length; charCounter++)
            {
                char c = s[charCounter];
                c++;
                newString.Append(c);

            }

            return newString.ToString();
        }

        /// <summary>
        /// Returns the Windows OS version.
        /// </summary>
        /// <returns></returns>
        private static string GetOSVersion()
        {
            // The result stays empty for any platform or version not matched. Then it gets no
            // "Windows" prefix, service pack or bit count.
            string str = string.Empty;

            try
            {
                OperatingSystem os = Environment.OSVersion;
                Version version = os.Version;

                if (os.Platform == PlatformID.Win32Windows)
                {
                    switch (version.Minor)
                    {
                        case 0:
                            str = "95";
                            break;
                        case 10:
                            if (version.Revision.ToString() == "2222A")
                            {
                                str = "98 Second Edition";
                            }
                            else
                            {
                                str = "98";
                            }

                            break;
                        case 90:
                            str = "Me";
                            break;
                    }
                }
                else if (os.Platform == PlatformID.Win32NT)
                {
                    switch (version.Major)
                    {
                        case 3:
                            str = "NT 3.51";
                            break;
                        case 4:
                            str = "NT 4.0";
                            break;
                        case 5:
                            if (version.Minor == 0)
                            {
                                str = "2000";
                            }
                            else
                            {
                                str = "XP";
                            }
                            break;
                        // Minor 0 gives "6.0" and any other minor gives "6.1". A major above 6
                        // matches nothing.
                        case 6:
                            if (version.Minor == 0)
                            {
                                str = "6.0";
                            }
                            else
                            {
                                str = "6.1";
                            }
                            break;
                    }
                }

                if (str != string.Empty)
                {
                    str = "Windows " + str;

                    if (os.ServicePack != string.Empty)
                    {
                        str = str + " " + os.ServicePack;
                    }

                    // For example, "Windows XP Service Pack 3 32-Bit". If Is64Bits fails, this
                    // reads "-1-Bit".
                    str = str + " " + Is64Bits().ToString() + "-Bit";
                }
            }
            catch
            { // Do not throw errors.
            }

            return str;
        }

        /// <summary>
        /// Returns the OS bits, either 64 or 32
        /// </summary>
        /// <returns></returns>
        private static int Is64Bits()
        {
            // -1 is returned only when reading the variable throws.
            int enviromentBits = -1;

            try
            {
                string programFilesX86 = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                // ProgramFiles(x86) is defined only on 64-bit Windows, so a missing or empty value
                // gives 32.
                enviromentBits = (string.IsNullOrEmpty(programFilesX86)) || (string.Compare(programFilesX86, 0, "x", 0, 3, true) == 0) ? 32 : 64;
            }
            catch
            {
            }

            return enviromentBits;
        }
    }
}
