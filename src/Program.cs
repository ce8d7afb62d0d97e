/*
 * Entry point that passes the command-line arguments unchanged to TBL.Main.Run.
 */
namespace TBL
{
    internal static class Program
    {
        public static void Main(string[] args)
        {
            TBL.Main.Run(args);
        }
    }
}
