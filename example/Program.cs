namespace Example
{
    using System;
    using LogonEight.Types;
    using UI.Theme;

    /// <summary>
    /// Uses the two libraries as a caller would.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Prints the application's title and version and the default folder, then logs an error.
        /// </summary>
        /// <param name="args">The error-log URL.</param>
        public static void Main(string[] args)
        {
            Console.WriteLine("Title: " + CommonUI.ApplicationTitle);
            Console.WriteLine("Version: " + CommonUI.ApplicationVersion);
            // This is the only use of Option here.
            Console.WriteLine("Folder: " + new Option().folderPath);
            try
            {
                throw new InvalidOperationException(@"Example failure in C:\Example");
            }
            catch (Exception excep)
            {
                // args[0] must hold the URL; with no arguments this throws
                // IndexOutOfRangeException.
                BugUI.LogError(CommonUI.ApplicationTitle, CommonUI.ApplicationVersion, excep, args[0]);
                Console.WriteLine("Logged: " + excep.Message);
            }
        }
    }
}
