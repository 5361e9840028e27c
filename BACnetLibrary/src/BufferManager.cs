/*
 * Carves one large byte array into fixed-size segments and hands them out in order to socket
 * operations, so many operations share a single allocation.
 */
using System;


// The Following is from MSDN: SocketAsyncEventArgs Class

namespace BACnetLibrary
{
    // This class creates a single large buffer which can be divided up 
    // and assigned to SocketAsyncEventArgs objects for use with each 
    // socket I/O operation.  
    // This enables buffers to be easily reused and guards against 
    // fragmenting heap memory. 
    // 
    // The operations exposed on the BufferManager class are not thread safe.
    public class BufferManager
    {
        readonly byte[] buffer;              // the underlying byte array maintained by the Buffer Manager.
        readonly int segmentSize;
        int nextOffset;

        // Constructs the buffer pool 
        public BufferManager(int segmentSize, int numSegments)
        {
            this.segmentSize = segmentSize;
            this.buffer = new byte[segmentSize * numSegments];
        }

        /// <summary>
        /// Segments are given out front to back and never taken back. With segmentSize 1024 and
        /// numSegments 2, the first two calls get offsets 0 and 1024, and the third throws because
        /// 2048 + 1024 exceeds the 2048-byte array.
        /// </summary>
        public void AssignSegment(System.Net.Sockets.SocketAsyncEventArgs e)
        {
            if ((nextOffset + segmentSize) > buffer.Length)
            {
                throw new IndexOutOfRangeException("Buffer exhausted");
            }

            e.SetBuffer(buffer, nextOffset, segmentSize);
            nextOffset += segmentSize;
        }
    }
}
