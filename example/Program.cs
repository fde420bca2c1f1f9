// Plays the phone page's part for the translation service: one YouDaoTranslate and one NetConnect
// for the whole run; each line read from standard input is translated and the result printed.
using System;
using System.Threading;
using SuiShouYi.Translate;
using SuiShouYi.Translating;

namespace SuiShouYi
{
    class Program
    {
        static void Main()
        {
            YouDaoTranslate translate = new YouDaoTranslate();
            NetConnect netConnect = new NetConnect(translate);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                netConnect.StartTranslation(line);
                while (!netConnect.IsGetResult())
                {
                    Thread.Sleep(20);
                }
                Console.WriteLine(translate.ssyResult);
            }
        }
    }
}
