/*
 * Writes shop settings through the Agent's config properties and print-setting calls, then reads
 * them back after Reopen to check that they were kept. This covers strings, lists, flags, column
 * layouts and print settings.
 */
using System.Collections.Generic;
using Entity;
using Xunit;

namespace DataAgent.Tests
{
    public class SettingsTests : AgentTestBase
    {
        [Fact]
        public void SettingsRoundTripThroughTheFile()
        {
            // A missing key returns the default passed in. An unset print count reads as 1, and an
            // unset brand list reads as null.
            Assert.Equal("none", Agent.ConfigGet("NoSuchKey", "none"));
            Assert.Equal(1, Agent.ConfigPrintCount);
            Assert.Null(Agent.ConfigQC_Brands);

            Agent.ConfigShopName = "Phone Shop";
            Agent.ConfigQC_Colors = new List<string> { "Black", "White" };
            Agent.ConfigShowGoodsImage = true;
            Agent.ConfigColumnsConfig_Goods = new Dictionary<string, MyDataGridViewColumnConfig> { ["Name"] = new MyDataGridViewColumnConfig { Width = 120, Visible = true, Index = 2 } };
            Assert.True(Agent.ConfigPrintSettingSet_Sales(new MyPrintSettingSales { Title = "Sales", Footer = "Thanks" }));
            // The values are read back only after Reopen, so these assertions check what was kept,
            // not what is held in memory.
            Reopen();

            Assert.Equal("Phone Shop", Agent.ConfigShopName);
            Assert.Equal(new[] { "Black", "White" }, Agent.ConfigQC_Colors);
            Assert.True(Agent.ConfigShowGoodsImage);
            var column = Agent.ConfigColumnsConfig_Goods["Name"];
            Assert.Equal((120, true, 2), (column.Width, column.Visible, column.Index));
            Assert.Equal("Thanks", Agent.ConfigPrintSettingGet_Sales().Footer);
            // Stock print settings were never set, so they come back null, and setting the sales
            // ones does not fill them.
            Assert.Null(Agent.ConfigPrintSettingGet_Stock());
        }
    }
}
