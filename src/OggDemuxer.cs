using System;
using System.Collections.Generic;

namespace Syviria
{
    /// <summary>
    /// Demuxes Ogg-wrapped Opus audio streams into raw Opus packets.
    /// Handles Ogg header parsing and packet segmentation.
    /// </summary>
    public class OggDemuxer
    {
        private static readonly byte[] OggMagic = { 0x4F, 0x67, 0x67, 0x53 }; // "OggS"

        private byte[] _buffer = Array.Empty<byte>();
        private int _packetsEmitted = 0;

        /// <summary>
        /// Feed Ogg page data into the demuxer and receive parsed raw Opus packets.
        /// Skips OpusHead (first packet) and OpusTags (second packet).
        /// Returns empty list until enough data has been accumulated.
        /// </summary>
        public List<byte[]> AddData(byte[] data)
        {
            var packets = new List<byte[]>();

            // Append new data to buffer
            byte[] newBuffer = new byte[_buffer.Length + data.Length];
            Array.Copy(_buffer, 0, newBuffer, 0, _buffer.Length);
            Array.Copy(data, 0, newBuffer, _buffer.Length, data.Length);
            _buffer = newBuffer;

            while (true)
            {
                // Find OggS capture pattern
                int magicIndex = FindMagic(_buffer, 0);
                // Every Ogg page header is 27 bytes, and byte 26 is the segment count, so stop
                // until the whole fixed header is buffered.
                if (magicIndex < 0 || _buffer.Length - magicIndex < 27)
                    break;

                // Parse page header
                int segmentCount = _buffer[magicIndex + 26];
                int segmentTableStart = magicIndex + 27;
                // The segment table (one lacing byte per segment) must also be buffered before the
                // payload length can be summed.
                if (_buffer.Length - magicIndex < 27 + segmentCount)
                    break;

                // Calculate payload length
                int payloadLength = 0;
                // Payload length is the sum of the lacing values. For example, 255, 255, 10 gives
                // 520 bytes.
                for (int i = 0; i < segmentCount; i++)
                    payloadLength += _buffer[segmentTableStart + i];

                int payloadStart = segmentTableStart + segmentCount;
                int pageEnd = payloadStart + payloadLength;

                if (_buffer.Length < pageEnd)
                    break;

                // Extract packets using segment table
                int currentPayloadOffset = payloadStart;
                int currentPacketSize = 0;

                for (int i = 0; i < segmentCount; i++)
                {
                    byte lacingValue = _buffer[segmentTableStart + i];
                    currentPacketSize += lacingValue;

                    // A lacing value of 255 means the packet continues in the next segment. Any
                    // smaller value ends it, so 255, 255, 10 forms one 520-byte packet.
                    if (lacingValue < 255)
                    {
                        // End of packet
                        if (currentPacketSize > 0)
                        {
                            // Skip OpusHead (first packet) and OpusTags (second packet)
                            if (_packetsEmitted >= 2)
                            {
                                byte[] packet = new byte[currentPacketSize];
                                Array.Copy(_buffer, currentPayloadOffset, packet, 0, currentPacketSize);
                                packets.Add(packet);
                            }
                            // Only non-empty packets are counted, so the first two non-empty
                            // packets of the stream are the ones withheld.
                            _packetsEmitted++;
                        }
                        currentPayloadOffset += currentPacketSize;
                        currentPacketSize = 0;
                    }
                }

                // Discard consumed data
                byte[] remaining = new byte[_buffer.Length - pageEnd];
                Array.Copy(_buffer, pageEnd, remaining, 0, remaining.Length);
                _buffer = remaining;
            }

            return packets;
        }

        public void Reset()
        {
            _buffer = Array.Empty<byte>();
            // Clearing the counter makes the next stream's two header packets get skipped again.
            _packetsEmitted = 0;
        }

        private static int FindMagic(byte[] buffer, int startIndex)
        {
            // The bound keeps the 4-byte comparison inside the array.
            for (int i = startIndex; i <= buffer.Length - 4; i++)
            {
                if (buffer[i] == OggMagic[0] && buffer[i + 1] == OggMagic[1] &&
                    buffer[i + 2] == OggMagic[2] && buffer[i + 3] == OggMagic[3])
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
