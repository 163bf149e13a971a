/*
 * Decodes a field description from its first six bytes as three ushorts in the machine's byte
 * order: on little-endian hardware 10 00 00 00 FF 00 gives Size 16, Minimum 0, Maximum 255. An
 * array shorter than six bytes makes BitConverter throw.
 */
using System;

namespace Gardenor.Otd.Client
{
    public class FieldInformation
    {
        public ushort Size { get; private set; }

        public ushort Minimum { get; private set; }

        public ushort Maximum { get; private set; }

        public static FieldInformation FromBytes(byte[] data)
        {
            return new FieldInformation
            {
                Size = BitConverter.ToUInt16(data, 0),
                Minimum = BitConverter.ToUInt16(data, 2),
                Maximum = BitConverter.ToUInt16(data, 4),
            };
        }
    }
}
