/*
 * Holds three settable strings, an id, a name and a description, which the only constructor
 * requires together; there is no parameterless constructor.
 */
namespace Eltaria.DataObject.MicrosoftTeams
{
    public class MicrosoftTeamSdo
    {
        public MicrosoftTeamSdo(string id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
