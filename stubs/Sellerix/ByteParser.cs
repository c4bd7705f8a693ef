// Stand-ins for the maker's Sellerix.Types and Sellerix.ByteParser packages, which no registry here
// serves: a DTO's bytes are the UTF-8 JSON of its public properties and fields (System.Text.Json).
using System;
using System.Text.Json;
using Sellerix.ByteParser.Extensions;
using Sellerix.Types.Interfaces;

namespace Sellerix.Types.Interfaces
{
    /// <summary>
    /// Marks a data transfer object.
    /// </summary>
    public interface IBaseDTO
    {
    }
}

namespace Sellerix.ByteParser.Extensions
{
    public static class BytesExtensions
    {
        internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        public static byte[] ToBytes<T>(this T dto) where T : IBaseDTO
        {
            return dto.ToBytes(dto.GetType());
        }

        public static byte[] ToBytes(this object obj, Type type)
        {
            return JsonSerializer.SerializeToUtf8Bytes(obj, type, Options);
        }

        /// <summary>
        /// The DTO's values as JSON text.
        /// </summary>
        public static string IBaseDTOToString(this IBaseDTO dto)
        {
            return JsonSerializer.Serialize(dto, dto.GetType(), Options);
        }
    }
}

namespace Sellerix.ByteParser.DataTypes
{
    public static class DataTypeExtensions
    {
        public static T ToDataType<T>(this byte[] bytes) where T : IBaseDTO
        {
            return (T)bytes.ToDataType(typeof(T));
        }

        public static object ToDataType(this byte[] bytes, Type type)
        {
            return JsonSerializer.Deserialize(bytes, type, BytesExtensions.Options);
        }
    }
}
