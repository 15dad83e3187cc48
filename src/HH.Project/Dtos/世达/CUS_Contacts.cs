/*
 * Row shape for a contact: a numeric id and its display name.
 */
namespace HH.Project.Dtos.世达
{
    public class CUS_Contacts
    {
        public decimal Id { get; set; }
        public string Name { get; set; }
    }
}
