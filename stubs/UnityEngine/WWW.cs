// Stand-in for the Unity engine: WWWForm and WWW, a form posted over HTTP (multipart/form-data) on a background thread.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        internal readonly List<Part> files = new List<Part>();

        internal sealed class Part
        {
            public string name, fileName, mimeType;
            public byte[] data;
        }

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            files.Add(new Part { name = fieldName, data = contents ?? new byte[0], fileName = fileName, mimeType = mimeType });
        }
    }

    /// <summary>Posts the form when made. Yield it from a coroutine to wait until it is done; then error is null on
    /// success (a 2xx answer) or says what failed, and text is the answer's body.</summary>
    public sealed class WWW : IDisposable
    {
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool done;
        volatile string failure;
        volatile string body = "";
        volatile float sent;

        public WWW(string url, WWWForm form)
        {
            var worker = new Thread(() => Post(url, form)) { IsBackground = true, Name = "WWW " + url };
            worker.Start();
        }

        public bool isDone { get { return done; } }
        public string error { get { return failure; } }
        public string text { get { return done ? body : ""; } }
        public float uploadProgress { get { return sent; } }

        void Post(string url, WWWForm form)
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) })
                using (var content = new MultipartFormDataContent())
                {
                    foreach (KeyValuePair<string, string> field in form.fields)
                        content.Add(new StringContent(field.Value), field.Key);
                    foreach (WWWForm.Part file in form.files)
                    {
                        var part = new ByteArrayContent(file.data);
                        part.Headers.ContentType = MediaTypeHeaderValue.Parse(string.IsNullOrEmpty(file.mimeType) ? "application/octet-stream" : file.mimeType);
                        content.Add(part, file.name, string.IsNullOrEmpty(file.fileName) ? file.name : file.fileName);
                    }
                    using (HttpResponseMessage response = client.PostAsync(url, content, cancel.Token).Result)
                    {
                        // uploadProgress jumps from 0 to 1 only once the answer has arrived,
                        // unlike Unity's WWW, where it rises while the form is being sent.
                        sent = 1f;
                        body = response.Content.ReadAsStringAsync().Result;
                        if (!response.IsSuccessStatusCode)
                            failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                Exception cause = e is AggregateException ? e.GetBaseException() : e;
                failure = cancel.IsCancellationRequested ? "aborted" : cause.Message;
            }
            finally
            {
                done = true;
            }
        }

        /// <summary>Cancels the request if it is still running.</summary>
        public void Dispose()
        {
            if (!done) cancel.Cancel();
        }
    }
}
