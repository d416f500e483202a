/*
 * Stores a type name and creates a new instance of that type on each CreateInstance call, through
 * its public parameterless constructor.
 */
using System;

namespace SmartAudio.Core
{
    /// <summary>
    /// Names a handler's type by its assembly-qualified name
    /// </summary>
    public class HandlerDescriptor
    {
        private string _typeName;

        #region HandlerDescriptor ()
        public HandlerDescriptor(string typeName)
        {
            _typeName = typeName;
        }
        #endregion

        #region CreateInstance ()
        public object CreateInstance()
        {
            // Passing true makes an unresolvable name throw TypeLoadException rather than return
            // null.
            Type type = Type.GetType(_typeName, true);
            return Activator.CreateInstance(type);
        }
        #endregion
    }
}
