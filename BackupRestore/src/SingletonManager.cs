using ValroRo.BusinessObjects;

namespace BackupRestore
{
    public static class SingletonManager
    {
        private static IRenveZo renveZo;
        public static IRenveZo RenveZo
        {
            get
            {
                // Created lazily on first read and then reused. The null check is not locked, so
                // two threads reading first at once could each create an instance.
                if (renveZo == null)
                {
                    renveZo = new ValroRo.BusinessObjects.RenveZo();
                }
                return renveZo;
            }
        }
    }
}
