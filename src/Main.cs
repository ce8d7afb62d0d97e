/*
 * Prints a delimited text file as a padded table on the console. The file is read twice: the first
 * pass records the widest field in each column, and the second pads each field with spaces to that
 * width, ends it with a bar and closes each row with its number. Any exception in either pass is
 * printed, not thrown.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;

namespace TBL
{
    [StandardModule]
    internal sealed class Main
    {
        [STAThread]
        public static void Run(string[] args)
        {
            if (args.Length > 1)
            {
                if (File.Exists(args[0]))
                {
                    try
                    {
                        // Starts with one slot, so single-column files need no growth; the array
                        // grows one element per copy until it matches the row with the most
                        // fields.
                        int[] columnWidths = new int[1];

                        string[] lines = File.ReadAllLines(args[0]);
                        for (int lineIndex = 0; lineIndex < lines.Length; lineIndex = checked(lineIndex + 1))
                        {
                            string line = lines[lineIndex];
                            // Convert.ToChar throws unless the separator argument is exactly one
                            // character, and the catch below prints that error; an empty line
                            // splits into one empty field.
                            string[] fields = line.Split(Convert.ToChar(args[1]));
                            if (fields.Length > columnWidths.Length)
                            {
                                while (fields.Length != columnWidths.Length)
                                {
                                    columnWidths = (int[])Utils.CopyArray(columnWidths, new int[checked(columnWidths.Length + 1)]);
                                }
                            }
                            int column = 0;
                            for (int i = 0; i < fields.Length; i = checked(i + 1))
                            {
                                string field = fields[i];
                                // Keeps the longest field per column, e.g. lines "a;bb" and
                                // "ccc;d" give widths 3 and 2.
                                if (field.Length > columnWidths[column])
                                {
                                    columnWidths[column] = field.Length;
                                }
                                column = checked(column + 1);
                            }
                        }
                        int rowNumber = 0;
                        string[] rows = File.ReadAllLines(args[0]);
                        for (int rowIndex = 0; rowIndex < rows.Length; rowIndex = checked(rowIndex + 1))
                        {
                            string row = rows[rowIndex];
                            int column = 0;
                            string[] cells = row.Split(Convert.ToChar(args[1]));
                            for (int i = 0; i < cells.Length; i = checked(i + 1))
                            {
                                string cell = cells[i];
                                // This loop ends because each width is the maximum from the first
                                // pass, so no cell is longer than its column.
                                while (columnWidths[column] != cell.Length)
                                {
                                    cell += " ";
                                }
                                Console.Write(cell + "|");
                                column = checked(column + 1);
                            }
                            rowNumber = checked(rowNumber + 1);
                            // The 1-based row number closes the line, so the example prints "a
                            // |bb|1|" then "ccc|d |2|".
                            Console.WriteLine(rowNumber.ToString() + "|");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Records the error in the Visual Basic project state, prints it and
                        // clears it again.
                        ProjectData.SetProjectError(ex);
                        Console.WriteLine(ex.ToString());
                        ProjectData.ClearProjectError();
                    }
                }
            }
            else
            {
                // Shown when fewer than two arguments are given; with two arguments but a missing
                // file, nothing is printed.
                Console.WriteLine("TBL (table) viewer for csv");
                Console.WriteLine("by (c) Alex Sample 2021.");
                Console.WriteLine("Usage: tbl (filepath) <seperator>");
                Console.WriteLine("Seperator: for example ; or , ");
            }
        }
    }
}
