/*
 * ITranslate gives NetConnect a URL prefix that ends where the query is appended, and a handler
 * for the response stream. BaseTranslate keeps that prefix and the parsed result in public fields.
 */
using System.IO;
using System.Runtime.Serialization.Json;

namespace SuiShouYi.Translate
{
    public interface ITranslate
    {
        void TranslateComplete(Stream outText);
        string GetUrl();
    }

    public class BaseTranslate
    {
        public string ssyUrl = null;
        public string ssyResult = null;
        public virtual string GetUrl()
        {
            return ssyUrl;
        }

        private void TranslateComplete(Stream outText)
        {
        }
        
    }
}
