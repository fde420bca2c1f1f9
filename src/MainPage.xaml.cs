using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Threading;
using System.Xml.Linq;
using SuiShouYi.Translating;
using SuiShouYi.Translate;

namespace SuiShouYi
{
    public partial class MainPage : PhoneApplicationPage
    {
        #region property
        private WebClient Client;
        private NetConnect netConnect;
        /// <summary>
        /// 1 means a failed lookup still gets one automatic retry; 2 means the retry has been used.
        /// A successful parse or the retry's own failure sets it back to 1.
        /// </summary>
        private int searchTimes = 1;
        /// <summary>
        /// False while a request started by the button, the Enter key or the automatic retry is
        /// pending; both handlers ignore new requests until it is true again.
        /// </summary>
        private bool isComplete = true;
        #endregion
        

        #region MainPage
        // Constructor
        public MainPage()
        {
            InitializeComponent();

            // Only warns; the page still builds and requests can still be sent without a network.
            if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                // The resource AppName equal to "FreeTranslating" marks the English build; any
                // other value gets the Chinese text.
                if (AppResource.AppName.CompareTo("FreeTranslating") == 0)
                {
                    MessageBox.Show("No network is found. Please check the network state of device");
                }
                else
                {
                    MessageBox.Show("没有发现网络连接，本软件暂时无法使用，请检查设备的联网状态");
                }
            }

            BuildApplicationBar();
            BuildApplicationTile();
        }

        /// <summary>
        /// The WebClient and its handler are created once and reused, so the handler is attached
        /// only on the first call.
        /// </summary>
        private void StartToTranslation(string Url)
        {
            if (Client == null)
            {
                Client = new WebClient();
                Client.OpenReadCompleted +=new OpenReadCompletedEventHandler(Client_OpenReadCompleted);
            }
            Client.OpenReadAsync(new Uri(Url)); 
        }

