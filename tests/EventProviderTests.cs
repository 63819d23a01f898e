/*
 * Checks how the event provider for XMLCheck adds, removes and drops handlers. xUnit builds a new
 * instance of the class for each test, so each test gets its own XMLCheck and provider and its
 * counters start at zero. The handlers count calls to Finish, which RaiseFinish triggers through
 * Start, and the asserts compare those counts.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

namespace PMXMLX11.Tests
{
    /// <summary>
    /// The rules of __XMLCheck_EventProvider, on a real XMLCheck from the stand-in in stubs/.
    /// </summary>
    public class EventProviderTests
    {
        // The provider is internal: a runtime finds it through the attribute on the event interface.
        internal static __XMLCheck_Event CreateProvider(object objWithEvents)
        {
            // The provider type is read from the ComEventInterface attribute and built by
            // reflection with the object as its one argument, so an exception from its constructor
            // arrives wrapped in TargetInvocationException.
            var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
                typeof(__XMLCheck_Event), typeof(ComEventInterfaceAttribute));
            return (__XMLCheck_Event)Activator.CreateInstance(attribute.EventProvider, objWithEvents);
        }

        readonly XMLCheck check = new XMLCheck();
        readonly __XMLCheck_Event provider;
        int first, second;
        /// <summary>
        /// Kept in fields so each removal passes the very delegate that was added.
        /// </summary>
        readonly __XMLCheck_FinishEventHandler firstHandler, secondHandler;

        public EventProviderTests()
        {
            provider = CreateProvider(check);
            firstHandler = () => first++;
            secondHandler = () => second++;
        }

        void RaiseFinish()
        {
            check.Start("", null);
        }

        [Fact]
        public void ProviderRefusesAnObjectThatIsNoConnectionPointContainer()
        {
            // A plain object makes the provider's constructor throw InvalidCastException, which
            // reflection wraps.
            var error = Assert.Throws<TargetInvocationException>(() => CreateProvider(new object()));
            Assert.IsType<InvalidCastException>(error.InnerException);
        }

        [Fact]
        public void RemovingAHandlerStopsItAndLeavesTheOthers()
        {
            provider.Finish += firstHandler;
            provider.Finish += secondHandler;
            provider.Finish -= firstHandler;
            RaiseFinish();
            Assert.Equal(0, first);
            Assert.Equal(1, second);
        }

        [Fact]
        public void AHandlerAddedTwiceMustBeRemovedTwice()
        {
            provider.Finish += firstHandler;
            // Two additions count twice per raise: 2 after the first raise, 3 after one removal,
            // and still 3 after the second removal.
            provider.Finish += firstHandler;
            RaiseFinish();
            Assert.Equal(2, first);
            provider.Finish -= firstHandler;
            RaiseFinish();
            Assert.Equal(3, first);
            provider.Finish -= firstHandler;
            RaiseFinish();
            Assert.Equal(3, first);
        }

        [Fact]
        public void RemovingAHandlerThatWasNeverAddedDoesNothing()
        {
            // Both removals of the absent handler do nothing, leaving second at 1 after one raise.
            provider.Finish -= firstHandler;
            provider.Finish += secondHandler;
            provider.Finish -= firstHandler;
            RaiseFinish();
            Assert.Equal(1, second);
        }

        [Fact]
        public void AddingAgainAfterTheLastHandlerWasRemovedReconnects()
        {
            provider.Finish += firstHandler;
            // Removing the only handler and then adding it again must still deliver Finish once.
            provider.Finish -= firstHandler;
            provider.Finish += firstHandler;
            RaiseFinish();
            Assert.Equal(1, first);
        }

        [Fact]
        public void DisposingTheProviderDisconnectsItsHandlers()
        {
            provider.Finish += firstHandler;
            ((IDisposable)provider).Dispose();
            // After Dispose, the raise reaches no handler.
            RaiseFinish();
            Assert.Equal(0, first);
        }
    }
}
