/*
 * Exercises GenerateProfileFiles on a temporary folder holding school and section files plus four
 * twelve-row files, asking for two profiles. xUnit builds a new instance per test, so every test
 * gets its own GUID-named folder, created in the constructor and deleted recursively in Dispose.
 * The tests check that school and section are copied whole into every profile folder. The other
 * four files must be split so each data row lands in exactly one profile, under a single header.
 * They also check that the source files are released afterwards, that a second run can reuse the
 * first run's folder suffix, and that rows keep commas under a German culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using FileSplitter.Core;
using Xunit;

namespace Tests.FileSplitter
{
    public class GenerateProfileFilesTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "split_" + Guid.NewGuid().ToString("N"));

        public GenerateProfileFilesTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "school.csv"), "SIS ID,Name\n1,North\n2,South\n");
            File.WriteAllText(Path.Combine(folder, "section.csv"), "SIS ID,School SIS ID,Section Name\n10,1,Math\n");
            foreach (var name in new[] { "student.csv", "teacher.csv", "studentenrollment.csv", "teacherroster.csv" })
            {
                // Each row is prefixed with the file name's first letter and numbered 1 to 12,
                // e.g. s1 to s12 for student.csv; the culture test matches that shape.
                var rows = Enumerable.Range(1, 12).Select(i => $"{name[0]}{i},Name {i}");
                File.WriteAllLines(Path.Combine(folder, name), new[] { "SIS ID,Other" }.Concat(rows));
            }
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string[] Split()
        {
            new GenerateProfileFiles(folder, 2).Generate();
            // Sorted so profile1 precedes profile2 whatever order the file system returns.
            return Directory.GetDirectories(folder).OrderBy(d => d).ToArray();
        }

        [Fact]
        public void Generate_SplitsEveryRowIntoExactlyOneProfileAndCopiesTheOthers()
        {
            var profiles = Split();

            Assert.Equal(2, profiles.Length);
            // Each folder name is expected to be the profile number followed by five
            // underscore-separated numeric groups.
            Assert.All(profiles, p => Assert.Matches(@"profile[12]_\d{4}_\d\d_\d\d_\d\d_\d\d$", p));
            foreach (var name in new[] { "school.csv", "section.csv" })
            {
                Assert.All(profiles, p => Assert.Equal(File.ReadAllText(Path.Combine(folder, name)), File.ReadAllText(Path.Combine(p, name))));
            }

            foreach (var name in new[] { "student.csv", "teacher.csv", "studentenrollment.csv", "teacherroster.csv" })
            {
                var rows = new List<string>();
                foreach (var profile in profiles)
                {
                    var lines = File.ReadAllLines(Path.Combine(profile, name));
                    Assert.Equal("SIS ID,Other", lines[0]);
                    Assert.DoesNotContain("SIS ID,Other", lines.Skip(1));
                    rows.AddRange(lines.Skip(1));
                }

                // Comparing sorted rows proves no row is dropped or duplicated across profiles,
                // without fixing which profile receives which row.
                Assert.Equal(File.ReadAllLines(Path.Combine(folder, name)).Skip(1).OrderBy(r => r), rows.OrderBy(r => r));
            }
        }

        [Theory]
        [InlineData("section.csv")]
        [InlineData("teacherroster.csv")]
        public void Generate_LeavesTheSourceFilesFree(string name)
        {
            Split();

            // Opening with FileShare.None throws if Generate left any handle on the file open.
            File.Open(Path.Combine(folder, name), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void Generate_RunsAgainIntoTheSameProfileFolders()
        {
            var first = new GenerateProfileFiles(folder, 2);
            first.Generate();
            var again = new GenerateProfileFiles(folder, 2);
            // Copying the suffix points the second run at the folders the first one created, so it
            // must write into existing folders and still leave an exact copy.
            again.GetPartitioner().DirectoryNameSuffix = first.GetPartitioner().DirectoryNameSuffix;

            again.Generate();

            Assert.All(Directory.GetDirectories(folder), p => Assert.Equal(File.ReadAllText(Path.Combine(folder, "section.csv")), File.ReadAllText(Path.Combine(p, "section.csv"))));
        }

        [Fact]
        public void Generate_WritesRowsWithTheHeadersSeparatorUnderAnyCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a semicolon as its list separator, so rows written with a
            // culture-dependent separator would fail the comma pattern.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var profiles = Split();
                var rows = profiles.SelectMany(p => File.ReadAllLines(Path.Combine(p, "student.csv")).Skip(1));
                Assert.All(rows, r => Assert.Matches("^s\\d+,Name \\d+$", r));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
