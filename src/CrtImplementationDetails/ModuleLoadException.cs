using System;
using System.Runtime.Serialization;
namespace CrtImplementationDetails {
    /// <summary>
    /// Raised when the module fails to load; base of ModuleLoadExceptionHandlerException.
    /// </summary>
    [Serializable]
    internal class ModuleLoadException : Exception {
        #region Constructors and Destructors
        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base (info, context) 
        {
        }
        
        public ModuleLoadException(string message, Exception innerException) : base (message, innerException) 
        {
        }
        #endregion
    }
}
