/*
 * Gives the application one shared project object, which is created on the first read of Project
 * and returned by every later read.
 */
using ValroRo.BusinessObjects;

namespace BackupRestore
{
    public static class SingletonManager
    {
        private static IProject project;
        public static IProject Project
        {
            get
            {
                if (project == null)
                {
                    project = new ValroRo.BusinessObjects.Project();
                }
                return project;
            }
        }
    }
}
