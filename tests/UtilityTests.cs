/*
 * Tests two Utility rules directly. The first is backing up and deleting a log under a culture
 * whose short dates contain slashes. The second is converting between dates, week-plus-day strings
 * and two-digit-year day-of-year strings.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace IGSDataDownloader.Tests
{
    /// <summary>
    /// The log and date rules of Utility.
    /// </summary>
    public class UtilityTests
    {
        [Fact]
        public void DeleteLogWithBackup_LeavesCopyBesideTheLog_WhenShortDateHoldsSlashes()
        {
            string folder = Path.Combine(Path.GetTempPath(), "igs-log-" + Guid.NewGuid().ToString("N"));
            string log = Path.Combine(folder, "20200101.log");
            Directory.CreateDirectory(folder);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // zh-CN gives short dates such as 2020/1/1, and the assertion confirms the
                // slashes. A backup name built from that text would have its slashes read as
                // folders.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
                Assert.Contains("/", DateTime.Now.ToShortDateString());
                Utility.Log.writeLog(log, "igs20863.sp3.Z  下载失败。");
                string text = File.ReadAllText(log);

                Utility.Log.deleteLog(log, true);

                Assert.False(File.Exists(log));
                // Exactly one .bak file must appear in the log's own folder, holding the log text
                // from before deletion.
                string backup = Assert.Single(Directory.GetFiles(folder, "*.bak"));
                Assert.Equal(text, File.ReadAllText(backup));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void GpsWeekDayAndDayOfYear_ConvertBothWays()
        {
            // 2086 weeks of 7 days is 14602 days after the GPS start, which falls three days
            // before this date. That gives day 3, and week and day are joined as 20863.
            Assert.Equal("20863", Utility.Date2GPSWD(new DateTime(2020, 1, 1)));
            Assert.Equal(new DateTime(2020, 1, 1), Utility.GPSWD2Date("2086", "3"));
            // "20123" means year 20, day 123. In leap-year 2020, 121 days precede May, so day 123
            // is 2 May. "99" maps to 1999.
            Assert.Equal(new DateTime(2020, 5, 2), Utility.Ydoy2Date("20123"));
            Assert.Equal(new DateTime(1999, 1, 1), Utility.Ydoy2Date("99001"));
        }
    }
}
