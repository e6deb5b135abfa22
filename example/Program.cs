/*
 * Command-line driver that picks one of three library calls by its first argument: validating a
 * folder against a schema, converting a SIMS export into SDS files, or generating profile files
 * for a folder and listing the profile folders made. Main returns 0 on success and 1 when
 * validation finds critical errors or errors, or when any call throws. It prints the usage text
 * and returns 2 for an unknown command or a wrong argument count. The nested ConsoleLogger is
 * handed to the validator and the converter and writes their log to standard output.
 */
using System;
using System.IO;
using Common;
using DataConversion;
using FileSplitter.Core;
using Shared.Core;
using Shared.Resource.DataProcessor;
using Shared.Resource.SISService;
using Shared.Resource.SyncProfileService;

namespace Example
{
    /// <summary>
    /// Calls the libraries the way a caller does: validate a folder, convert a SIMS export, split a roster folder.
    /// </summary>
    public static class Program
    {
        private const string Usage =
            "usage: Example validate <folder> <schema.json> [CSV|CSVClever|CSV_SDS_V2]\n" +
            "       Example convert-sims <simsExportFolder> <destinationFolder>\n" +
            "       Example split <folder> <profiles>";

        public static int Main(string[] args)
        {
            var logger = new ConsoleLogger();
            try
            {
                switch (args.Length > 0 ? args[0] : string.Empty)
                {
                    case "validate" when args.Length == 3 || args.Length == 4:
                        var schema = Helpers.Deserialize<SyncSchemaResource>(args[2]);
                        // With no fourth argument the source is CSV, and "CSV_SDS_V2" maps to
                        // SchoolDataSyncV2. Any other value must be a DataSourceType member name,
                        // or Enum.Parse throws and Main returns 1.
                        var dataSourceType = args.Length == 3 ? DataSourceType.CSV
                            : args[3] == "CSV_SDS_V2" ? DataSourceType.SchoolDataSyncV2
                            : (DataSourceType)Enum.Parse(typeof(DataSourceType), args[3]);
                        var result = new Validator(logger, null, dataSourceType).RunValidation(schema, new InputSource(args[1]));
                        Console.WriteLine("Critical errors: {0}, errors: {1}, warnings: {2}", result.CriticalErrors, result.Errors, result.Warnings);
                        // Warnings alone still give exit code 0.
                        return result.CriticalErrors > 0 || result.Errors > 0 ? 1 : 0;
                    case "convert-sims" when args.Length == 3:
                        new CapitaSimsConverter(logger, args[1]).ConvertToSdsFiles(args[2]);
                        return 0;
                    case "split" when args.Length == 3:
                        // A non-numeric profile count makes int.Parse throw, which the catch turns
                        // into exit code 1.
                        var generator = new GenerateProfileFiles(args[1], int.Parse(args[2]));
                        generator.Generate();
                        // Only folders named "profile…_" plus the partitioner's suffix are listed,
                        // and they are sorted because GetDirectories gives no order.
                        var folders = Directory.GetDirectories(args[1], "profile*_" + generator.GetPartitioner().DirectoryNameSuffix);
                        Array.Sort(folders);
                        foreach (var folder in folders)
                        {
                            Console.WriteLine(folder);
                        }

                        return 0;
                    default:
                        Console.Error.WriteLine(Usage);
                        return 2;
                }
            }
            catch (Exception exception)
            {
                // Only the message is printed, without the stack trace.
                Console.Error.WriteLine(exception.Message);
                return 1;
            }
        }

        /// <summary>
        /// Writes the libraries' log to the console.
        /// </summary>
        private class ConsoleLogger : ILogger
        {
            public bool Verbose => false;

            public bool ContainsErrors { get; private set; }

            public void Log(LogType logType, string logFormat, params object[] args)
            {
                // Log prefixes the log type's name, while RawLog writes the text without it.
                RawLog(logType, logType + ": " + Format(logFormat, args));
            }

            public void RawLog(LogType logType, string logFormat, params object[] args)
            {
                // This stays true once any entry at Exception level or above is logged, and
                // nothing resets it.
                ContainsErrors |= logType >= LogType.Exception;
                Console.WriteLine(Format(logFormat, args));
            }

            public void Log(Exception exception)
            {
                Log(LogType.Exception, exception.Message);
            }

            private static string Format(string format, object[] args)
            {
                // With no arguments the format is written as is, so braces in an exception message
                // passed through Log(Exception) are never parsed as placeholders.
                return args == null || args.Length == 0 ? format : string.Format(format, args);
            }
        }
    }
}
