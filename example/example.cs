using System;

namespace example
{
    public class example
    {
        public static void Main(string[] args)
        {
            if (args.Length == 4 && args[0] == "regex")
            {
                Console.WriteLine(new regexStr.regexStr().BregexStr(args[1], args[2], int.Parse(args[3])));
                return;
            }
            Console.WriteLine("usage: regex TEXT PATTERN GROUP");
        }
    }
}
