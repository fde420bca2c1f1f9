// Stand-in for the Youdao open API (http://fanyi.youdao.com/openapi.do), which can't be reached
// here. It listens on 127.0.0.1 only and answers the GET that a client sends through an HTTP proxy
// set to it (the absolute URL stands in the request line). It reads q and answers text/xml in the
// shape the app reads: youdao-fanyi / translation / paragraph, and basic / explains / ex for a
// dictionary word. It knows only the few words of its glossary; any other text gets a reply
// without a translation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace YoudaoApi
{
    public class YoudaoApiServer
    {
        // word -> translation, then its explains
        static readonly Dictionary<string, string[]> Glossary = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "hello", new[] { "你好", "int. 喂；哈罗", "n. 表示问候" } },
            { "world", new[] { "世界", "n. 世界；领域" } },
            { "good", new[] { "好的", "adj. 好的；优良的", "n. 好处" } },
            { "morning", new[] { "早上", "n. 早晨；上午" } },
            { "translate", new[] { "翻译", "vt. 翻译；转化" } },
        };

        readonly TcpListener listener;

        /// <param name="port">0 takes a free port.</param>
        public YoudaoApiServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener.Start();
            Task.Run(Accept);
        }

        public void Stop()
        {
            listener.Stop();
        }

        async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                _ = Task.Run(() => Serve(client));
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                    // headers: not needed
                }
                byte[] body = Encoding.UTF8.GetBytes(Reply(requestLine.Length > 1 ? Query(requestLine[1]) : "").ToString());
                string head = "HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                byte[] headBytes = Encoding.ASCII.GetBytes(head);
                stream.Write(headBytes, 0, headBytes.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        /// <summary>The percent-decoded UTF-8 value of q in the request target, or "".</summary>
        static string Query(string target)
        {
            int start = target.IndexOf('?');
            if (start < 0)
            {
                return "";
            }
            foreach (string pair in target.Substring(start + 1).Split('&'))
            {
                if (pair.StartsWith("q="))
                {
                    return WebUtility.UrlDecode(pair.Substring(2));
                }
            }
            return "";
        }

        /// <summary>
        /// One glossary word: its translation and explains. Glossary words among other tokens: word
        /// by word, the other tokens kept. Anything else: no translation.
        /// </summary>
        static XDocument Reply(string q)
        {
            XElement root = new XElement("youdao-fanyi");
            string[] entry;
            if (Glossary.TryGetValue(q.Trim(), out entry))
            {
                XElement explains = new XElement("explains");
                for (int i = 1; i < entry.Length; i++)
                {
                    explains.Add(new XElement("ex", entry[i]));
                }
                root.Add(new XElement("translation", new XElement("paragraph", entry[0])), new XElement("basic", explains));
                return new XDocument(root);
            }
            StringBuilder paragraph = new StringBuilder();
            bool anyWord = false;
            foreach (Match token in Regex.Matches(q, @"\p{L}+|[^\p{L}]+"))
            {
                if (!char.IsLetter(token.Value[0]))
                {
                    paragraph.Append(token.Value);
                }
                else if (Glossary.TryGetValue(token.Value, out entry))
                {
                    paragraph.Append(entry[0]);
                    anyWord = true;
                }
                else
                {
                    return new XDocument(root);
                }
            }
            if (anyWord)
            {
                root.Add(new XElement("translation", new XElement("paragraph", paragraph.ToString())));
            }
            return new XDocument(root);
        }
    }
}
