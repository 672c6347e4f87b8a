using System.Reflection;
using System.Text;
using System.Threading;
using Ralvotor.Solnonex.Communications;
using Xunit;

namespace Tests.Ralvotor.Modem
{
    /// <summary>
    /// The dial script without a serial device: the modem's answers are put in the text buffer
    /// the port reader would fill, and the dial thread's body runs as the modem runs it.
    /// </summary>
    public class ModemDialTests
    {
        class TestModem : SolnonexSerialModem
        {
            public TestModem() : base(SolnonexSerialConTarget.SolnonexModemPort) { }

            /// <summary>
            /// Answers the next exchange (each one starts with a fresh buffer).
            /// </summary>
            public StringBuilder Answer(StringBuilder previous, string text)
            {
                for (int i = 0; i < 1000 && inTextBuf == previous; i++) Thread.Sleep(5);
                StringBuilder buf = inTextBuf;
                lock (buf)
                {
                    buf.Append(text);
                    Monitor.Pulse(buf);
                }
                return buf;
            }

            public StringBuilder Buf { get { return inTextBuf; } }
        }

        static DialEventArgs Dial(params string[] answers)
        {
            TestModem modem = new TestModem();
            DialEventArgs got = null;
            modem.DialEvent += delegate (object s, DialEventArgs e) { got = e; };
            Thread dial = new Thread(delegate ()
            {
                typeof(SolnonexSerialModem).GetMethod("DialWorker", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(modem, null);
            });
            StringBuilder before = modem.Buf;
            dial.Start();
            foreach (string a in answers)
            {
                before = modem.Answer(before, a);
            }
            Assert.True(dial.Join(5000));
            modem.Dispose();
            return got;
        }

        [Fact]
        public void DialReportsTheModemsAnswer()
        {
            DialEventArgs e = Dial("at\r\r\nOK\r\n", "ATDT\r\r\nBUSY\r\n");
            Assert.Equal(DialEventStatus.Busy, e.Status);
            Assert.Contains("BUSY", e.FromModem);

            Assert.Equal(DialEventStatus.NoCarrier, Dial("OK", "no carrier").Status);
        }
    }
}
