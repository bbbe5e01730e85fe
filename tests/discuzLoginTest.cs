/*
 * Tests discuzLogin against forum.forum started on a free loopback port. They check that each
 * sign-in returns only its own cookies and that a wrong password gives an empty collection. A URL
 * with no listener gives null on a fresh client, or the previous result on a used one.
 */
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace tests
{
    public class discuzLoginTest
    {
        private static string LoopbackUrl()
        {
            // Port 0 lets the OS pick a free port. Stopping the probe leaves that port unbound, so
            // the URL answers nothing until a forum is started on it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port;
        }

        private static string StartForum()
        {
            string url = LoopbackUrl();
            // The trailing slash is needed because HttpListener prefixes must end in '/'. The
            // later entries are the accepted name=password pairs.
            forum.forum.Start(new string[] { url + "/", "ann=pw1", "bob=pw2" });
            return url;
        }

        [Fact]
        public void LoginGivesTheCookiesOfThisSignIn()
        {
            string url = StartForum();
            discuzLogin.discuzLogin login = new discuzLogin.discuzLogin();
            CookieCollection ann = login.Login("ann", "pw1", url);
            Assert.Equal("ann", ann["username"].Value);
            Assert.NotEmpty(ann["auth"].Value);
            CookieCollection bob = login.Login("bob", "pw2", url);
            // Exactly two cookies means ann's earlier cookies were not carried into bob's result.
            Assert.Equal(2, bob.Count);
            Assert.Equal("bob", bob["username"].Value);
            Assert.Empty(login.Login("ann", "wrong", url));
        }

        [Fact]
        public void LoginGivesTheLastCookiesWhenTheServerDoesNotAnswer()
        {
            string closed = LoopbackUrl();
            Assert.Null(new discuzLogin.discuzLogin().Login("ann", "pw1", closed));
            discuzLogin.discuzLogin login = new discuzLogin.discuzLogin();
            CookieCollection ann = login.Login("ann", "pw1", StartForum());
            Assert.Same(ann, login.Login("ann", "pw1", closed));
        }
    }
}
