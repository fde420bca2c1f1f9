// Stand-in for the Youdao open API: serves YoudaoApiServer on 127.0.0.1 until ended.
using System;
using System.Threading;

namespace YoudaoApi
{
    class Program
    {
        static void Main(string[] args)
        {
            YoudaoApiServer server = new YoudaoApiServer(args.Length > 0 ? int.Parse(args[0]) : 8089);
            server.Start();
            Console.WriteLine("Youdao API stand-in on 127.0.0.1:" + server.Port + "; set http_proxy=http://127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
