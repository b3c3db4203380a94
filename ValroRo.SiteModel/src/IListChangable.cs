/*
 * Declares one parameterless ListChanged callback for implementing types to supply.
 */
namespace ValroRo.SiteModel
{
    public interface IListChangable
    {
        void ListChanged();
    }
}
