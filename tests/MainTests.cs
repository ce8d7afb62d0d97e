/*
 * Runs the program end to end and compares everything it writes to the console with the expected
 * text. Each case first writes its input lines to a temporary file and passes that path as the
 * first argument.
 */
using System;
using System.IO;
using Xunit;

namespace TBL
{
    // All tests swap the console's output, so they stay in one class and run one at a time.
    public class MainTests
    {
        private static string RunProgram(params string[] args)
        {
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Program.Main(args);
            }
            finally
            {
                // This runs in finally so that an exception from Main still puts the real console
                // back for later tests.
                Console.SetOut(original);
            }
            return output.ToString();
        }

        private static string WriteFile(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void PrintsPaddedTableWithRowNumbers()
        {
            string path = WriteFile("a;bb", "ccc;d;e", "f");
            // Each column is padded to its widest cell: column one to 3 for ccc, and column two to
            // 2 for bb. Each row ends with its 1-based number, and short rows stop after their own
            // cells.
            string expected = string.Join(Environment.NewLine, "a  |bb|1|", "ccc|d |e|2|", "f  |3|", "");
            Assert.Equal(expected, RunProgram(path, ";"));
            File.Delete(path);
        }

        [Fact]
        public void PrintsUsageWithNoArgumentsOrNoSeparator()
        {
            string expected = string.Join(Environment.NewLine,
                "TBL (table) viewer for csv",
                "by (c) Alex Sample 2021.",
                "Usage: tbl (filepath) <seperator>",
                "Seperator: for example ; or , ",
                "");
            Assert.Equal(expected, RunProgram());
            string path = WriteFile("a;b");
            Assert.Equal(expected, RunProgram(path));
            File.Delete(path);
        }

        [Fact]
        public void PrintsErrorWhenSeparatorIsNotOneCharacter()
        {
            string path = WriteFile("a;b");
            // A separator longer than one character writes the exception text to the console
            // instead of throwing. Only its type name at the start is checked.
            Assert.StartsWith("System.FormatException", RunProgram(path, ";;"));
            File.Delete(path);
        }

        [Fact]
        public void PrintsNothingForMissingFile()
        {
            // A missing file gives empty output, with no usage text or error.
            Assert.Equal("", RunProgram(Path.Combine(Path.GetTempPath(), "tbl-no-such-file.csv"), ";"));
        }
    }
}
