/*
 * Writes exported bytes to a file whose path comes from render over FilePath and the readings,
 * creating the folder first. Put checks its inputs, then does all path and disk work inside one
 * try. Each kind of failure maps to its own Results value, and the file name and folder go back in
 * the result for the caller to report. The logger records every success and every failure.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Extentions;
using NLog;
using System;
using System.IO;
using System.Security;

namespace Lanrilio.Elemental.Cobra.Automation.Targets
{
    public abstract partial class Target
    {
        /// <summary>
        /// Writes the data to a file whose full path is rendered from FilePath over the readings,
        /// with the data format as extension; missing folders are created.
        /// </summary>
        [Serializable]
        public class File : Target
        {
            /// <summary>
            /// Static, so one logger is shared by all File targets and it takes no part in
            /// serialization.
            /// </summary>
            private static Logger logger = LogManager.GetCurrentClassLogger();

            public File(string filePath)
            {
                FilePath = filePath;
            }

            public string FilePath { get; set; }

            public override TargetTypes TargetType => TargetTypes.File;

            public override Target Clone()
            {
                return new File(FilePath);
            }

            /// <summary>
            /// Extra holds [0] file name, [1] folder and, for ExecutionException, [2] message and
            /// [3] stack trace.
            /// </summary>
            public override ActionResult Put(byte[] data, string dataFormat, AutomationService automationService, params Reading[] readings)
            {
                // Null data, or a null or empty reading list, is rejected before any path is
                // rendered, so no file or folder is created for them.
                if (data == null)
                    return new ActionResult(false, Results.NoDataToSave);
                if (readings == null || readings.None())
                    return new ActionResult(false, Results.NoReadingsToSave);

                // Placeholders so the log text and the result's extras still hold a value when
                // render throws before these are assigned.
                string fileName = "NULL";
                string path = "NULL";

                try
                {
                    fileName = render(FilePath, readings, true, dataFormat);
                    // For a rendered name such as C:\out\run 12.csv this gives C:\out. It is empty
                    // for a bare file name and null for a root; the folder step is skipped then,
                    // and a bare name is written relative to the current directory.
                    path = Path.GetDirectoryName(fileName);

                    // CreateDirectory makes every missing level and does nothing when the folder
                    // already exists.
                    if (!string.IsNullOrEmpty(path))
                        Directory.CreateDirectory(path);

                    // WriteAllBytes creates the file, or overwrites an existing file with the same
                    // name.
                    System.IO.File.WriteAllBytes(fileName, data);

                    logger.Info($"Wrote {data.Length} bytes to '{fileName}'.");
                    // On success Extra holds only the file name.
                    return new ActionResult(true, Results.ExecutionSuccess, fileName);
                }
                catch (PathTooLongException ex)
                {
                    // PathTooLongException derives from IOException, so this handler has to stay
                    // ahead of the IOException one or long paths would be reported as IOError.
                    logger.Error(ex, $"Path too long: '{fileName}'.");
                    return new ActionResult(false, Results.PathTooLong, fileName, path);
                }
                catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException)
                {
                    // Empty names and names with invalid characters raise ArgumentException, and a
                    // misplaced colon raises NotSupportedException; both become PathInvalid.
                    logger.Error(ex, $"Invalid path: '{fileName}'.");
                    return new ActionResult(false, Results.PathInvalid, fileName, path);
                }
                catch (UnauthorizedAccessException ex)
                {
                    logger.Error(ex, $"No access to '{fileName}'.");
                    return new ActionResult(false, Results.UnauthorizedAccessException, fileName, path);
                }
                catch (SecurityException ex)
                {
                    logger.Error(ex, $"No permission for '{fileName}'.");
                    return new ActionResult(false, Results.SecurityException, fileName, path);
                }
                catch (IOException ex)
                {
                    logger.Error(ex, $"IO error writing '{fileName}'.");
                    return new ActionResult(false, Results.IOError, fileName, path);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, $"Error writing '{fileName}'.");
                    // Only this catch-all also passes the exception's message and stack trace.
                    return new ActionResult(false, Results.ExecutionException, fileName, path, ex.Message, ex.StackTrace);
                }
            }

            public enum Results
            {
                ExecutionSuccess,
                ExecutionException,
                NoDataToSave,
                NoReadingsToSave,
                PathTooLong,
                PathInvalid,
                IOError,
                UnauthorizedAccessException,
                SecurityException
            }
        }
    }
}
