/*
 * Drives whole site jobs through `engine` and `site`: logins, file transfers in both directions,
 * table row round trips, PCMCIA card requests and site commands. `Transfer` starts a file transfer
 * engine and blocks until it reports completion. `WaitFor` polls for results that settle on the
 * site or in a table engine after the call that started them has returned. `Transact` sends a
 * request and checks the reply against the expected response type. State set on `site` before a
 * request, such as files, routes or card usage, decides what that request gets back.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Data.SolnonexTable;
using Xunit;

namespace Tests.Ralvotor.Modem
{
    /// <summary>
    /// Each job runs over SolnonexSocketComm with the modem-port framing against the stand-in
    /// site controller on 127.0.0.1.
    /// </summary>
    public class ModemJobTests : ModemSiteTest
    {
        /// <summary>
        /// Runs one transfer to its end and returns the engine so its status, block count and bytes
        /// can be checked; `statuses` collects every status text, and a test may pass the same list
        /// to several calls.
        /// </summary>
        SolnonexFileTransferEngine Transfer(bool upload, FILE_TRANSFER_TYPE type, byte[] bytes, List<string> statuses)
        {
            SolnonexFileTransferEngine fte = new SolnonexFileTransferEngine(engine);
            ManualResetEvent done = new ManualResetEvent(false);
            fte.FileType = type;
            // Both handlers are attached before the start call, so a transfer that ends at once
            // still sets `done` and is not lost to the wait.
            fte.FileTransferStatusEvent += delegate (object s, SolnonexFileTransferStatusEventArgs e) { statuses.Add(e.ToString()); };
            fte.FileTransferCompleted += delegate { done.Set(); };
            if (upload)
            {
                fte.TransferingBytes = bytes;
                fte.StartUpload();
            }
            else fte.StartDownload();
            // Twenty seconds bounds the whole transfer; if completion never comes, the assert
            // fails instead of the test hanging.
            Assert.True(done.WaitOne(20000));
            return fte;
        }

        /// <summary>
        /// The same n and seed always give the same bytes, so an expected file can be rebuilt or
        /// compared byte for byte.
        /// </summary>
        static byte[] Bytes(int n, int seed)
        {
            byte[] b = new byte[n];
            new Random(seed).NextBytes(b);
            return b;
        }

        static void WaitFor(Func<bool> cond)
        {
            // Checks up to 100 times at 20 ms, about two seconds, then tests the condition once
            // more, so a condition that turns true during the last sleep still passes.
            for (int i = 0; i < 100 && !cond(); i++) Thread.Sleep(20);
            Assert.True(cond());
        }

        [Fact]
        public void LoginGivesTheSiteNameAndAWrongPasswordIsRefused()
        {
            site.SiteName = "NORTH HILL";
            SolnonexTransaction t = Transact(new SolnonexLoginRequest("control", 2, 8, 9), typeof(SolnonexLoginResponse));
            Assert.True(t.IsSuccess);
            Assert.StartsWith("NORTH HILL", ((SolnonexLoginResponse)t.ReceivedMessage).SiteName);
            // the site's alarms and firmware time-out come with the login response
            byte[] body = new byte[106];
            body[57] = 0x08;
            body[59] = 0x01;
            body[105] = 30;
            SolnonexLoginResponse parsed = new SolnonexLoginResponse(body);
            Assert.Equal(SiteMajorAlarms.NoTime, parsed.MajorAlarms);
            Assert.Equal(SiteMinorAlarms.MasterClock, parsed.MinorAlarms);
            Assert.Equal(30, parsed.FirmwareDisableTimeout);

            // The same request with a different password ends as a NAK, not a success, and the
            // description explains the refusal.
            t = Transact(new SolnonexLoginRequest("guess", 2, 8, 9), typeof(SolnonexLoginResponse));
            Assert.True(t.IsNetNak);
            Assert.Contains("rejected the supplied password", t.Description);
        }

        [Fact]
        public void FileDownloadReturnsTheFileTheSiteServes()
        {
            // A 600-byte file served by the site arrives in three blocks and must match the site's
            // bytes exactly.
            site.Files[(int)FILE_TRANSFER_TYPE.FIRMWARE] = Bytes(600, 1);
            List<string> statuses = new List<string>();
            SolnonexFileTransferEngine fte = Transfer(false, FILE_TRANSFER_TYPE.FIRMWARE, null, statuses);
            Assert.Equal(FILE_TRANSFER_STATUS.SUCCESSFUL, fte.TransferStatus);
            Assert.Equal(3, fte.TotalBlocks);
            Assert.Equal(site.Files[(int)FILE_TRANSFER_TYPE.FIRMWARE], fte.TransferingBytes);
        }

        [Fact]
        public void FileUploadStoresTheFileOnTheSite()
        {
            byte[] file = Bytes(500, 2);
            List<string> statuses = new List<string>();
            SolnonexFileTransferEngine fte = Transfer(true, FILE_TRANSFER_TYPE.FIRMWARE, file, statuses);
            Assert.Equal(FILE_TRANSFER_STATUS.SUCCESSFUL, fte.TransferStatus);
            // The engine reporting success is not relied on to mean the site has already stored
            // the file, so the site's entry is polled before it is compared.
            WaitFor(() => site.Files.ContainsKey((int)FILE_TRANSFER_TYPE.FIRMWARE));
            Assert.Equal(file, site.Files[(int)FILE_TRANSFER_TYPE.FIRMWARE]);

            file = Bytes(250, 3);
            // A second upload, with the numeric file type 1, checks that the file is stored under
            // that same key.
            fte = Transfer(true, (FILE_TRANSFER_TYPE)1, file, statuses);
            Assert.Equal(FILE_TRANSFER_STATUS.SUCCESSFUL, fte.TransferStatus);
            WaitFor(() => site.Files.ContainsKey(1));
            Assert.Equal(file, site.Files[1]);
        }

        [Fact]
        public void TransfersTheSiteGivesUpOnEndInError()
        {
            // The site gives up after one block, so a 600-byte file, which takes more than one
            // block, fails partway through.
            site.GiveUpAfterBlocks = 1;
            site.Files[1] = Bytes(600, 4);
            List<string> statuses = new List<string>();
            SolnonexFileTransferEngine fte = Transfer(false, (FILE_TRANSFER_TYPE)1, null, statuses);
            Assert.Equal(FILE_TRANSFER_STATUS.ERROR_GENERIC, fte.TransferStatus);
            // `statuses` only grows, so its last entry is the final status of this transfer.
            Assert.Contains("given up on the transfer", statuses[statuses.Count - 1]);

            fte = Transfer(true, (FILE_TRANSFER_TYPE)3, Bytes(600, 5), statuses);
            Assert.Equal(FILE_TRANSFER_STATUS.ERROR_GENERIC, fte.TransferStatus);
            // The failed upload must leave nothing behind under its file type.
            Assert.False(site.Files.ContainsKey(3));
        }

        /// <summary>
        /// Turns a record into a string of its identifying fields, so an uploaded row and a
        /// downloaded row can be compared by value. Anything that is not a link or neighbor record
        /// is cast to `AhsRecord` and throws if it is some other type.
        /// </summary>
        static string Key(object r)
        {
            LinkRecord l = r as LinkRecord;
            if (l != null) return l.Address.Cage + "/" + l.Address.Card + "/" + l.Address.Channel + ">" + l.SiteNo;
            NeighborRecord n = r as NeighborRecord;
            if (n != null) return n.NearSite + ">" + n.FarSite;
            AhsRecord a = (AhsRecord)r;
            return a.Asid + "/" + a.Hsid + ">" + a.SiteNo;
        }

        [Fact]
        public void UploadedNetTableRowsDownloadAgain()
        {
            LinkRecord link = new LinkRecord();
            link.Address = new SolnonexAddress(1, 4, 2);
            link.SiteNo = 31;
            NeighborRecord near = new NeighborRecord();
            near.NearSite = 31;
            near.FarSite = 32;
            AhsRecord ahs = new AhsRecord();
            ahs.Asid = 5;
            ahs.Hsid = 0x1234;
            ahs.SiteNo = 31;
            foreach (KeyValuePair<NetRowType, TableRecord> row in new Dictionary<NetRowType, TableRecord> {
                { NetRowType.Link, link }, { NetRowType.Neighbor, near }, { NetRowType.Ahs, ahs } })
            {
                // Each row type gets a new upload engine and a new download engine, so the
                // downloaded row can only have come from the site.
                SolnonexTableEngine up = new SolnonexTableEngine(engine, row.Key);
                up.Rows.Enqueue(row.Value);
                up.UploadTable();
                WaitFor(() => up.State == SolnonexTableState.Success);

                SolnonexTableEngine down = new SolnonexTableEngine(engine, row.Key);
                down.DownloadTable();
                WaitFor(() => down.State == SolnonexTableState.Success);
                Assert.Equal(2, down.Rows.Count);     // the row, then the terminal record
                Assert.Equal(Key(row.Value), Key(down.Rows.Peek()));
            }
        }

        [Fact]
        public void UploadedSystemRowsDownloadAgain()
        {
            SolnonexTableEngine up = new SolnonexTableEngine(engine, NetRowType.System);
            up.Rows.Enqueue(new SolnonexSystem { Hsid = 700, GidStart = 800, CollectChannel = 4, GroupChannel = 6, SystemName = "North Valley" });
            up.UploadTable();
            WaitFor(() => up.State == SolnonexTableState.Success);

            SolnonexTableEngine down = new SolnonexTableEngine(engine, NetRowType.System);
            down.DownloadTable();
            WaitFor(() => down.State == SolnonexTableState.Success);
            SolnonexSystem got = (SolnonexSystem)down.Rows.Peek();
            Assert.Equal(700, got.Hsid);
            Assert.Equal(800, got.GidStart);
            Assert.Equal(4, got.CollectChannel);
            Assert.Equal(6, got.GroupChannel);
            // The name is trimmed of '\0' because it may come back padded with NULs to a fixed
            // width.
            Assert.Equal("North Valley", got.SystemName.TrimEnd('\0'));
        }

        [Fact]
        public void PcmciaCardsListParamsAndFormat()
        {
            // A 12-byte file record whose only non-zero byte gives the speech file type.
            byte[] record = new byte[12];
            record[1] = (byte)PCMCIA_FILE_TYPE.SPEECH;
            site.CardOneFiles.Add(record);
            site.CardTwoUsed = 0x1000;
            SolnonexTransaction t = Transact(new SolnonexPCMCIACardOneFilesRequest(), typeof(SolnonexPCMCIACardOneFilesResponse));
            Assert.Single(((SolnonexPCMCIACardOneFilesResponse)t.ReceivedMessage).FileArrList);

            t = Transact(new SolnonexPCMCIACardTwoParamsRequest(), typeof(SolnonexPCMCIACardTwoParamsResponse));
            SolnonexPCMCIACardParams p = ((SolnonexPCMCIACardTwoParamsResponse)t.ReceivedMessage).CardTwoParams;
            // Free space is the card total less what is used: with 0x1000 bytes used, a total of
            // 0x8000 would report 0x7000.
            Assert.Equal(site.CardTwoTotal - 0x1000, p.FreeSpace);

            t = Transact(new SolnonexPCMCIAFormatRequest(1), typeof(SolnonexPCMCIAFormatResponse));
            Assert.Contains("Card 1 formatted", ((SolnonexPCMCIAFormatResponse)t.ReceivedMessage).StatusText);
            Assert.Empty(site.CardOneFiles);
        }

        [Fact]
        public void SiteCommandsChangeTheSite()
        {
            // The route is stored as (7, 9); the break request below gives 9 then 7, and the first
            // break succeeds while the repeat is NAKed because the route is already gone.
            site.Routes.Add(new KeyValuePair<ushort, ushort>(7, 9));
            Assert.True(Transact(new TranspondRequest(), typeof(SolnonexAck)).IsSuccess);
            Assert.True(Transact(new SolnonexResetSiteRequest(), typeof(SolnonexAck)).IsSuccess);
            SolnonexSetDataStream stream = new SolnonexSetDataStream();
            stream.IsDataStreamOn = true;
            Assert.True(Transact(stream, typeof(SolnonexAck)).IsSuccess);
            Assert.True(Transact(new RtdToggle(0x0102, CardTypes.Any, true), typeof(SolnonexAck)).IsSuccess);
            Assert.True(Transact(new SolnonexBreakRouteRequest(9, 7), typeof(SolnonexAck)).IsSuccess);
            Assert.True(Transact(new SolnonexBreakRouteRequest(9, 7), typeof(SolnonexAck)).IsNetNak);
            SolnonexMC card = new SolnonexMC();
            card.Address = new SolnonexAddress(1, 3, 0);
            Assert.True(Transact(new SolnonexSendCardUpdate(card), typeof(SolnonexAck)).IsSuccess);
            // The card is keyed by its first two address values as (1 << 8) | 3 = 259.
            Assert.True(site.Cards.ContainsKey((1 << 8) | 3));
            Assert.True(Transact(new SolnonexSendCardDelete(card), typeof(SolnonexAck)).IsSuccess);
            Assert.True(Transact(new SolnonexSupPassChangeRequest("control", "secret"), typeof(SolnonexAck)).IsSuccess);
            // A login with the new password succeeds only because the change request before it was
            // accepted.
            Assert.True(Transact(new SolnonexLoginRequest("secret", 2, 8, 9), typeof(SolnonexLoginResponse)).IsSuccess);

            // The counters are checked after all the commands, so each command must have been
            // applied exactly once.
            Assert.Equal(1, site.Transponds);
            Assert.Equal(1, site.Resets);
            Assert.True(site.DataStreamOn);
            Assert.True(site.Rtd[0x0102]);
            Assert.Empty(site.Routes);
            Assert.Empty(site.Cards);
        }
    }
}
