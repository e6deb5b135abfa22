/*
 * Runs CapitaSimsConverter on six export files in one temporary folder and compares the six files
 * it writes to a second folder, using the schema file copied beside the test binaries. Each test
 * builds fresh folders and a fresh ListLogger, and Dispose deletes both folders. Read turns CRLF
 * into LF, so the expected text is written with \n whatever line ending the converter uses.
 */
using System;
using System.IO;
using DataConversion;
using Tests.Common;
using Xunit;

namespace Tests.DataConversion
{
    public class CapitaSimsConverterTests : IDisposable
    {
        /// <summary>
        /// Resolved against the test run's base directory, so the JSON file has to be copied to the
        /// output folder for these tests to find it.
        /// </summary>
        private static readonly string ShippedSchema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gb-csv-capitatosds-v2.json");

        private readonly string sims = Path.Combine(Path.GetTempPath(), "sims_" + Guid.NewGuid().ToString("N"));

        private readonly string destination = Path.Combine(Path.GetTempPath(), "roster_" + Guid.NewGuid().ToString("N"));

        private readonly ListLogger logger = new ListLogger();

        public CapitaSimsConverterTests()
        {
            Directory.CreateDirectory(sims);
            Directory.CreateDirectory(destination);
            // LEANumber 123 and Number 4567 appear joined as the expected DfE Number 1234567.
            // Every other output file carries that number, while school.csv uses Number 4567 as
            // its SIS ID.
            Write("school_SIMS.csv", "LEANumber,Number,Name\n123,4567,North High\n");
            // The quoted "Art, Design" holds a comma. The expected section.csv keeps it as one
            // quoted field.
            Write("section_SIMS.csv", "Id,Name\nc1,Maths\nc2,\"Art, Design\"\n");
            Write("student_SIMS.csv", "Id,Forename,Surname\ns1,Ann,Lee\ns2,Bob,Ray\ns3,Cy,Fox\n");
            Write("teacher_SIMS.csv", "Id,Forename,Surname\nt1,Tom,Hay\nt2,Una,Day\n");
            Write("studentenrollment_SIMS.csv", "ClassId,StudentId\nc1,s1\nc1,s2\nc2,s3\n");
            Write("teacherroster_SIMS.csv", "ClassId,TeacherId\nc1,t1\nc2,t2\n");
        }

        public void Dispose()
        {
            Directory.Delete(sims, true);
            Directory.Delete(destination, true);
        }

        private void Write(string name, string content)
        {
            File.WriteAllText(Path.Combine(sims, name), content);
        }

        private string Read(string name)
        {
            // Only CRLF pairs are replaced, so a file that already uses LF comes back unchanged.
            return File.ReadAllText(Path.Combine(destination, name)).Replace("\r\n", "\n");
        }

        [Fact]
        public void ConvertToSdsFiles_WritesTheSixRosterFilesWithTheSchoolDfENumber()
        {
            new CapitaSimsConverter(logger, sims, ShippedSchema).ConvertToSdsFiles(destination);

            Assert.Equal("SIS ID,Name,DfE Number\n4567,North High,1234567\n", Read("school.csv"));
            Assert.Equal("SIS ID,Section Name,School DfE Number\nc1,Maths,1234567\nc2,\"Art, Design\",1234567\n", Read("section.csv"));
            Assert.Equal("SIS ID,First Name,Last Name,School DfE Number\ns1,Ann,Lee,1234567\ns2,Bob,Ray,1234567\ns3,Cy,Fox,1234567\n", Read("student.csv"));
            Assert.Equal("SIS ID,First Name,Last Name,School DfE Number\nt1,Tom,Hay,1234567\nt2,Una,Day,1234567\n", Read("teacher.csv"));
            Assert.Equal("Section SIS ID,SIS ID,School DfE Number\nc1,s1,1234567\nc1,s2,1234567\nc2,s3,1234567\n", Read("studentenrollment.csv"));
            Assert.Equal("Section SIS ID,SIS ID,School DfE Number\nc1,t1,1234567\nc2,t2,1234567\n", Read("teacherroster.csv"));
            // The test checks for this exact logged line, including the Message prefix that
            // ListLogger adds.
            Assert.Contains("Message: -------- Teacher files exported to " + destination, logger.Lines);
        }

        [Fact]
        public void ConvertToSdsFiles_ThrowsWhenARequiredFileIsMissing()
        {
            // Deleting one required input before converting must end in FileNotFoundException, and
            // its message must name the missing file.
            File.Delete(Path.Combine(sims, "teacher_SIMS.csv"));

            var exception = Assert.Throws<FileNotFoundException>(() => new CapitaSimsConverter(logger, sims, ShippedSchema).ConvertToSdsFiles(destination));
            Assert.Contains("teacher_SIMS.csv", exception.Message);
        }

        [Fact]
        public void ConvertToSdsFiles_LeavesNoSourceFileOpen()
        {
            new CapitaSimsConverter(logger, sims, ShippedSchema).ConvertToSdsFiles(destination);

            // Opening a file with FileShare.None throws IOException while any other handle to it
            // is open. So each source file must be closed once conversion returns, or Assert.All
            // fails.
            Assert.All(Directory.GetFiles(sims), file => File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose());
        }

        [Fact]
        public void Constructor_ThrowsWhenTheExportFolderIsMissing()
        {
            var missing = Path.Combine(sims, "nowhere");

            // The check happens in the constructor, before ConvertToSdsFiles, and the exception
            // message must include the path it was given.
            var exception = Assert.Throws<ArgumentException>(() => new CapitaSimsConverter(logger, missing, ShippedSchema));
            Assert.Contains(missing, exception.Message);
        }

        [Fact]
        public void ConvertToSdsFiles_SkipsAndLogsARowWithTheWrongColumnCount()
        {
            Write("student_SIMS.csv", "Id,Forename,Surname\ns1,Ann,Lee\ns2,Bob\ns3,Cy,Fox\n");

            new CapitaSimsConverter(logger, sims, ShippedSchema).ConvertToSdsFiles(destination);

            Assert.Equal("SIS ID,First Name,Last Name,School DfE Number\ns1,Ann,Lee,1234567\ns3,Cy,Fox,1234567\n", Read("student.csv"));
            Assert.Contains("Error: The input file student_SIMS.csv could not be converted at line 3.  Expected 3 columns, got 2.  Skipping", logger.Lines);
        }
    }
}
