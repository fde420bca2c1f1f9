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
        private bool isGetReslut = true;

        public NetConnect()
        {
            if (webClient == null)
            {
                webClient = new WebClient();
            }
        }

        public NetConnect(ITranslate translate)
        {
            if (webClient == null)
            {
                webClient = new WebClient();
            }
            this.ssyTranslate = translate;
        }

        /// <summary>
        /// Every call adds another OpenReadCompleted subscription to the same WebClient, so a later
        /// response is delivered once per earlier call.
        /// </summary>
        public void StartTranslation(string inputText)
        {
            SetUrl(inputText);
            webClient.OpenReadCompleted += new OpenReadCompletedEventHandler(Client_OpenReadCompleted);
            webClient.OpenReadAsync(new Uri(ssyUrl));
            
        }

        /// <summary>
        /// e.Result throws when the request failed or was cancelled, and ssyTranslate is null when
        /// the parameterless constructor was used.
        /// </summary>
        void Client_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            ssyTranslate.TranslateComplete(e.Result);
        }

        /// <summary>
        /// The input is appended as it is, without escaping; without a translator ssyUrl keeps its
        /// previous value.
        /// </summary>
        private void SetUrl(string inputText)
        {
            if (this.ssyTranslate != null)
            {
                ssyUrl = ssyTranslate.GetUrl() + inputText;
            }
        }

        public bool IsGetResult()
        {
            return isGetReslut;
        }


    }
}
