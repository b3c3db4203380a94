/*
 * Copies the elements of an untyped ArrayList that are of type T into a new List<T>, in their
 * original order. Nulls and elements of other types are left out.
 */
namespace ValroRo.SiteModel
{
    using System.Collections;
    using System.Collections.Generic;

    public class ListTransformator<T>
    {
        public static List<T> Transform(ArrayList _array)
        {
            List<T> temp = new List<T>();
            foreach (object o in _array)
            {
                if (o is T)
                {
                    temp.Add((T)o);
                }
            }

            return temp;
        }
    }
}
