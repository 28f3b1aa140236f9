/*
 * Small tests of base-library pieces: the base types of an exception, a call context bound to one
 * thread while a CallContextSetting is in scope, mapping an object into a struct logging
 * parameter, and a comparer that matches property values by name alone.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Shared.Interfaces.Property;
using Raldano.CallContext;
using Raldano.CallContext.Clients;
using Raldano.Exceptions;
using Raldano.Exceptions.Infrastructure;
using Raldano.Logging;
using Raldano.Logging.MessageItems;
using Xunit;

namespace Base.Tests
{
    public class LeafTests
    {
        [Fact]
        public void ExceptionsCarryTheirMessageAndFallUnderTheirBase()
        {
            // The exception must keep its message and derive from both InfrastructureException and
            // BaseException.
            var error = new RemoteCallFailedException("call failed");

            Assert.Equal("call failed", error.Message);
            Assert.IsAssignableFrom<InfrastructureException>(error);
            Assert.IsAssignableFrom<BaseException>(error);
        }

        [Fact]
        public void CallContextSettingHoldsTheCallDataOnItsThreadUntilDisposed()
        {
            using (new CallContextSetting(new PublicCallContextData("trace", "transaction")))
            {
                var data = CallContextStore.Instance.Data;
                Assert.Equal("trace", data.TraceId);
                Assert.Equal("transaction", data.TransactionId);
                // Both counters are read from the same data instance. The depth call still reports
                // a counter of 0 after the counter call returned 1.
                Assert.Equal(1, data.IncrementCallstackCounter().CallstackCounter);
                Assert.Equal(0, data.IncrementCallstackDepth().CallstackCounter);
                // The variable starts non-null, so the null seen after Join shows the other thread
                // read no call data and wrote null.
                CallContextData otherThreadData = data;
                var otherThread = new Thread(() => otherThreadData = CallContextStore.Instance.Data);
                otherThread.Start();
                otherThread.Join();
                Assert.Null(otherThreadData);
            }

            // Once the setting is disposed, the current thread has no call data either.
            Assert.Null(CallContextStore.Instance.Data);
        }

        private class Reading
        {
            public int Count { get; set; }
            public Severity Level { get; set; }
            public string Label { get; set; }
            public Reading Inner { get; set; }
        }

        [Fact]
        public void StructParamHoldsTheMappedObjectAndParamsRefuseTheWrongType()
        {
            // Label is null and Inner is left unset. The mapped items are Count, Level and Label,
            // in declaration order.
            var mapped = new LoggingStructMapper().Map(new Reading { Count = 3, Level = Severity.Error, Label = null });
            var param = new StructParam("reading", mapped);

            Assert.Equal(MessageType.StructParam, param.Type);
            Assert.Equal(new[] { "Count", "Level", "Label" }, mapped.Items.Select(i => i.Name));
            // Items[1] is Level. The enum is stored as its numeric value with item type Int.
            Assert.Equal(3, mapped.Items[1].Value);
            Assert.Equal(LoggingStructItemType.Int, mapped.Items[1].Type);
            // The literal 5 is an int, so a UIntParam refuses it.
            Assert.Throws<IncorrectParamTypeException>(() => new UIntParam("count", 5));
            // A StructParam refuses an object that has not gone through LoggingStructMapper.
            Assert.Throws<IncorrectParamTypeException>(() => new StructParam("reading", new Reading()));
        }

        [Fact]
        public void PropertyValuesCompareByNameOnly()
        {
            // The two values share the name "Exposure" but differ in label and value, and the name
            // comparer still makes them one set element.
            var set = new HashSet<IPropertyValue2>(PropertyValueNameComparer.Instance)
            {
                PropertyValue2.Create("Exposure", "Exposure time", 1.5),
                PropertyValue2.Create("Exposure", "Other label", 7),
            };

            Assert.Single(set);
            // The comparer returns false even when both arguments are null.
            Assert.False(PropertyValueNameComparer.Instance.Equals(null, null));
        }
    }
}
