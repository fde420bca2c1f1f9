/*
 * Feeds hand-written Youdao XML replies straight to YouDaoTranslate.TranslateComplete, without any
 * network, and checks the text left in ssyResult, including the no-result message in two cultures.
 */
using System.Globalization;
using System.IO;
using System.Text;
using SuiShouYi.Translate;
using Xunit;

namespace SuiShouYi
{
    public class TranslateCompleteTests
    {
        static string Parse(string reply)
        {
            YouDaoTranslate translate = new YouDaoTranslate();
            translate.TranslateComplete(new MemoryStream(Encoding.UTF8.GetBytes(reply)));
            return translate.ssyResult;
        }

        [Fact]
        public void ParagraphThenEachExplainOnItsOwnLine()
        {
            // With a basic section the paragraph comes first and each ex follows after "\r\n".
            // Without one only the paragraph is given.
            Assert.Equal("你好\r\nint. 喂\r\nn. 问候", Parse("<youdao-fanyi><translation><paragraph>你好</paragraph></translation><basic><explains><ex>int. 喂</ex><ex>n. 问候</ex></explains></basic></youdao-fanyi>"));
            Assert.Equal("你好 世界", Parse("<youdao-fanyi><translation><paragraph>你好 世界</paragraph></translation></youdao-fanyi>"));
        }

        [Fact]
        public void NoTranslationGivesTheBuildsNoResultMessage()
        {
            try
            {
                AppResource.Culture = CultureInfo.InvariantCulture;
                Assert.Equal("随手译", AppResource.AppName);
                Assert.Equal("原文输入有误，查无结果", Parse("<youdao-fanyi/>"));

                AppResource.Culture = new CultureInfo("en-US");
                Assert.Equal("FreeTranslating", AppResource.AppName);
                Assert.Equal("No result. Please check your input field", Parse("<youdao-fanyi/>"));
            }
            finally
            {
                // This is restored in finally, so later tests that expect the Chinese messages
                // still get the invariant culture when an assertion fails.
                AppResource.Culture = CultureInfo.InvariantCulture;
            }
        }
    }
}
