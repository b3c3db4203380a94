/*
 * Contract for loading and saving one object of type T under a given root path.
 */
using ValroRo.BusinessObjects.Helpers;

namespace ValroRo.BusinessObjects.DAO
{
    public interface ICommonDAO<T>
    {
        T Load(string _pathToTemporaryRoot);
        void Save(T obj, string _pathToTemporaryRoot);
    }
}
