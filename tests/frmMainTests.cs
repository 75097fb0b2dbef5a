/*
 * Drives the main download form through the FormDriver helpers and checks what it shows and keeps:
 * the starting controls, the rows and URLs each data type adds for one fixed day, how blank,
 * cancelled and repeated entries are handled, removal and sorting, and the settings carried to the
 * next start. Each test runs its body inside Run and disposes the form it opens. Dialogs are
 * answered in advance with WhenShown, and MessageBoxes collects the texts of message boxes so they
 * can be asserted. Tests that change stored settings put them back, so later tests start from the
 * same values.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IGSDataDownloader.Properties;
using Xunit;
using static IGSDataDownloader.Tests.FormDriver;

namespace IGSDataDownloader.Tests
{
    /// <summary>
    /// The list, folder and settings of frmMain as the program builds it. The date 2020-01-01
    /// is GPS week 2086, day 3, day of year 001.
    /// </summary>
    public class frmMainTests
    {
        /// <summary>
        /// Base URL of the default server, so each expected URL only has to spell out its path.
        /// </summary>
        const string WHU = "ftp://igs.gnsswhu.cn/pub/gps/";

        /// <summary>
        /// The first status strip item is where the form reports how many files are selected.
        /// </summary>
        static string Status(frmMain form)
        {
            return Find<StatusStrip>(form, "statusStrip1").Items[0].Text;
        }

        /// <summary>
        /// Answers the next 添加观测站 dialog: types the stations, then clicks the button.
        /// </summary>
        static void WhenStationsAsked(string stations, string button)
        {
            // Call this before the Add that opens the dialog, so the answer is already waiting
            // when the dialog appears.
            WhenShown<frmEditStabSites>(d => { Find<TextBox>(d, "textBox_StabSites").Text = stations; Click(d, button); });
        }

        [Fact]
        public void Start_ShowsFirstTypeSavedPathTodayLimitAndIcon()
        {
            Run(() =>
            {
                // Resets stored settings, so the save path is the default rather than one left
                // behind by another test.
                FreshSettings();
                using (var form = ShowMain())
                {
                    Assert.Equal("观测文件（*.*d）", Find<ComboBox>(form, "comboBox_DataType").Text);
                    Assert.Equal("DownloadData", Find<TextBox>(form, "textBox_SavePath").Text);
                    // The picker's upper limit is today, so no future day can be chosen.
                    Assert.Equal(DateTime.Today, Find<DateTimePicker>(form, "dateTimePicker1").MaxDate);
                    Assert.Equal(32, form.Icon.Width);
                }
            });
        }

        [Fact]
        public void AddObservation_OneRowPerStationAndNothingForAnEmptyEntry()
        {
            Run(() =>
            {
                using (var boxes = new MessageBoxes())
                using (var form = ShowMainFor(new DateTime(2020, 1, 1)))
                {
                    // Leading, trailing and doubled spaces still give exactly two stations. Each
                    // name is built as station + day 001 + "0" + ".20d" and placed under
                    // data/daily/2020/001/20d with ".Z" added.
                    WhenStationsAsked(" bjfs  wuhn ", "button_OK");
                    Add(form, "观测文件（*.*d）");
                    Assert.Equal(new[] { "观测数据 / bjfs0010.20d", "观测数据 / wuhn0010.20d" }, Rows(form));
                    Assert.Equal(new[] { WHU + "data/daily/2020/001/20d/bjfs0010.20d.Z", WHU + "data/daily/2020/001/20d/wuhn0010.20d.Z" }, Urls(form));
                    Assert.Equal("共选择的文件数：2 个", Status(form));

                    // A blank entry and a cancelled dialog add nothing and raise no message box,
                    // so the count stays at 2.
                    WhenStationsAsked("  ", "button_OK");
                    Add(form, "观测文件（*.*d）");
                    WhenStationsAsked("pots", "button_Cancel");
                    Add(form, "观测文件（*.*d）");
                    Assert.Equal(2, Urls(form).Count);
                    Assert.Empty(boxes.Texts);

                    // A comma also separates stations. Because wuhn is already listed, one general
                    // message appears, yet pots is still appended as the third URL.
                    // Application.DoEvents runs pending window messages before the collected texts
                    // are read.
                    WhenStationsAsked("wuhn,pots", "button_OK");
                    Add(form, "观测文件（*.*d）");
                    Application.DoEvents();
                    Assert.Equal(new[] { "部分文件已在下载列表中" }, boxes.Texts);
                    Assert.Equal(WHU + "data/daily/2020/001/20d/pots0010.20d.Z", Urls(form)[2]);
                }
            });
        }

        [Fact]
        public void AddProducts_NamedByTheirRulesAndEachOnlyOnce()
        {
            Run(() =>
            {
                using (var boxes = new MessageBoxes())
                using (var form = ShowMainFor(new DateTime(2020, 1, 1)))
                {
                    // For week 2086, weekday 3 and day 001: the broadcast file is brdc0010.20n in
                    // the daily folder, while sp3 and clk are igs20863 under products/2086. The
                    // ION file goes to another host under a year folder with a COD prefix. The erp
                    // file puts 7 where the weekday goes, giving igs20867.
                    Add(form, "广播星历（*.*n）");
                    Add(form, "精密星历（*.sp3）");
                    Add(form, "精密钟差（*.clk）");
                    Add(form, "电离层文件（*.ION）");
                    Add(form, "地球自转文件（*.erp）");
                    Assert.Equal(new[] { "广播星历 / brdc0010.20n", "精密星历 / igs20863.sp3", "精密钟差 / igs20863.clk", "电离层文件 / COD20863.ION", "地球自转文件 / igs20867.erp" }, Rows(form));
                    Assert.Equal(new[]
                    {
                        WHU + "data/daily/2020/001/20n/brdc0010.20n.Z",
                        WHU + "products/2086/igs20863.sp3.Z",
                        WHU + "products/2086/igs20863.clk.Z",
                        "ftp://ftp.aiub.unibe.ch/CODE/2020/COD20863.ION.Z",
                        WHU + "products/2086/igs20867.erp.Z",
                    }, Urls(form));

                    // Adding the same sp3 again names the file in the message and leaves the list
                    // and the count at 5.
                    Add(form, "精密星历（*.sp3）");
                    Application.DoEvents();
                    Assert.Equal(new[] { "文件igs20863.sp3已在下载列表中" }, boxes.Texts);
                    Assert.Equal(5, Urls(form).Count);
                    Assert.Equal("共选择的文件数：5 个", Status(form));
                }
            });
        }

        [Fact]
        public void RemoveAndClear_TakeRowsAndUrlsTogether()
        {
            Run(() =>
            {
                using (var form = ShowMainFor(new DateTime(2020, 1, 1)))
                {
                    Add(form, "广播星历（*.*n）");
                    Add(form, "精密星历（*.sp3）");
                    Add(form, "精密钟差（*.clk）");
                    var list = Find<ListView>(form, "listView_Data");
                    // Deleting the first and third rows leaves only the middle one. Its URL stays
                    // and the others go, which shows that rows and URLs are removed together and
                    // the status is recounted.
                    list.Items[0].Selected = true;
                    list.Items[2].Selected = true;
                    list.ContextMenuStrip.Items["删除ToolStripMenuItem"].PerformClick();
                    Assert.Equal(new[] { "精密星历 / igs20863.sp3" }, Rows(form));
                    Assert.Equal(new[] { WHU + "products/2086/igs20863.sp3.Z" }, Urls(form));
                    Assert.Equal("共选择的文件数：1 个", Status(form));

                    // Clearing empties both lists and sets the count to 0.
                    list.ContextMenuStrip.Items["清空ToolStripMenuItem"].PerformClick();
                    Assert.Empty(Rows(form));
                    Assert.Empty(Urls(form));
                    Assert.Equal("共选择的文件数：0 个", Status(form));
                }
            });
        }

        [Fact]
        public void ColumnClick_SortsAndFlipsDirection()
        {
            Run(() =>
            {
                using (var form = ShowMainFor(new DateTime(2020, 1, 1)))
                {
                    Add(form, "精密星历（*.sp3）");
                    Add(form, "广播星历（*.*n）");
                    Add(form, "地球自转文件（*.erp）");
                    var list = Find<ListView>(form, "listView_Data");
                    // OnColumnClick is protected, so it is called through reflection to raise
                    // ColumnClick the way a header click would.
                    var columnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);

                    // The first click on column 1 sorts ascending by that column's text: brdc0010
                    // comes before igs20863, which comes before igs20867. The second click
                    // reverses the order.
                    columnClick.Invoke(list, new object[] { new ColumnClickEventArgs(1) });
                    Assert.Equal(new[] { "广播星历 / brdc0010.20n", "精密星历 / igs20863.sp3", "地球自转文件 / igs20867.erp" }, Rows(form));
                    columnClick.Invoke(list, new object[] { new ColumnClickEventArgs(1) });
                    Assert.Equal(new[] { "地球自转文件 / igs20867.erp", "精密星历 / igs20863.sp3", "广播星历 / brdc0010.20n" }, Rows(form));
                }
            });
        }

        /// <summary>
        /// The folder browser itself cannot be driven here; what 浏览 keeps is the setting, which
        /// the next start shows.
        /// </summary>
        [Fact]
        public void SavePath_SavedSettingShowsOnNextStart()
        {
            Run(() =>
            {
                // A unique folder name ensures the value read back can only come from this save.
                string folder = Path.Combine(Path.GetTempPath(), "igs-save-" + Guid.NewGuid().ToString("N"));
                Settings.Default.SavePath = folder;
                Settings.Default.Save();
                // Reload rereads the persisted values before the form is created, so the form
                // starts from what was saved.
                Settings.Default.Reload();
                using (var form = ShowMain())
                    Assert.Equal(folder, Find<TextBox>(form, "textBox_SavePath").Text);
                // Restores the default path for the tests that expect DownloadData.
                Settings.Default.SavePath = "DownloadData";
                Settings.Default.Save();
            });
        }

        [Fact]
        public void MoreSettings_ChosenDataCentreDecidesNextUrl()
        {
            Run(() =>
            {
                FreshSettings();
                using (var form = ShowMainFor(new DateTime(2020, 1, 1)))
                {
                    // The dialog must open on the default server. It then switches to SOPAC, fills
                    // in the email field and confirms.
                    WhenShown<frmSetting>(d =>
                    {
                        Assert.Equal("WHU", Find<ComboBox>(d, "comboBox_Server").Text);
                        Find<ComboBox>(d, "comboBox_Server").SelectedItem = "SOPAC";
                        Find<TextBox>(d, "textBox_Email").Text = "user@example.com";
                        Click(d, "button_OK");
                    });
                    Click(form, "button_Set");
                    Add(form, "精密星历（*.sp3）");
                    // After OK, the next sp3 URL uses the chosen server's base with the same
                    // products/2086 path.
                    Assert.Equal(new[] { "ftp://garner.ucsd.edu/pub/products/2086/igs20863.sp3.Z" }, Urls(form));
                }
                // The choices are kept for the next start, and the settings left alone stay as they were.
                Settings.Default.Reload();
                Assert.Equal("SOPAC", Settings.Default.ServerAddress);
                Assert.Equal("user@example.com", Settings.Default.Email);
                Assert.Equal("DownloadData", Settings.Default.SavePath);
                // Puts the stored settings back to their defaults for the following tests.
                FreshSettings();
            });
        }
    }
}
