/*
 * Tests the firmware channel's framing of a request and its reading of a reply without a real
 * serial port. SendGetPacket swaps the SerialPort's private byte stream for a proxy and marks the
 * port open, then calls the channel's private SendGetPacket by reflection. The proxy records every
 * byte written and serves reads from a prepared reply. Each test then checks two things: the
 * written bytes against an expected frame, and the request buffer, which the call fills in place,
 * against the unescaped reply. The expected frames show 0x0F 0x0F as the start, 0x05 as the escape
 * prefix, 0x04 as the end, and a checksum that brings the payload sum to 0x100.
 */
using DALDARA.DeviceConnect;
using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Xunit;

namespace DALDARA.DeviceConnect.Tests
{
    /// <summary>
    /// The frame code writes and reads a SerialPort, which Mono cannot open on a pseudo-terminal, so
    /// the port's byte stream is replaced: writes are recorded, reads come from the given reply.
    /// </summary>
    public class FirmwareFrameTests
    {
        /// <summary>
        /// Every call made through this proxy's transparent proxy arrives at Invoke as a message,
        /// so no subclass of the stream type is needed.
        /// </summary>
        class PortStream : RealProxy
        {
            /// <summary>
            /// Holds every byte the channel writes, in order, for the assertions.
            /// </summary>
            public readonly MemoryStream Written = new MemoryStream();
            readonly MemoryStream _reply;

            public PortStream(Type streamType, byte[] reply) : base(streamType)
            {
                _reply = new MemoryStream(reply);
            }

            /// <summary>
            /// Only Write and Read are acted on; any other stream call returns null and does
            /// nothing. A Read returns the count from the reply MemoryStream, so once the reply is
            /// used up every further read returns 0.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = null;
                if (call.MethodName == "Write")
                    Written.Write((byte[])call.Args[0], (int)call.Args[1], (int)call.Args[2]);
                else if (call.MethodName == "Read")
                    result = _reply.Read((byte[])call.Args[0], (int)call.Args[1], (int)call.Args[2]);
                // No out arguments are returned; the caller's logical call context is passed back
                // with the result.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Data serves as both the request payload and the reply buffer, and the same array is
        /// returned. Stream is handed back so the caller can inspect what was written.
        /// </summary>
        static byte[] SendGetPacket(byte[] data, int numberOfBytesToSend, byte[] reply, out PortStream stream)
        {
            var port = new SerialPort("device");
            // The reflection depends on the runtime's SerialPort having private instance fields
            // named stream and is_open; if either is absent, GetField returns null and the helper
            // throws NullReferenceException.
            var streamField = typeof(SerialPort).GetField("stream", BindingFlags.NonPublic | BindingFlags.Instance);
            stream = new PortStream(streamField.FieldType, reply);
            streamField.SetValue(port, stream.GetTransparentProxy());
            // Without the open flag, SerialPort's Write and Read refuse to run on a closed port.
            typeof(SerialPort).GetField("is_open", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(port, true);

            // The channel is only the instance that the private method is invoked on; the prepared
            // port is passed to it explicitly.
            var channel = new FirmwareUpdatableSerialPortChannel("device", SerialPortSettings.FirmwareUpdateDefault);
            try
            {
                // The arguments are the port, the buffer, the payload length and 32, which equals
                // the buffer length every test uses.
                typeof(FirmwareUpdatableSerialPortChannel).GetMethod("SendGetPacket", BindingFlags.NonPublic | BindingFlags.Instance)
                                                          .Invoke(channel, new object[] { port, data, numberOfBytesToSend, 32 });
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the unwrapped exception so Assert.Throws sees DeviceConnectException
                // rather than TargetInvocationException.
                throw ex.InnerException;
            }
            return data;
        }

        [Fact]
        public void DmsRequestIsFramedAndEscapedReplyIsUnescaped()
        {
            var data = new byte[32];
            data[0] = 0x44; data[1] = 0x4D; data[2] = 0x53;
            // Unescaped after the 0x0F 0x0F start, the reply reads 31, 0F (from 05 0F), 32, 2C,
            // 42, 04 (from 05 04), 33, and then the unescaped 0x04 that ends the frame.
            var reply = new byte[] { 0x0F, 0x0F, 0x31, 0x05, 0x0F, 0x32, 0x2C, 0x42, 0x05, 0x04, 0x33, 0x04, 0x00 };

            SendGetPacket(data, 3, reply, out var stream);

            // The payload 0x44 + 0x4D + 0x53 = 0xE4, so the checksum is 0x100 − 0xE4 = 0x1C; none
            // of these bytes needs escaping.
            Assert.Equal(new byte[] { 0x0F, 0x0F, 0x44, 0x4D, 0x53, 0x1C, 0x04 }, stream.Written.ToArray());
            // The start bytes are not copied into the buffer, the escape bytes are removed, and
            // index 7 is checked as 0x00.
            Assert.Equal(new byte[] { 0x31, 0x0F, 0x32, 0x2C, 0x42, 0x04, 0x33, 0x00 }, new ArraySegment<byte>(data, 0, 8));
        }

        [Fact]
        public void FrameWithEscapedPayloadAndChecksumReadsBack()
        {
            // 0x0F + 0x04 + 0xE8 = 0xFB, so the checksum is 0x05 and is escaped as well.
            var payload = new byte[] { 0x0F, 0x04, 0xE8 };
            // Each of 0x0F, 0x04 and the checksum 0x05 is sent with a 0x05 in front, so three
            // payload bytes grow to ten frame bytes.
            var frame = new byte[] { 0x0F, 0x0F, 0x05, 0x0F, 0x05, 0x04, 0xE8, 0x05, 0x05, 0x04 };
            var data = new byte[32];
            payload.CopyTo(data, 0);

            // A 0x00 is appended after the frame's closing 0x04, the same way the first test's
            // reply ends.
            SendGetPacket(data, 3, Concat(frame, new byte[] { 0x00 }), out var stream);

            Assert.Equal(frame, stream.Written.ToArray());
            // The checksum sent before ETX is read back as the last data byte.
            Assert.Equal(new byte[] { 0x0F, 0x04, 0xE8, 0x05, 0x00 }, new ArraySegment<byte>(data, 0, 5));
        }

        [Fact]
        public void ReplyEndingBeforeEtxTimesOut()
        {
            // The reply has a start and one byte but no closing 0x04; after it the proxy's reads
            // return 0, and the channel reports "Read timeout". A payload length of 0 sends a
            // frame with no payload.
            var ex = Assert.Throws<DeviceConnectException>(() => SendGetPacket(new byte[32], 0, new byte[] { 0x0F, 0x0F, 0x31 }, out _));

            Assert.Equal("Read timeout", ex.Message);
        }

        /// <summary>
        /// Joins two arrays, a first and b after it.
        /// </summary>
        static byte[] Concat(byte[] a, byte[] b)
        {
            var result = new byte[a.Length + b.Length];
            a.CopyTo(result, 0);
            b.CopyTo(result, a.Length);
            return result;
        }
    }
}
