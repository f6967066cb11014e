using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Iesi.Collections.Generic;
using Pridavex.Utilities;
using Pridavex.Utilities.Conversion;
using Pridavex.Utilities.Memoization;
using Pridavex.Utilities.Value;
using Xunit;

namespace Pridavex.Tests.P020
{
    public class KonvertTests
    {
        [Fact]
        public void CollectionGoesToDelimitedTextAndBack()
        {
            Assert.Equal("exe;bat", Konvert.ToDelimitedString(new List<string> { "exe", "bat" }));
            Assert.Equal(new[] { "bat", "exe" }, Konvert.ToCollection(" exe,bat; ", typeof(HashedSet<string>)).OrderBy(x => x));
            ICollection<string> sorted = Konvert.ToCollection("b;a", typeof(Iesi.Collections.Generic.ISet<string>));
            Assert.IsType<Iesi.Collections.Generic.SortedSet<string>>(sorted);
            Assert.Equal(new[] { "a", "b" }, sorted);
        }

        [Fact]
        public void EveryEmptyEntryIsDropped()
        {
            Assert.Equal(new[] { "a", "b" }, Konvert.ToCollection("a;;b;", typeof(List<string>)));
        }

        [Theory]
        [InlineData(typeof(List<int>))]
        [InlineData(typeof(IList<string>))]
        public void TargetsThatCannotHoldTheStringsAreRejected(Type target)
        {
            Assert.Throws<Exception>(() => Konvert.ToCollection("a", target));
        }
    }

    public class TamperProofValueTests
    {
        private static string Write(long value)
        {
            var text = new StringWriter();
            using (XmlWriter w = XmlWriter.Create(text))
            {
                new TamperProofValue<long> { Value = value }.WriteXml(w);
            }
            return text.ToString();
        }

        private static TamperProofValue<long> Read(string xml)
        {
            var tpv = new TamperProofValue<long>();
            tpv.ReadXml(XmlReader.Create(new StringReader(xml)));
            return tpv;
        }

        [Fact]
        public void WrittenValueReadsBackValid()
        {
            TamperProofValue<long> read = Read(Write(365));
            Assert.Equal(365L, read.Value);
            Assert.True(read.IsValid);
        }

        [Fact]
        public void EditedValueIsNotValid()
        {
            TamperProofValue<long> read = Read(Write(365).Replace("Value=\"365\"", "Value=\"1\""));
            Assert.Equal(1L, read.Value);
            Assert.False(read.IsValid);
        }
    }

    public class SingleGlobalInstanceTests
    {
        [Fact]
        public void ActionRunsOnlyWhenNoOtherHolderHasTheMutex()
        {
            string id = "P020-" + Guid.NewGuid();
            int runs = 0;
            new SingleGlobalInstance(id, "busy").Execute(() => runs++);
            Assert.Equal(1, runs);

            using (var held = new ManualResetEvent(false))
            using (var release = new ManualResetEvent(false))
            {
                var holder = new Thread(() => new SingleGlobalInstance(id, "busy").Execute(() => { held.Set(); release.WaitOne(); }));
                holder.Start();
                held.WaitOne();
                new SingleGlobalInstance(id, "busy").Execute(() => runs++);
                release.Set();
                holder.Join();
            }
            Assert.Equal(1, runs);
        }
    }

    public class MemoizeTests
    {
        [Fact]
        public void FunctionIsCalledOncePerArgument()
        {
            int calls = 0;
            Func<int> answer = new Func<int>(() => ++calls).Memoize();
            Assert.Equal(1, answer());
            Assert.Equal(1, answer());

            Func<int, int> square = new Func<int, int>(x => { calls++; return x * x; }).Memoize();
            Assert.Equal(9, square(3));
            Assert.Equal(9, square(3));
            Assert.Equal(16, square(4));
            Assert.Equal(3, calls);
        }

        [Fact]
        public void AFailedFirstCallIsNotRemembered()
        {
            int calls = 0;
            Func<int> answer = new Func<int>(() => { if (++calls == 1) throw new InvalidOperationException(); return 42; }).Memoize();
            Assert.Throws<InvalidOperationException>(() => answer());
            Assert.Equal(42, answer());
        }
    }
}
