/*
 * Connects the ByteParser extension methods to the IProtocolSerializer interface. Each method
 * forwards to one extension call on the DTO, object or byte array. BaseContainer registers this
 * type in the container and also passes an instance to Serializer.Init.
 */
using System;
using Sellerix.ByteParser;
using Sellerix.ByteParser.DataTypes;
using Sellerix.ByteParser.Extensions;
using Sellerix.Protocol.Types.Interfaces;
using Sellerix.Types.Interfaces;

namespace Sellerix.LoadTest.Base.Protocol
{
    /// <summary>
    /// This is the BinaryProtocolSerializer that will be using the SellerixByteParser to Serialize and Deserialize T, byte[], object!!!
    /// </summary>
    public class BinaryProtocolSerializer : IProtocolSerializer
    {
        public string ToString<T>(T t) where T : IBaseDTO
        {
            return t.IBaseDTOToString();
        }

        public byte[] Serialize<T>(T t) where T : IBaseDTO
        {
            return t.ToBytes();
        }

        /// <summary>
        /// The non-generic overloads take the Type at run time, for callers that only hold an
        /// object and a System.Type.
        /// </summary>
        public byte[] Serialize(object obj, Type type)
        {
            return obj.ToBytes(type);
        }

        public T Deserialize<T>(byte[] bytes) where T : IBaseDTO
        {
            return bytes.ToDataType<T>();
        }

        public object Deserialize(byte[] bytes, Type type)
        {
            return bytes.ToDataType(type);
        }
    }
}
