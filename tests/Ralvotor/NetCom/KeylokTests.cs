/*
 * Checks each licence-key class when no key can be read. The polling RalvotorKeylok and Keylok
 * each report NoKey once through their static StatusChanged event. The older classes report no key
 * present, and TKeylok throws when asked to read. Subclasses give the tests access to values and
 * calls the base classes do not expose directly.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Ralvotor;
using Xunit;

namespace Tests.Ralvotor.NetCom
{
    /// <summary>
    /// Gives TKeylok a product code of 3, so the test can create one.
    /// </summary>
    public class BenchTKeylok : TKeylok
    {
        public override int ProductCode { get { return 3; } }
    }

    /// <summary>
    /// Public wrappers let the test call IsPresent and GetServerKey with 20.
    /// </summary>
    public class BenchDataServerKeylok : DataServerKeylok
    {
        public bool Present() { return IsPresent(); }
        public string Key() { return GetServerKey(20); }
    }

    /// <summary>
    /// The licence checks with the stand-in dongle (stubs/Keylok), which refuses every call.
    /// </summary>
    [Collection("NetCom")]
    public class KeylokTests
    {
        [Fact]
        public void RalvotorKeylokFindsNoKey()
        {
            BlockingCollection<RalvotorKeylok> changes = new BlockingCollection<RalvotorKeylok>();
            // StatusChanged is static, so the handler is removed in finally. This stops it from
            // collecting events raised by instances in other tests.
            RalvotorKeylok.StatusChange handler = k => changes.Add(k);
            RalvotorKeylok.StatusChanged += handler;
            RalvotorKeylok keylok = new RalvotorKeylok(RalvotorProduct.SiteRunnerServer, 100);
            try
            {
                RalvotorKeylok changed;
                // The first check reports a change within 5 s, and the instance raising it is the
                // one just created.
                Assert.True(changes.TryTake(out changed, 5000));
                Assert.Same(keylok, changed);
                Thread.Sleep(450);  // four more checks of the key thread
                // Repeated checks that find the key still missing raise no further StatusChanged.
                Assert.Equal(0, changes.Count);
                Assert.Equal(FailureCode.NoKey, keylok.FailCode);
                Assert.False(keylok.IsInstalled);
                Assert.Null(keylok.ServerKey);
                Assert.Equal("WARNING: USB dongle not installed.", keylok.ErrorText);
            }
            finally
            {
                RalvotorKeylok.StatusChanged -= handler;
                keylok.Stop();
            }
            // Stop ends the checking, so IsRunning is false once it returns.
            Assert.False(keylok.IsRunning);
        }

        [Fact]
        public void KeylokFindsNoKey()
        {
            BlockingCollection<Keylok> changes = new BlockingCollection<Keylok>();
            Keylok.StatusChange handler = k => changes.Add(k);
            Keylok.StatusChanged += handler;
            Keylok keylok = new Keylok(RalvotorProduct.SiteRunnerClient);
            try
            {
                Keylok changed;
                Assert.True(changes.TryTake(out changed, 5000));
                Assert.Equal(FailureCode.NoKey, changed.FailCode);
                Assert.False(changed.IsInstalled);
                Assert.Null(changed.ServerKey);
            }
            finally
            {
                Keylok.StatusChanged -= handler;
                keylok.Stop();
            }
        }

        [Fact]
        public void OlderDongleClassesFindNoKeyAndTKeylokThrowsOnRead()
        {
            BenchTKeylok tkeylok = new BenchTKeylok();
            Assert.False(tkeylok.KeylokIsPresent);
            // A read throws a plain Exception with this message.
            Assert.Equal("Key read failed.  No keylok present.", Assert.Throws<Exception>(() => tkeylok.ReadRegister(0)).Message);
            Assert.Throws<Exception>(() => tkeylok.DecryptFromFile());

            // Only has to run without throwing.
            SiteRunnerClientKeylok.Main();
            BenchDataServerKeylok dataServer = new BenchDataServerKeylok();
            Assert.False(dataServer.Present());
            Assert.Null(dataServer.Key());
        }
    }
}
