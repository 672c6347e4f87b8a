using System.Linq;
using Ralvotor.Dalbenia.Data;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Solnonex.Data;
using Xunit;

namespace Tests.Ralvotor.Data
{
    public class HardwareDownloadTests
    {
        // Channel record of group/shelf/channel: 260 + 128*shelf + 128*16*group + 128*64*channel.
        static int Record(int group, int shelf, int channel)
        {
            return 260 + 128 * shelf + 128 * 16 * group + 128 * 64 * channel;
        }

        // Every table entry names its own slot (entry i = group i/16, shelf i%16) as a Channel
        // card, which has no parser and is skipped; three entries hold the cards under test.
        static byte[] Download()
        {
            byte[] img = new byte[Record(0, 0, 2)];
            for (int i = 0; i < 64; i++)
            {
                img[4 + 4 * i + 1] = (byte)((i / 16) << 4 | i % 16);
                img[4 + 4 * i + 3] = (byte)CardTypes.ChannelCard;
            }
            Entry(img, 0, 0x80, 0x12, CardTypes.MasterCard);
            Entry(img, 16 + 2, 0x80, 0x34, CardTypes.T1Card);
            Entry(img, 32 + 5, 0x00, 0x21, CardTypes.AConCard);
            // T1 on channel 1 of group 1, shelf 2: ESF, PCM bus 3, run 7, slots 9, B8ZS, no CRC, master.
            byte[] t1 = { 0, 1, 0, 3, 0, 7, 0, 9, 0, 1, 0, 0, 0, 1 };
            t1.CopyTo(img, Record(1, 2, 1));
            // ACon on channel 0 of group 2, shelf 5: console HSID 0x1234, side tone on, audio delay 0x0102.
            int acon = Record(2, 5, 0);
            img[acon] = 0x12; img[acon + 1] = 0x34;
            img[acon + 0x31] = 1;
            img[acon + 0x3C] = 0x01; img[acon + 0x3D] = 0x02;
            return img;
        }

        static void Entry(byte[] img, int index, byte installed, byte version, CardTypes type)
        {
            img[4 + 4 * index] = installed;
            img[4 + 4 * index + 2] = version;
            img[4 + 4 * index + 3] = (byte)type;
        }

        [Fact]
        public void HardwareDownloadParsesCardsAndWritesThemBack()
        {
            byte[] img = Download();
            SolnonexMessageCardFactory factory = new SolnonexMessageCardFactory();
            SolnonexCardDictionary cards = factory.ParseHWDownload(img);

            // One card per channel (NUMBER_OF_CHANNELS = 2) for each of the three parsed entries.
            Assert.Equal(6, cards.Count);
            SolnonexMC mc = (SolnonexMC)cards[new SolnonexMC { Address = new SolnonexAddress(0, 0, 1) }.GetKey()];
            Assert.True(mc.IsInstalled);
            Assert.Equal(CardTypes.MasterCard, mc.Type);
            Assert.Equal(1, mc.Major);
            Assert.Equal(2, mc.Minor);

            SolnonexT1 t1 = (SolnonexT1)cards[SolnonexT1.BuildKey(new SolnonexAddress(1, 2, 1))];
            Assert.Equal(new SolnonexAddress(1, 2, 1), t1.Address);
            Assert.True(t1.IsInstalled);
            Assert.Equal(3, t1.Major);
            Assert.Equal(4, t1.Minor);
            Assert.Equal(T1Type.ESF, t1.T1Type);
            Assert.Equal(3, t1.PcmBus);
            Assert.Equal(9, t1.T1DataSlots);
            Assert.True(t1.IsB8ZS && !t1.IsErrorChecking && t1.IsT1Master);
            Assert.Equal(T1Type.D4, ((SolnonexT1)cards[SolnonexT1.BuildKey(new SolnonexAddress(1, 2, 0))]).T1Type);

            SolnonexACon acon = (SolnonexACon)cards[new SolnonexACon { Address = new SolnonexAddress(2, 5, 0) }.GetKey()];
            Assert.Equal(CardTypes.AConCard, acon.Type);
            Assert.False(acon.IsInstalled);
            Assert.Equal(2, acon.Major);
            Assert.Equal(1, acon.Minor);
            Assert.Equal(0x1234, acon.ConsoleHSID);
            Assert.True(acon.IsSideToneEnabled);
            Assert.Equal(0x0102, acon.AudioDelay);

            // CardToBytes writes the address header [cage, card, type, channel], then the same
            // parameter bytes the download held.
            byte[] buf = new byte[SolnonexMessageCardFactory.CARD_CHANNEL_BYTE_SIZE];
            factory.CardToBytes(t1, buf, 0);
            Assert.Equal(new byte[] { 1, 2, 5, 1 }, buf.Take(4));
            Assert.Equal(img.Skip(Record(1, 2, 1)).Take(14), buf.Skip(4).Take(14));
            buf = new byte[SolnonexMessageCardFactory.CARD_CHANNEL_BYTE_SIZE];
            factory.CardToBytes(acon, buf, 0);
            Assert.Equal(new byte[] { 2, 5, 6, 0 }, buf.Take(4));
            Assert.Equal(img.Skip(Record(2, 5, 0)).Take(0x3E), buf.Skip(4).Take(0x3E));
        }

        [Fact]
        public void IsCardsEqualComparesTheCardBytes()
        {
            SolnonexT1 t1 = (SolnonexT1)new SolnonexMessageCardFactory().ParseHWDownload(Download())[SolnonexT1.BuildKey(new SolnonexAddress(1, 2, 1))];
            SolnonexT1 copy = (SolnonexT1)t1.Clone();
            Assert.True(DalbeniaCardHelper.IsCardsEqual(t1, copy));
            copy.PcmBus = 4;
            Assert.False(DalbeniaCardHelper.IsCardsEqual(t1, copy));
            Assert.False(DalbeniaCardHelper.IsCardsEqual(t1, new SolnonexMC()));
        }
    }
}
