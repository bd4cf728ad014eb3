/*
 * Reads the --key and --value options from the raw command line, encrypts the value's UTF-8 bytes
 * with machine-scoped DPAPI, and writes them to "<key>.dat". Returns 0, or -1 if either option is
 * missing.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using belneVik.Win32;

namespace DataProtector
{
    internal class Program
    {
        static int Main(string[] args)
        {
            Match keyMatch = Regex.Match(Environment.CommandLine, @"--key:\S+");
            Match valueMatch = Regex.Match(Environment.CommandLine, @"--value:\S+");
            if (keyMatch.Success && valueMatch.Success)
            {
                // Only the text between the first and second colon is used, so "--key:a:b" gives
                // "a.dat".
                string filename = keyMatch.Value.Split(':')[1] + ".dat";
                // The limit of 2 keeps later colons, so "--value:x:y" gives "x:y".
                string inputString = valueMatch.Value.Split(new[] { ':' }, 2)[1];
                byte[] encryptedData = DpapiLocalMachine.Protect(Encoding.UTF8.GetBytes(inputString));
                File.WriteAllBytes(filename, encryptedData);
                return 0;
            }
            return -1;
        }
    }
}
