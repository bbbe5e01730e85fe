// Stand-in for the BBS forum server that discuzLogin signs in to, which can't be had here:
// it answers the sign-in POST to logging.php?action=login from the NAME=PASSWORD pairs it is given.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace forum
{
    /// <summary>
    /// Answers each request at the prefix args[0] on a background thread: a login URL whose
    /// username=password matches a later argument gets auth and username cookies, others "login
    /// failed".
    /// </summary>
    public class forum
    {
        public static void Start(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    Answer(listener.GetContext(), args);
                }
            }) { IsBackground = true }.Start();
        }

        private static void Answer(HttpListenerContext context, string[] args)
        {
            NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            string name = form["username"];
            string text = "login failed";
            if (context.Request.RawUrl.Contains("/logging.php?action=login&")
                && Array.IndexOf(args, name + "=" + form["password"], 1) > 0)
            {
                context.Response.AppendCookie(new Cookie("auth", Guid.NewGuid().ToString("N")));
                context.Response.AppendCookie(new Cookie("username", HttpUtility.UrlEncode(name)));
                text = "welcome " + name;
            }
            context.Response.Close(Encoding.UTF8.GetBytes(text), false);
        }

        public static void Main(string[] args)
        {
            Start(args);
            Console.WriteLine("forum stand-in listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
