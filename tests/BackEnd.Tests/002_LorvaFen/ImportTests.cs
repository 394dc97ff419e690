/*
 * Runs the main window's product import against one local file per test and checks the rows it
 * leaves in the options' product tables. RunLocal saves a new options object that points at the
 * file and starts the window. It then clicks Run inside LF.Drive, which answers the message boxes,
 * and reads the products from the window's private options after it closes. Formats gives the
 * theory one data line per POS format, with the SKU, description, retail and cost it must yield.
 * The facts cover price levels, an Excel workbook, the special-order filter and the messages for a
 * missing or empty file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BackEnd.Tests.LorvaFen
{
    [Collection("LorvaFen")]
    public class ImportTests
    {
        /// <summary>
        /// Saves the options for a local-folder import of the given POS and file, runs the update
        /// from the main window and returns the imported products.
        /// </summary>
        static DataTable RunLocal(string dir, string pos, string file, Action<global::LorvaFen.clsData> set = null)
        {
            // The options are filled and saved before the window is created, so the window made
            // next runs with them; fields not set here keep the values the new object read back
            // from the saved options.
            var options = new global::LorvaFen.clsData();
            options.strDefaultPOS = pos;
            options.Import_UseLocalFolderYN = true;
            options.Import_strLocalFolder = file;
            // set runs after the local-folder defaults, so a test can override them or add filter
            // settings before Save.
            if (set != null) set(options);
            options.Save();
            var main = LF.Main();
            // Drive closes every message box the run opens, and RunLocal drops their texts, so a
            // failed run shows up here only as wrong rows.
            LF.Drive(() => LF.Click(main, "btnRun"));
            main.Close();
            // The products come from the window's private objOptions after Close, so they are the
            // in-memory tables the run filled.
            return LF.Options(main).objData.Tables["tblProducts"];
        }

        public static IEnumerable<object[]> Formats()
        {
            // Fixed-width line: SKU at columns 10–29, description 30–79, then six 10-wide prices
            // from column 90 (10+20+50+10). The expected cost 10.0 is the first price and the
            // retail 19.99 the sixth.
            string activant = "CAT1".PadRight(10) + "ACT1".PadRight(20) + "Activant item".PadRight(50) + "MFG".PadRight(10)
                              + "10.00".PadLeft(10) + "11.00".PadLeft(10) + "12.00".PadLeft(10) + "13.00".PadLeft(10) + "14.00".PadLeft(10) + "19.99".PadLeft(10);
            yield return new object[] { "Falcon707", activant, "ACT1", "Activant item", 19.99, 10.0 };
            yield return new object[] { "Advantage Legacy", "ADV1\tAdvantage item\tOLD1\tx\tx\t29.99\t20.00\t28\t27\t26\t25", "ADV1", "Advantage item", 29.99, 20.0 };
            // Only BT1 is expected to become a product: the line with an empty SKU and the line
            // described as an invalid product number must yield no row, as the single-row
            // assertion requires.
            yield return new object[] { "BisTrack", "BT1|BisTrack item|a|b|LUMBER|9.99|5.50|9|8|7|W\n|no sku|||||||\nBT2|Invalid Product Number||||1|1", "BT1", "BisTrack item", 9.99, 5.5 };
            yield return new object[] { "CSD(ProComm)", "V1~CSD1~CSD item~UPC1~12.50~13~14~15", "CSD1", "CSD item", 12.5, 15.0 };
            // Positions: SKU 0–15, description 16–55, unit 56–59, then four 10-wide prices from
            // column 60. Retail is the first price (7.25) and cost the last (4.00).
            string ecs = "ECS1".PadRight(16) + "ECS item".PadRight(40) + "EA".PadRight(4) + "7.25".PadLeft(10) + "6.00".PadLeft(10) + "5.00".PadLeft(10) + "4.00".PadLeft(10);
            yield return new object[] { "ECS", ecs, "ECS1", "ECS item", 7.25, 4.0 };
            // The first line is a header and gives no product; the expected retail 6.20 is the
            // last field and the cost 3.10 the one before it.
            yield return new object[] { "DMSI", "Item\tDescription\nDM1\tDMSI item\tx\tV1\tUPC\t3.10\t6.20", "DM1", "DMSI item", 6.2, 3.1 };
            yield return new object[] { "OGC", "5.00|9.50|0|0|0|0|x|A|OGC1|x|OGC item|MFR", "OGC1", "OGC item", 9.5, 5.0 };
            yield return new object[] { "Omni", "OM1;x;Omni item;8.50;0;0;x;4.25;x;MFR", "OM1", "Omni item", 8.5, 4.25 };
            yield return new object[] { "Mainframe Assocs Controller Series", "3.00,6.00,0,0,0,x,x,A,MF1,Mainframe item,x,MFR", "MF1", "Mainframe item", 6.0, 3.0 };
            // 58 comma fields, all empty except SKU (0), description (1), retail 12.00 (7) and
            // cost 7.00 (49).
            string[] peach = Enumerable.Repeat("", 58).ToArray();
            peach[0] = "PT1"; peach[1] = "Peach item"; peach[7] = "12.00"; peach[49] = "7.00";
            yield return new object[] { "Peach Tree", string.Join(",", peach), "PT1", "Peach item", 12.0, 7.0 };
            // Five lines come before the product line, whose prices sit in fields 4 and 5, cost
            // 2.00 before retail 3.00.
            yield return new object[] { "Zenvono Generic", "PRODUCTUPDATE\nh2\nh3\nh4\nh5\nGEN1\tGeneric item\tG\tUSD\t2.00\t3.00", "GEN1", "Generic item", 3.0, 2.0 };
            yield return new object[] { "Lumber 1", "Sku\tDescription\nLU1\tLumber item\tG\tPINE\t1.25\t2.50", "LU1", "Lumber item", 2.5, 1.25 };
            yield return new object[] { "Ponderosa", "PO1\tPonderosa item\tA\t10\t4.00\t5.00", "PO1", "Ponderosa item", 5.0, 4.0 };
            yield return new object[] { "Prism", "5.00|9.50|0|0|0|0|x|A|PR1|x|Prism item|STYLE", "PR1", "Prism item", 9.5, 5.0 };
            yield return new object[] { "Profit Master", "5.00|9.50|0|0|0|0|x|A|PM1|x|Profit item|STYLE", "PM1", "Profit item", 9.5, 5.0 };
            yield return new object[] { "Silk Dimensions", "5.00|9.50|0|0|0|0|x|G|SI1|x|Silk item|NAME", "SI1", "Silk item", 9.5, 5.0 };
            // Here the fourth field (14.00) is the expected cost and the fifth (7.00) the retail.
            yield return new object[] { "Spruce Net", "SP1|Spruce item|MFR|14.00|7.00", "SP1", "Spruce item", 7.0, 14.0 };
            // Twenty comma fields after a header line: SKU at index 2, description 3, cost 11.00
            // at 13 and retail 6.00 at 16.
            string[] qb = Enumerable.Repeat("", 20).ToArray();
            qb[2] = "QB1"; qb[3] = "QuickBooks item"; qb[13] = "11.00"; qb[16] = "6.00";
            yield return new object[] { "Quick Books", "Type,Name,Item,Description\n" + string.Join(",", qb), "QB1", "QuickBooks item", 6.0, 11.0 };
            // 28 caret-separated fields: SKU 0, description 3, cost 4.40 at 20 and retail 8.80 at
            // 24.
            string[] cashier = Enumerable.Repeat("", 28).ToArray();
            cashier[0] = "CP1"; cashier[3] = "Cashier item"; cashier[20] = "4.40"; cashier[24] = "8.80";
            yield return new object[] { "Cashier Pro", string.Join("^", cashier), "CP1", "Cashier item", 8.8, 4.4 };
        }

        [Theory]
        [MemberData(nameof(Formats))]
        public void ALocalPosFileIsImportedByItsFormat(string pos, string content, string sku, string description, double retail1, double cost)
        {
            string dir = LF.NewDataPath();
            string file = Path.Combine(dir, "products.txt");
            // A newline is appended so that every content, single or multi-line, ends with a line
            // break.
            File.WriteAllText(file, content + "\n");
            DataTable products = RunLocal(dir, pos, file);
            // Exactly one row also shows that the header lines and the rejected lines of a
            // multi-line content were skipped.
            Assert.Equal(1, products.Rows.Count);
            DataRow row = products.Rows[0];
            Assert.Equal(sku, row["Sku"]);
            Assert.Equal(description, row["Description"]);
            // The product table is read by position, with column 4 as the first retail price and
            // column 3 as the cost; both are compared to 3 decimals.
            Assert.Equal(retail1, (double)row[4], 3);
            Assert.Equal(cost, (double)row[3], 3);
        }

        [Fact]
        public void RegalPricesAreReadPerPriceLevelOfTheHeader()
        {
            string dir = LF.NewDataPath();
            string file = Path.Combine(dir, "regal.txt");
            // Columns 10 to 12 of the header name the price levels, and the product line leaves
            // the last of them empty.
            File.WriteAllText(file, "Sku\tDesc\tx\tx\tx\tx\tUnit\tLast\tx\tx\tLEVEL A\tLEVEL B\tLEVEL C\n"
                                  + "RG1\tRegal item\t\t\t\t\tEA\t3.00\t\t\t12.50\t11.00\t\n");
            DataTable products = RunLocal(dir, "Regal", file);
            DataSet data = products.DataSet;
            Assert.Equal("RG1", products.Rows[0]["Sku"]);
            // a level left blank gets no price of the column before it
            Assert.Equal(new[] { "LEVEL A|RG1|12.5", "LEVEL B|RG1|11", "LEVEL C|RG1|0" },
                data.Tables["tblProductPrices"].Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + r[2]).ToArray());
            // tblPriceLevels gets one row per level name, in header order.
            Assert.Equal(new[] { "LEVEL A", "LEVEL B", "LEVEL C" }, data.Tables["tblPriceLevels"].Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray());
        }

        [Fact]
        public void AnExcelProductFileIsReadThroughC1Excel()
        {
            string dir = LF.NewDataPath();
            string file = Path.Combine(dir, "products.xls");
            var book = new C1.C1Excel.C1XLBook();
            var sheet = book.Sheets[0];
            // The title goes in the first cell and the product in row 5, the same layout as the
            // five header lines of the text format in Formats. Column 5 holds the retail that is
            // checked.
            sheet[0, 0].Value = "ProductUpdate";
            sheet[5, 0].Value = "XL1";
            sheet[5, 1].Value = "Excel item";
            sheet[5, 4].Value = 3.5;
            sheet[5, 5].Value = 4.75;
            book.Save(file);
            DataTable products = RunLocal(dir, "Zenvono Generic (Excel)", file);
            Assert.Equal(1, products.Rows.Count);
            Assert.Equal("XL1", products.Rows[0]["Sku"]);
            // The retail comes from column 5 of the sheet, as the fifth tab field does in the text
            // format.
            Assert.Equal(4.75, (double)products.Rows[0][4], 3);
        }

        [Fact]
        public void TheSpecialOrderFilterMarksMatchingSkusOnlyWhenEnabled()
        {
            string dir = LF.NewDataPath();
            string file = Path.Combine(dir, "products.txt");
            // Three products in the pipe format used in Formats, which differ only in how their
            // SKUs match the -SO and SO- patterns.
            File.WriteAllText(file, "A1|Stock item||||1|1\nB1-SO|Special item||||2|2\nSO-C1|Other item||||3|3\n");

            // The option and its value are set but the enable flag is not, so every row must stay
            // a stock item.
            DataTable off = RunLocal(dir, "BisTrack", file, o => { o.strFilter_SO_Option = "End With"; o.strFilter_SO_OptionValue = "-SO"; });
            Assert.All(off.Rows.Cast<DataRow>(), r => Assert.True((bool)r["StockItemYN"]));

            // Each case is an option, a value and the one SKU it must mark. End With -SO and
            // Contain 1-S match only B1-SO, and Start With SO- matches only SO-C1.
            foreach (var c in new[] { new[] { "End With", "-SO", "B1-SO" }, new[] { "Start With", "SO-", "SO-C1" }, new[] { "Contain", "1-S", "B1-SO" } })
            {
                DataTable on = RunLocal(dir, "BisTrack", file, o => { o.strFilter_SO_EnableYN = true; o.strFilter_SO_Option = c[0]; o.strFilter_SO_OptionValue = c[1]; });
                Assert.Equal(new[] { c[2] }, on.Rows.Cast<DataRow>().Where(r => !(bool)r["StockItemYN"]).Select(r => (string)r["Sku"]).ToArray());
            }
        }

        [Fact]
        public void AMissingOrEmptyProductFileEndsTheUpdateWithTheImportersMessage()
        {
            string dir = LF.NewDataPath();
            var options = new global::LorvaFen.clsData();
            options.strDefaultPOS = "BisTrack";
            // The path names a file that is not created; the local-folder flag keeps the value the
            // loaded options have.
            options.Import_strLocalFolder = Path.Combine(dir, "missing.txt");
            options.Save();
            var main = LF.Main();
            LF.Drive(() => LF.Click(main, "btnRun"));
            // The missing file is reported in MilaFen.log under the data folder.
            Assert.Contains("Product File not found", LF.Log(dir));

            // The same window runs again, now over an existing but empty file, which must bring
            // the message box and the status text checked below.
            File.WriteAllText(options.Import_strLocalFolder, "");
            List<string> shown = LF.Drive(() => LF.Click(main, "btnRun"));
            main.Close();
            Assert.Contains(shown, m => m.Contains("NO Product records were Imported"));
            // The second status label of the tool strip is read through reflection.
            Assert.Equal("Update NOT complete (see LOG).", ((ToolStripItem)LF.Get(main, "tbLabel2")).Text);
        }
    }
}
