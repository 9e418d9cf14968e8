namespace PelsaVik.ShiftSimulator.Utils.Config.Lib
{
    /// <summary>
    /// Describes the content of the simulator program's configuration files.
    /// </summary>
    public static class FilesConfiguration
    {
        /// <summary>
        /// One database connection of the connections file.
        /// </summary>
        public class DatabaseContextConfiguration
        {
            public string DatabaseDescription { get; set; }
            public string Server { get; set; }
            public string Database { get; set; }
            public string FailoverServer { get; set; }
            public string DatabaseContext { get; set; }
            /// <summary>
            /// One-based colour number of the login text, as shown in txtColor.
            /// </summary>
            public int Color { get; set; }
            public bool IsTrustedConnection { get; set; }
            public bool IsActiveDirectoryAuthentication { get; set; }
        }
    }
}
