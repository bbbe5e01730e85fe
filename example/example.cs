/*
 * Command-line entry point that picks a mode from the first argument: print one regex group from
 * the text, or sign in to a forum and print the returned cookies. Any other argument shape prints
 * the usage line.
 */
using System;
using System.Net;

namespace example
{
    public class example
    {
        public static void Main(string[] args)
        {
            if (args.Length == 4 && args[0] == "regex")
            {
                Console.WriteLine(new regexStr.regexStr().BregexStr(args[1], args[2], int.Parse(args[3])));
            }
            else if (args.Length == 4 && args[0] == "login")
            {
                // The arguments are passed as name, password, URL. A null result, which the tests
                // show when the server doesn't answer, becomes an empty collection so it reaches
                // the failure message.
                CookieCollection cookies = new discuzLogin.discuzLogin().Login(args[2], args[3], args[1]) ?? new CookieCollection();
                if (cookies.Count == 0)
                {
                    Console.WriteLine("login failed");
                }
                foreach (Cookie cookie in cookies)
                {
                    Console.WriteLine(cookie);
                }
            }
            else
            {
                Console.WriteLine("usage: regex TEXT PATTERN GROUP | login URL NAME PASSWORD");
            }
        }
    }
}
