/*
 * Checks that ModuleLoadExceptionHandlerException prints its message together with both the inner
 * and the nested exception. It also checks that writing the exception to SerializationInfo and
 * rebuilding it through its non-public serialization constructor restores the message, the inner
 * exception and the nested exception with its type.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using CrtImplementationDetails;
using Xunit;

namespace Welberix.Search.Core.Tests
{
    public class ModuleLoadExceptionTests
    {
        [Fact]
        public void ToStringShowsBothExceptionsAndSerializationRestoresThem()
        {
            var ex = new ModuleLoadExceptionHandlerException( "load failed",
                new ArgumentException( "primary" ), new InvalidOperationException( "nested" ) );

            string text = ex.ToString();
            Assert.Contains( "CrtImplementationDetails.ModuleLoadExceptionHandlerException: load failed", text );
            Assert.Matches( "primary exception ---\nSystem.ArgumentException: primary", text );
            Assert.Matches( "nested exception ---\nSystem.InvalidOperationException: nested", text );

#pragma warning disable SYSLIB0050, SYSLIB0051
            // The serialization APIs are obsolete, hence the suppressed warnings; GetObjectData
            // fills info directly, with no formatter involved.
            var info = new SerializationInfo( typeof( ModuleLoadExceptionHandlerException ), new FormatterConverter() );
            var context = new StreamingContext();
            ex.GetObjectData( info, context );
#pragma warning restore SYSLIB0050, SYSLIB0051
            // Reflection reaches the non-public constructor that serialization uses.
            var copy = (ModuleLoadExceptionHandlerException)Activator.CreateInstance( typeof( ModuleLoadExceptionHandlerException ),
                BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { info, context }, null );

            Assert.Equal( "load failed", copy.Message );
            Assert.Equal( "primary", copy.InnerException.Message );
            Assert.IsType<InvalidOperationException>( copy.NestedException );
            Assert.Equal( "nested", copy.NestedException.Message );
        }
    }
}
