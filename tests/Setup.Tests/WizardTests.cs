/*
 * Walks the wizard's first two pages, checking three things: the folder page shows the default
 * Location, Back returns to the first page, and a folder path under an existing file is refused
 * with one message box while the page and SetupConfig.Location stay unchanged.
 */
using System.IO;
using System.Windows.Forms;
using EVMETOR.Model;
using Xunit;

namespace EVMETOR.XSK.Setup.Tests
{
    public class WizardTests
    {
        [Fact]
        public void NextShowsTheFolderBackReturnsAndABadFolderStays()
        {
            string location = SetupConfig.Location;
            using (Driver driver = new Driver(false))
            {
                driver.Click("btnNextOne");
                Assert.Equal("panlTwo", driver.Page);
                Assert.Equal(location, driver.Find<TextBox>("txtPath").Text);

                driver.Click("btnReturnTwo");
                Assert.Equal("panelOne", driver.Page);

                driver.Click("btnNextOne");
                // No folder can be created below a file, so this path is refused.
                string file = Path.GetTempFileName();
                driver.Find<TextBox>("txtPath").Text = Path.Combine(file, "xsk");
                driver.Click("btnNextTwo");
                Assert.Single(driver.Boxes);
                Assert.Equal("panlTwo", driver.Page);
                Assert.Equal(location, SetupConfig.Location);
                System.IO.File.Delete(file);
            }
        }
    }
}
