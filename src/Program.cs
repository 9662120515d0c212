/*
 * Reads AGIDATA.OVL from the folder given as the first argument, or from the current folder, and
 * writes its version text to a file named IntVer beside it. Every line containing "Version" is
 * cleaned and written, so the last match wins. A missing input file ends the run with exit code 0.
 */
using System;
using System.IO;
using System.Text;

namespace AGIVER
{
    class Program
    {
        static string inFile = null;
        static string line, version;

        static void Main(string[] args)
        {
            string dir = null;
            if (args.Length == 0) {
                dir = Directory.GetCurrentDirectory();
            }
            else if (args.Length > 0) {
                dir = args[0];
            }

			inFile = dir+"\\AGIDATA.OVL";
            if (File.Exists(inFile))
            {
                try
                {
                    using (StreamReader sr = new StreamReader(inFile))
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.Contains("Version"))
                        {
                            // For example, "      Version 1.2 Press ENTER to restart" becomes
                            // "1.2" after this step and the next two.
                            version = line.Replace("      Version ", "");
                            version = version.Replace("Press ENTER to restart", "");
                            version = version.Trim();

                            try
                            {
                                // Overwrites IntVer on each match, using ISO-8859-1 encoding.
                                File.WriteAllText(dir+"\\IntVer", version, Encoding.GetEncoding("iso8859-1"));
                            }
                            catch (Exception e)
                            {
                                Console.Error.WriteLine(e.Message);
                                // A failed write is reported, but the loop keeps reading lines.
                                Environment.ExitCode = 1;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A read error stops the scan and sets exit code 1.
                    Console.Error.WriteLine(e.Message);
                    Environment.ExitCode = 1;
                }
            }
        }
    }
}
