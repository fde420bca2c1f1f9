/*
 * Translates through the Youdao XML API. The constructor builds the URL prefix, and a caller such
 * as NetConnect appends the escaped text, sends the request and passes the response stream to
 * TranslateComplete. TranslateComplete leaves either the translation or a no-result message in
 * ssyResult.
 */
using System;
using System.Xml.Linq;
using System.IO;

namespace SuiShouYi.Translate
{
    public class YouDaoTranslate : BaseTranslate, ITranslate
    {
        #region constructor
        public YouDaoTranslate()
        { 
            SetUrl();
        }
        #endregion

        #region method
        public void SetUrl()
        {
            string key_from = "keyfrom=YOUR_KEYFROM";
            string key = "key=YOUR_API_KEY";
            string doc_type = "doctype=xml";
            string dec_version = "version=1.1";
            string APIAddress = "http://fanyi.youdao.com/openapi.do?";
            // The prefix ends in "q=", and the text must be appended UTF-8 escaped, as NetConnect
            // does with Uri.EscapeDataString.
            ssyUrl = APIAddress + key_from + "&" + key + "&type=data&" + doc_type + "&" + dec_version + "&q=";//必须使用utf-8编码，否则会乱码
        }

        public void TranslateComplete(Stream outText)
        {
            try
            {
                XDocument xdoc = XDocument.Load(outText);
                ssyResult = xdoc.Element("youdao-fanyi").Element("translation").Element("paragraph").Value;

                // Each "ex" under "basic" is added on its own line. For example, paragraph "A"
                // with entries "B" and "C" gives "A\r\nB\r\nC".
                if (xdoc.Element("youdao-fanyi").Element("basic") != null)
                {
                    foreach (XElement note in xdoc.Element("youdao-fanyi").Element("basic").Element("explains").Elements("ex"))
                    {
                        string item = (string)note;
                        ssyResult += "\r\n";
                        ssyResult += item;
                    }
                }
            }
            catch (Exception)
            {
                if (AppResource.AppName.CompareTo("FreeTranslating") == 0)
                {
                    ssyResult = "No result. Please check your input field";
                }
                else
                {
                    ssyResult = "原文输入有误，查无结果";
                }
            }
        }

        public void GetResult(Stream outText)
        {
            TranslateComplete(outText);
        }
        #endregion
    }
}
