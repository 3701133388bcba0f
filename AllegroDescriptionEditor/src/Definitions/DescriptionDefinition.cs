/*
 * Holds a description record as an id, a name and a text, with plain get/set properties over
 * private fields and no checks.
 */
namespace AllegroDescriptionEditor.Definitions
{
    public class DescriptionDefinition
    {
        private long id;
        private string name;
        private string description;
        public long Id { get => id; set => id = value; }
        public string Name { get => name; set => name = value; }
        public string Description { get => description; set => description = value; }

        public DescriptionDefinition()
        {
        }
    }
}
