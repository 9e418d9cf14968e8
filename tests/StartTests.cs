using System.Windows.Forms;
using Xunit;

namespace PelsaVik.ShiftSimulator.Utils.Config.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsOnStepOneWithAssemblyTextsAndTheInstallFolder()
        {
            string folder = Wizard.CopySample();
            Wizard.Run(folder, form =>
            {
                // The title is the assembly description followed by one space.
                Assert.Equal("ShiftSimulator Configuration Utility ", form.Text);
                Assert.Equal("Copyright © PelsaVik 2026", Wizard.Get<Label>(form, "lblCopyright").Text);
                Assert.True(Wizard.Get<Panel>(form, "pnPath").Visible);
                Assert.False(Wizard.Get<Panel>(form, "pnEncryption").Visible);
                // The program starts in the sample folder, which holds both files, and step one
                // offers that folder.
                Assert.Equal(folder, Wizard.Get<TextBox>(form, "txtFolderPath").Text);
            });
        }
    }
}
