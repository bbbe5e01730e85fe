/*
 * Logs in to a forum by posting a URL-encoded username and password form to its AJAX login
 * endpoint and returns the cookies the server sets. Login builds the form body, sends it with a
 * fresh cookie container, stores the reply text and cookies in fields, and falls back to the last
 * stored cookies if anything inside the request fails.
 */
using System;
using System.Text;
using System.Net;
using System.Web;
using System.IO;

namespace discuzLogin
{
    public class discuzLogin
    {
        private HttpWebRequest BBSRequest = null;
        private HttpWebResponse BBSResponse = null;

        private CookieCollection cookieCollection = null;//CookieCollection
        private string responseHTML = string.Empty;


        public CookieCollection Login(string name, string pwd, string bbsUrl)
        {

            string param = string.Format("formhash=270dff9b&referer=" + bbsUrl + "%2F&loginfield=username&username={0}&password={1}&questionid=0&answer=", HttpUtility.UrlEncode(name, Encoding.Default), HttpUtility.UrlEncode(pwd, Encoding.Default));
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(param);

            // bbsUrl should have no trailing slash, since one is inserted before the script path.
            string url = string.Format("{0}/logging.php?action=login&loginsubmit=yes&floatlogin=yes&inajax=1", bbsUrl);

            int count = Environment.GetFolderPath(Environment.SpecialFolder.Cookies).Length;
            for (int i = 0; i < count; i++)
            {
                Environment.GetFolderPath(Environment.SpecialFolder.Cookies).Remove(0);
            }


            try
            {
                CookieContainer cookieCont = new CookieContainer();
                this.BBSRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                // Attaching a container is what makes the response's Cookies collection get
                // filled.
                this.BBSRequest.CookieContainer = cookieCont;
                this.BBSRequest.ContentType = "application/x-www-form-urlencoded";
                this.BBSRequest.Method = "POST";
                // The length must match the bytes written and be set before the request stream is
                // opened.
                this.BBSRequest.ContentLength = bytes.Length;
                Stream ws = this.BBSRequest.GetRequestStream();
                ws.Write(bytes, 0, bytes.Length);
                ws.Close();

                using HttpWebResponse response = this.BBSResponse = (HttpWebResponse)BBSRequest.GetResponse();

                using Stream stream = this.BBSResponse.GetResponseStream();
                using StreamReader reader = new StreamReader(stream, System.Text.Encoding.Default);

                this.responseHTML = reader.ReadToEnd();


                this.cookieCollection = this.BBSResponse.Cookies;

                return this.cookieCollection;
            }
            catch (Exception)
            {
                // Returns the cookies from the last successful call, or null if none has
                // succeeded.
                return this.cookieCollection;
            }

        }
    }
}
