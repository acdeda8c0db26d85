using System.Xml.Serialization;
using Xunit;

namespace Lanrilio.Elemental.Katana.Tests
{
    public class SerializerTests
    {
        [Theory]
        [InlineData(typeof(V14.Socket.Message))]
        [InlineData(typeof(V15.Socket.Message))]
        [InlineData(typeof(V152.Socket.Message))]
        [InlineData(typeof(V16.Socket.Message))]
        [InlineData(typeof(V17.Socket.Message))]
        [InlineData(typeof(V18.Socket.Message))]
        [InlineData(typeof(V14.Result.Scans))]
        [InlineData(typeof(V15.Result.Scans))]
        public void Serializer(System.Type t)
        {
            new XmlSerializer(t);
        }
    }
}
