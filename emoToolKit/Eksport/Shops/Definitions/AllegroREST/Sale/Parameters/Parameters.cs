/*
 * Describes the parameters a category defines. Each Parameter has a type, an optional dictionary
 * of allowed values, restrictions and options. Its requiredIf part lists other parameters whose
 * chosen values make this one required.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Parameters
{
    /// <summary>Parametry kategorii (GET sale/categories/{id}/parameters).</summary>
    public class Rootobject
    {
        public Parameter[] parameters { get; set; }
    }

    public class Parameter
    {
        public string id { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public bool required { get; set; }
        public bool requiredForProduct { get; set; }
        public string unit { get; set; }
        /// <summary>
        /// Each dictionary entry pairs the id an offer refers to with the value shown for it.
        /// </summary>
        public Dictionary[] dictionary { get; set; }
        public Restrictions restrictions { get; set; }
        public Options options { get; set; }
        /// <summary>
        /// Each entry names another parameter by id, together with the value ids of that parameter
        /// that trigger the condition.
        /// </summary>
        public Requiredif requiredIf { get; set; }
    }

    public class Requiredif
    {
        public Parameterswithvalue[] parametersWithValue { get; set; }
    }

    public class Parameterswithvalue
    {
        public string id { get; set; }
        /// <summary>
        /// A match on any one of these ids is enough for its entry.
        /// </summary>
        public string[] oneOfValueIds { get; set; }
    }

    public class Dictionary
    {
        public string id { get; set; }
        public string value { get; set; }
    }

    public class Restrictions
    {
        /// <summary>
        /// Not nullable, so this reads as false when the response leaves it out.
        /// </summary>
        public bool multipleChoices { get; set; }
    }

    public class Options
    {
        public bool variantsAllowed { get; set; }
        public bool variantsEqual { get; set; }
        public string ambiguousValueId { get; set; }
        public string dependsOnParameterId { get; set; }
        /// <summary>
        /// This is the only nullable flag among the options, so an absent describesProduct stays
        /// null rather than false.
        /// </summary>
        public bool? describesProduct { get; set; }
        public bool customValuesEnabled { get; set; }
    }
}
