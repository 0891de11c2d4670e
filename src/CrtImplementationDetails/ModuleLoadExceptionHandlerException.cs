/*
 * Defines a module-load exception that carries a second, nested exception alongside its inner
 * exception. Both constructors set NestedException. GetObjectData writes it under the key
 * "NestedException", and the serialization constructor reads that same key back, so the two
 * strings must stay identical. ToString renders the type, message, inner text and nested text as
 * one marked block.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
namespace CrtImplementationDetails {
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException {
        #region Constants
        /// <summary>
        /// The placeholders are filled in this order: {0} is the runtime type, {1} the message, {2}
        /// the inner exception text and {3} the nested exception text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n" + "--- Start of primary exception ---\n{2}\n" +  "--- End of primary exception ---\n\n" +  "--- Start of nested exception ---\n{3}\n" +  "--- End of nested exception ---\n";
        #endregion
        
        #region Fields
#pragma warning disable 169
        private Exception m_nestedException;
#pragma warning restore 169
        #endregion
        
        #region Constructors and Destructors
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base (info, context) 
        {
            // If the key is absent from info, GetValue throws SerializationException.
            this.NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
            System.GC.KeepAlive(this);
        }
        
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : 
                base (message, innerException) 
        {
            this.NestedException = nestedException;
        }
        #endregion
        
        #region Properties
        public Exception NestedException
        {
            get 
            {
                return this.m_nestedException;
            }
            set 
            {
                this.m_nestedException = value;
            }
        }
        #endregion
        
        #region Methods
        public override string ToString() 
        {
            // A null inner or nested exception becomes an empty string, so its section still
            // prints, with nothing between its start and end markers.
            string innerText = (base.InnerException == null ? string.Empty : base.InnerException.ToString());
            string nestedText = (this.NestedException == null ? string.Empty : this.NestedException.ToString());
            string result = string.Format(formatString, base.GetType(), base.Message ?? string.Empty,
                innerText ?? string.Empty, nestedText ?? string.Empty);
            System.GC.KeepAlive(this);
            return result;
        }

        [System.Security.SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) 
        {
            base.GetObjectData(info, context);
            // The value is declared as Exception, which matches the cast in the serialization
            // constructor.
            info.AddValue("NestedException", this.NestedException, typeof(Exception));
            System.GC.KeepAlive(this);
        }
        #endregion
    }
}
