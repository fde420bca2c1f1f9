/*
 * Checks that JsonParse.Parse fills a SubCategory from a UTF-8 JSON reply read off a stream,
 * including its nested trans_result array, and that the string constructJsonString builds from
 * that object parses back to the same values.
 */
using System.IO;
using System.Text;
using Xunit;

namespace SuiShouYi
{
    public class JsonParseTests
    {
        [Fact]
        public void ParseReadsAReplyAndConstructJsonStringRoundTrips()
        {
            string reply = "{\"error_code\":\"0\",\"from\":\"en\",\"to\":\"zh\",\"trans_result\":[{\"src\":\"hello\",\"dst\":\"你好\"},{\"src\":\"world\",\"dst\":\"世界\"}]}";
            // The reply holds Chinese text, so it goes in as UTF-8 bytes; the dst assertions show
            // Parse decodes it unchanged.
            SubCategory parsed = JsonParse.Parse<SubCategory>(new MemoryStream(Encoding.UTF8.GetBytes(reply)));
            Assert.Equal("0", parsed.error_code);
            Assert.Equal("en", parsed.from);
            Assert.Equal("zh", parsed.to);
            Assert.Equal(2, parsed.trans_result.Length);
            Assert.Equal("world", parsed.trans_result[1].src);
            Assert.Equal("世界", parsed.trans_result[1].dst);

            // Serializing and parsing again must keep the source language and both non-ASCII dst
            // values in array order.
            string json = JsonParse.constructJsonString(parsed);
            SubCategory again = JsonParse.Parse<SubCategory>(new MemoryStream(Encoding.UTF8.GetBytes(json)));
            Assert.Equal("en", again.from);
            Assert.Equal("你好", again.trans_result[0].dst);
            Assert.Equal("世界", again.trans_result[1].dst);
        }
    }
}
