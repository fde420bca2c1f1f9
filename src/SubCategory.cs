/*
 * Data shapes for a JSON translation reply, whose property names serve as the JSON keys.
 * SubCategory holds error fields, the language pair and an array of source/destination pairs.
 */
using System.Linq;

namespace SuiShouYi
{
    public class SubCategoryItem
    {
        public string src { get; set; }
        public string dst { get; set; }
        
    }

    public class SubCategory
    {
        public string error_code { get; set; } 
        public string error_msg { get; set; } 
        public string from { get; set; }
        public string to { get; set; }
        public SubCategoryItem[] trans_result { get; set; }
    }
}
