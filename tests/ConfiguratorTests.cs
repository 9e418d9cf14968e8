/*
 * Checks Configurator against real files in a fresh copy of the sample install. The tests cover
 * colour numbers mapped to indexes, the HTTP port fallback, a save round trip that keeps unrelated
 * parts of the program file, and a failed save that leaves the program file untouched. Each test
 * works in its own temporary folder, so no test sees another test's files.
 */
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using PelsaVik.ShiftSimulator.Utils.Config.Lib;
using Xunit;

namespace PelsaVik.ShiftSimulator.Utils.Config.Tests
{
    /// <summary>
    /// The rules of the configuration files that the wizard's steps rest on.
    /// </summary>
    public class ConfiguratorTests
    {
        /// <summary>
        /// Overwrites the program configuration file in the folder with the given XML and returns
        /// its path, so a test can shape the file first and read it back afterwards.
        /// </summary>
        private static string ProgramConfig(string folder, string content)
        {
            string path = Path.Combine(folder, Configurator.ProgramConfigFileName);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// GetColorIndex maps 1 to 0 and 16 to 15, while 0 and 17 fall outside 1 to Colors.Length
        /// and both give the last index, 15.
        /// </summary>
        [Theory]
        [InlineData(1, 0)]
        [InlineData(16, 15)]
        [InlineData(0, 15)]
        [InlineData(17, 15)]
        public void ColourNumbersOutsideOneToSixteenGiveTheLastColour(int number, int index)
        {
            Assert.Equal(index, Configurator.GetColorIndex(number));
        }

        [Fact]
        public void AddressWithoutPortGivesTheHttpPort()
        {
            string folder = Wizard.CopySample();
            ProgramConfig(folder, "<configuration><appSettings><add key='IISAddress' value='simhost' /></appSettings></configuration>");
            Assert.Equal(80, new Configurator(folder).GetWebSitePort());
        }

        [Fact]
        public void SavingSetsAddressAndModeAndKeepsTheRestOfTheProgramFile()
        {
            string folder = Wizard.CopySample();
            string path = ProgramConfig(folder, "<configuration>\n  <!-- kept -->\n  <appSettings>\n    <add key='Other' value='1' />\n  </appSettings>\n</configuration>");
            var configurator = new Configurator(folder);
            // The file has no system.serviceModel section, so the security element is created
            // empty in memory, and its missing mode attribute reads as None.
            Assert.Equal(WebHttpSecurityMode.None, configurator.GetWCFServiceSecurityModeFromWSHttpBinding());

            var list = new List<FilesConfiguration.DatabaseContextConfiguration>
            {
                new FilesConfiguration.DatabaseContextConfiguration { DatabaseDescription = "Main", Server = "s", Database = "d", Color = 5, IsTrustedConnection = true }
            };
            // The save builds the missing system.serviceModel path and sets the mode and the
            // address attribute; false suppresses the message box, so no modal dialog blocks the
            // test.
            Assert.True(configurator.SaveConfiguration(list, "simhost:81", WebHttpSecurityMode.Transport, false));

            Assert.Equal("simhost:81", configurator.IISAddress);
            Assert.Equal(WebHttpSecurityMode.Transport, configurator.GetWCFServiceSecurityModeFromWSHttpBinding());
            string saved = File.ReadAllText(path);
            // The program file is loaded with PreserveWhitespace and edited in place, so the
            // comment and the other appSettings entry survive, written back with double quotes.
            Assert.Contains("<!-- kept -->", saved);
            Assert.Contains("<add key=\"Other\" value=\"1\" />", saved);
            var context = Assert.Single(configurator.GetConfigurationList());
            Assert.Equal(new object[] { "Main", "s", "d", 5, true }, new object[] { context.DatabaseDescription, context.Server, context.Database, context.Color, context.IsTrustedConnection });
        }

        [Fact]
        public void SaveReportsFailureAndWritesNothingWhenTheConnectionsFileIsMissing()
        {
            string folder = Wizard.CopySample();
            string path = Path.Combine(folder, Configurator.ProgramConfigFileName);
            string before = File.ReadAllText(path);
            // With the connections file gone, its XDocument.Load throws first inside the try, so
            // neither file is saved and the method returns false.
            File.Delete(Path.Combine(folder, Configurator.ConnectionsFileName));

            var list = new List<FilesConfiguration.DatabaseContextConfiguration>();
            Assert.False(new Configurator(folder).SaveConfiguration(list, "simhost:81", WebHttpSecurityMode.None, false));
            Assert.Equal(before, File.ReadAllText(path));
        }
    }
}
