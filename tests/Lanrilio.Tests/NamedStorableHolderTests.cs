/*
 * Checks that a holder made from a named storable records its assembly-qualified type and can
 * rebuild it, and that Update replaces both the stored object and the holder's Name.
 */
using System;
using System.Runtime.Serialization;
using Xunit;

namespace Lanrilio.Tests
{
    [Serializable]
    public class Template : NamedStorable
    {
        public Template(string name) : base(name) { }

        /// <summary>
        /// This SerializationInfo constructor is the one the serializer calls when Deserialize
        /// rebuilds a Template.
        /// </summary>
        public Template(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    public class NamedStorableHolderTests
    {
        [Fact]
        public void HolderKeepsTheStorableAndItsType()
        {
            var holder = NamedStorableHolder.CreateNew(new Template("first"));

            Assert.Equal(typeof(Template).AssemblyQualifiedName, holder.Type);
            Assert.Equal("first", holder.Deserialize<Template>().Name);

            holder.Update(new Template("second"));
            Assert.Equal("second", holder.Name);
            Assert.Equal("second", holder.Deserialize<Template>().Name);
        }
    }
}
