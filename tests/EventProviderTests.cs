using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

namespace PMXMLX11.Tests
{
    public class EventProviderTests
    {
        // The provider is internal: a runtime finds it through the attribute on the event interface.
        internal static __XMLCheck_Event CreateProvider(object objWithEvents)
        {
            var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
                typeof(__XMLCheck_Event), typeof(ComEventInterfaceAttribute));
            return (__XMLCheck_Event)Activator.CreateInstance(attribute.EventProvider, objWithEvents);
        }

        [Fact]
        public void ProviderRefusesAnObjectThatIsNoConnectionPointContainer()
        {
            var error = Assert.Throws<TargetInvocationException>(() => CreateProvider(new object()));
            Assert.IsType<InvalidCastException>(error.InnerException);
        }
    }
}
