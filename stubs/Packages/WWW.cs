// Stand-in for Unity's WWW and WWWForm: real HTTP (a form is POSTed as
// application/x-www-form-urlencoded). A server address the host redirects (StandIn.Host.Redirect,
// the code's fixed address of the game's server by default pointing at this machine) is sent there
// instead; other remote hosts are not reached and answer an error. file:// URLs are read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
        public void AddField(string name, int value) { AddField(name, value.ToString()); }
    }

    public class WWW : IDisposable
    {
        internal static readonly Dictionary<string, string> Redirects = new Dictionary<string, string>();
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;
        byte[] data;
        public string url { get; private set; }
        public string error { get; private set; }

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            task = Task.Run(() => Fetch(url, form));
        }

        async Task Fetch(string address, WWWForm form)
        {
            try
            {
                var uri = new Uri(address);
                if (uri.IsFile) { data = File.ReadAllBytes(uri.LocalPath); return; }
                if (Redirects.TryGetValue(uri.Host, out var to)) uri = new Uri(uri.Scheme + "://" + to + uri.PathAndQuery);
                else if (!uri.IsLoopback) { error = "Could not resolve host: " + uri.Host; return; }
                var response = form == null ? await http.GetAsync(uri) : await http.PostAsync(uri, new FormUrlEncodedContent(form.fields));
                data = await response.Content.ReadAsByteArrayAsync();
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) { error = e.GetBaseException().Message; }
        }

        // The request runs beside the frame loop; a frame that asks waits for it (as if it had taken
        // that long), so runs are repeatable.
        public bool isDone { get { task.Wait(TimeSpan.FromSeconds(15)); return task.IsCompleted; } }
        public byte[] bytes { get { return isDone ? data ?? new byte[0] : new byte[0]; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture
        {
            get
            {
                var b = bytes;
                // A PNG's size stands in its header; anything else is a blank 8x8 texture.
                bool png = b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
                int w = png ? b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19] : 8, h = png ? b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23] : 8;
                return new Texture2D(w, h) { name = url };
            }
        }
        public void Dispose() { }
    }
}