        void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
          
        }

        /// <summary>
        /// isComplete is reset before parsing, so a failed or malformed response still unlocks the
        /// triggers; the automatic retry locks them again until its own response.
        /// </summary>
        void Client_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            isComplete = true;
            try
            {
                XDocument xdoc = XDocument.Load(e.Result);
                // The response is expected as youdao-fanyi/translation/paragraph; any missing
                // element throws and lands in the catch below.
                DstContent.Text = xdoc.Element("youdao-fanyi").Element("translation").Element("paragraph").Value;

                // The basic block is optional; when present, each explains/ex entry is appended on
                // its own line after the translation.
                if (xdoc.Element("youdao-fanyi").Element("basic") != null)
                {
                    foreach (XElement note in xdoc.Element("youdao-fanyi").Element("basic").Element("explains").Elements("ex"))
                    {
                        string item = (string)note;
                        DstContent.Text += "\r\n";
                        DstContent.Text += item;
                    }
                }
                searchTimes = 1;
            }
            catch (Exception)
            {
                
                // On the first failure the same text is requested once more; the retry's own
                // failure shows the message instead.
                if (searchTimes == 1)
                {
                    isComplete = false;
                    YouDaoFanYi(null);
                    searchTimes = 2;
                    // Returning here keeps the retry's request from being cancelled by the
                    // CancelAsync below.
                    return;
                }
                searchTimes = 1;

                if (AppResource.AppName.CompareTo("FreeTranslating") == 0)
                {
                    DstContent.Text = "No result. Please check your input field";
                }
                else
                {
                    DstContent.Text = "原文输入有误，查无结果";
                }
            }
            Client.CancelAsync();


        }


        #endregion

        #region top applicationbar
        /// <summary>
        /// Taking focus off the text box closes the on-screen keyboard before the request goes out.
        /// </summary>
        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            this.Focus();
            if (!isComplete&&Client!=null)
            {
                return;
            }
            isComplete = false;
            YouDaoFanYi(null);
        }
        #endregion

        #region Translation
        /// <summary>
        /// 使用有道的API进行翻译
        /// http://fanyi.youdao.com/openapi.do?keyfrom=<keyfrom>&key=<key>&type=data&doctype=<doctype>&version=<version>&q=text
        /// </summary>
        /// <param name="_Resource"></param>
        private void YouDaoFanYi(string _Resource)
        {
            string key_from = "keyfrom=YOUR_KEYFROM";
            string key = "key=YOUR_API_KEY";
            string doc_type = "doctype=xml";
            string dec_version="version=1.1";
            string APIAddress = "http://fanyi.youdao.com/openapi.do?";
            string Url = textBox1.Text;
            // Empty input sends no request, so isComplete is set back to true for the next text.
            if (Url.Length >= 1)
            {
                // The query text is escaped as data in UTF-8, or the text comes out garbled.
                Url = APIAddress + key_from + "&" + key + "&type=data&" + doc_type + "&" + dec_version + "&q=" + Uri.EscapeDataString(textBox1.Text);//必须使用utf-8编码，否则会乱码
                StartToTranslation(Url);

            }
            else
            {
                isComplete = true;
            }
        }

        /// <summary>
        /// 使用百度的API进行翻译
        /// http://openapi.baidu.com/public/2.0/bmt/translate?client_id=YOUR_CLIENT_ID&q=put&from=auto&to=auto
        /// from=en&to=zh|[auto,en, zh, yue, wyw, jp, kor, fra, spa, th, ara, ru, pt,de, it, el, nl, pl, bul, est, dan, fin, cs, rom, slo, swe, hu ]
        /// return xml or json
        /// </summary>
        /// <param name="_Resource"></param>
        private void BaiduFanYi(string _Resource)
        {
            // The query is fixed as "put" and the response is handled by the XML parser above.
            string Url = "http://openapi.baidu.com/public/2.0/bmt/translate?client_id=YOUR_CLIENT_ID&q=put&from=auto&to=auto";
            StartToTranslation(Url);
        }
        #endregion

        #region bottom applicationbar
        private void ApplicationBarMenuItem_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/About.xaml?", UriKind.Relative));
        }

        private void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Focus();
                if (!isComplete && Client != null)
                {
                    return;
                }
                isComplete = false;
                YouDaoFanYi(null);
            }
        }

        /// <summary>
        /// The texts are set before button 0 is removed, so after this the bar holds only the menu
        /// item and shows minimized.
        /// </summary>
        private void BuildApplicationBar()
        {
            ApplicationBarIconButton AppButton = (ApplicationBarIconButton)ApplicationBar.Buttons[0];
            ApplicationBarMenuItem AppItem = (ApplicationBarMenuItem)ApplicationBar.MenuItems[0];

            if (AppResource.AppName.CompareTo("FreeTranslating") == 0)
            {
    
                AppButton.Text = "Translate";
                AppItem.Text = "About";
            }
            else
            {
               
                AppButton.Text = "翻译";
                AppItem.Text = "关于";
            }


            ApplicationBar.Buttons.RemoveAt(0);
            ApplicationBar.Mode = ApplicationBarMode.Minimized;
        }

        #endregion

        #region tile
        private void BuildApplicationTile()
        {

            // The first active tile is the application's own tile.
            ShellTile TileToFind = ShellTile.ActiveTiles.First();

            if (AppResource.AppName.CompareTo("FreeTranslating")==0)
            {
                StandardTileData tileData = new StandardTileData
                {
                    Title = "FreeTranslating"
                };

                TileToFind.Update(tileData);
            }
            else
            {
                StandardTileData tileData = new StandardTileData
                {
                    Title = "随手译"
                };

                TileToFind.Update(tileData);
            }
        }
        #endregion

        #region override
        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
        }

        #endregion 

        #region Ad
        private void adView1Event(object sender, SmartMad.Ads.WindowsPhone7.WPF.AdViewEventArgs args)
        {
        }

        // Listen for fullscreen advertising events
        void adView1FullscreenEvent(object sender, SmartMad.Ads.WindowsPhone7.WPF.AdViewFullscreenEventArgs args)
        {
        }
        #endregion 
    }
}
