/*
 * User exception carrying code -1 and the free-version message from the project resources.
 */
using UserExceptionClassLibrary;

namespace FreeVersionExceptionClassLibrary
{
    public class FreeVersionException : UserException
    {
        public FreeVersionException() : 
            base (-1, Project.Properties.Resources.ThisProductIsFreeVersion)
        {
        }
    }
}
