using System.Net;
using System;
using SuiShouYi.Translate;


namespace SuiShouYi.Translating
{
    /// <summary>
    /// Sends one request to the URL built from an ITranslate and hands the response stream back to
    /// that translator.
    /// </summary>
    public class NetConnect
    {
        private WebClient webClient = null;
        private string ssyUrl = null;
        private ITranslate ssyTranslate=null;
        private bool isGetResult = true;

        public NetConnect()
        {
            if (webClient == null)
            {
                webClient = new WebClient();
                webClient.OpenReadCompleted += new OpenReadCompletedEventHandler(Client_OpenReadCompleted);
            }
        }

        public NetConnect(ITranslate translate)
        {
            if (webClient == null)
            {
                webClient = new WebClient();
                webClient.OpenReadCompleted += new OpenReadCompletedEventHandler(Client_OpenReadCompleted);
            }
            this.ssyTranslate = translate;
        }

        /// <summary>
        /// The handler is subscribed once, in the constructor, so each response is handled once;
        /// IsGetResult() is false until it is. The WebClient takes one request at a time, so a text
        /// sent while one is pending is ignored.
        /// </summary>
        public void StartTranslation(string inputText)
        {
            if (webClient.IsBusy)
            {
                return;
            }
            SetUrl(inputText);
            isGetResult = false;
            webClient.OpenReadAsync(new Uri(ssyUrl));
            
        }

        /// <summary>
        /// A failed or cancelled request hands the translator no stream, which gives its no-result
        /// message; ssyTranslate is null when the parameterless constructor was used.
        /// </summary>
        void Client_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            ssyTranslate.TranslateComplete(e.Error == null && !e.Cancelled ? e.Result : null);
            isGetResult = true;
        }

        /// <summary>
        /// The input is escaped as data (UTF-8); without a translator ssyUrl keeps its previous
        /// value.
        /// </summary>
        private void SetUrl(string inputText)
        {
            if (this.ssyTranslate != null)
            {
                ssyUrl = ssyTranslate.GetUrl() + Uri.EscapeDataString(inputText);
            }
        }

        public bool IsGetResult()
        {
            return isGetResult;
        }


    }
}
