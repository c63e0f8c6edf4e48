// Stand-in for the chatbot service: it answers the chatbot's request shape from its input text,
// and a request without an apiKey with the chatbot's error intent code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace ChatbotServer
{
    public class ChatbotServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        /// <param name="prefix">For example http://127.0.0.1:8091/</param>
        public ChatbotServer(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch (Exception) { return; }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                var answer = Encoding.UTF8.GetBytes(Answer(body));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        public static string Answer(string request)
        {
            var serializer = new JavaScriptSerializer();
            try
            {
                var json = serializer.Deserialize<Dictionary<string, object>>(request);
                var user = (Dictionary<string, object>)json["userInfo"];
                var text = (string)((Dictionary<string, object>)((Dictionary<string, object>)json["perception"])["inputText"])["text"];
                // Any non-empty apiKey passes here, whereas the service checks the key and answers
                // 4007 for one it does not accept.
                if (string.IsNullOrEmpty(user["apiKey"] as string))
                    return "{\"intent\":{\"code\":4007},\"results\":[{\"groupType\":0,\"resultType\":\"text\",\"values\":{\"text\":\"apikey不合法\"}}]}";
                // Every accepted request gets intent 10004 and its own text back after a fixed
                // prefix, whereas the service picks an intent and composes a reply.
                return serializer.Serialize(new Dictionary<string, object>
                {
                    { "intent", new Dictionary<string, object> { { "code", 10004 } } },
                    { "results", new[] { new Dictionary<string, object> { { "groupType", 1 }, { "resultType", "text" }, { "values", new Dictionary<string, object> { { "text", "收到：" + text } } } } } },
                });
            }
            catch (Exception)
            {
                return "{\"intent\":{\"code\":4000}}";
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        public static void Main(string[] args)
        {
            using (new ChatbotServer(args.Length > 0 ? args[0] : "http://127.0.0.1:8091/"))
            {
                Console.WriteLine("chatbot listening; Ctrl+C stops it");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
