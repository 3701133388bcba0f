/*
 * Object model written to JSON by Newtonsoft as
 * {"sections":[{"items":[{"type","content","url"}]}]}. The constructors create empty lists, so a
 * new description or section serializes as an empty array instead of null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace objekty.Allegro
{
    public class NewDescription
    {
        public List<Section> sections { get; set; }

        public NewDescription()
        {
            sections = new List<Section>();
        }

        public class Section
        {
            public List<Item> items { get; set; }

            public Section()
            {
                items = new List<Item>();
            }
        }

        public class Item
        {
            /// <summary>
            /// Null values are left out of the JSON, so an item with only type and content set
            /// produces no "url" key.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string type { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string content { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string url { get; set; }

            public Item()
            {

            }
        }
    }
}
