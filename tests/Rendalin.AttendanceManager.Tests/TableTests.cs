/*
 * Writes department, shift, user-shift and bell-time tables to a StandIn device and reads them
 * back, checking that what comes out is what was written. Department and bell tables are written
 * through one form and read through both the S300 and M60 forms, so the forms must agree on one
 * stored table. The user-shift test also sends BatchSetUserShift over more than one packet and
 * reads known and unknown users in one BatchGetUserShift.
 */
using System.Collections.Generic;
using System.Linq;
using Rendalin.AttendanceManager.Common;
using Xunit;
using M60Excel = Rendalin.AttendanceManager.Device.Xml.M60Excel;
using M60Network = Rendalin.AttendanceManager.Device.Xml.M60Network;
using S300Excel = Rendalin.AttendanceManager.Device.Xml.S300Excel;

namespace Rendalin.AttendanceManager.Tests
{
    public class TableTests
    {
        /// <summary>
        /// Departments has no entry 2. Read is what comes back: the gap is filled with an empty
        /// name, giving four entries instead of three.
        /// </summary>
        private static readonly Dictionary<int, string> Departments = new Dictionary<int, string> { { 0, "총무부" }, { 1, "Sales" }, { 3, "R&D" } };
        private static readonly Dictionary<int, string> Read = new Dictionary<int, string> { { 0, "총무부" }, { 1, "Sales" }, { 2, "" }, { 3, "R&D" } };

        [Fact]
        public void DepartmentsSetAreReadBack()
        {
            using (var standIn = new StandIn())
            {
                Assert.Equal("OK", standIn.Session.Execute(new S300Excel.SetDepartTable.Request { departTable = Departments }).result);
                var s300 = standIn.Session.Execute(new S300Excel.GetDepartTable.Request());
                Assert.Equal(4, s300.count);
                Assert.Equal(Read, s300.departTable);
                // The M60 Excel form reads the same table that the S300 form wrote.
                Assert.Equal(Read, standIn.Session.Execute(new M60Excel.GetDepartTable.Request()).departTable);
            }
            // A second device serves the network forms, and the M60 network read must give the
            // same table.
            using (var standIn = new StandIn(network: true))
            {
                standIn.Session.Execute(new S300Excel.SetDepartTable.Request { departTable = Departments });
                Assert.Equal(Read, standIn.Session.Execute(new M60Network.GetDepartTable.Request()).departTable);
            }
        }

        [Fact]
        public void ShiftsSetAreReadBack()
        {
            using (var standIn = new StandIn())
            {
                // The second shift sets only some fields. AP_EXC_CNT, left unset there, reads back
                // as 0, not null.
                var shifts = new List<M60Excel.ShiftEntry>
                {
                    new M60Excel.ShiftEntry { ShiftID = 1, BGTIME = 540, EDTIME = 1080, AP_EXC_CNT = 2, AP_Full_NM = "주간", AB_Short_NMT = "AB", SH_DAY_CNT = 5, NIG_MN = 30 },
                    new M60Excel.ShiftEntry { ShiftID = 2, BGTIME = 1320, WKAB_Full_NM = "야간", SH_NIG_CNT = 1, HOL2_TM = 8 }
                };
                Assert.Equal("OK", standIn.Session.Execute(new M60Excel.SetShiftTable.Request { Shifts = shifts }).result);

                var read = standIn.Session.Execute(new M60Excel.GetShiftTable.Request()).Shifts;
                Assert.Equal(2, read.Count);
                Assert.Equal(new[] { 1, 540, 1080, 2, 5, 30 }, new[] { read[0].ShiftID, read[0].BGTIME, read[0].EDTIME, read[0].AP_EXC_CNT.Value, read[0].SH_DAY_CNT, read[0].NIG_MN });
                Assert.Equal("주간", read[0].AP_Full_NM);
                Assert.Equal("AB", read[0].AB_Short_NMT);
                Assert.Equal(new[] { 2, 1320, 0, 1, 8 }, new[] { read[1].ShiftID, read[1].BGTIME, read[1].AP_EXC_CNT.Value, read[1].SH_NIG_CNT, read[1].HOL2_TM });
                Assert.Equal("야간", read[1].WKAB_Full_NM);
            }
        }

        /// <summary>
        /// Builds a user-shift request for two months. The first day's shift is the given day and
        /// the second day is null, so users can be told apart by that value and the null gap is
        /// carried through.
        /// </summary>
        private static M60Excel.SetUserShift.Request UserShift(long userID, int day)
        {
            return new M60Excel.SetUserShift.Request
            {
                userID = userID,
                Shifts = new List<M60Excel.UserShiftEntry>
                {
                    new M60Excel.UserShiftEntry { YearMonth = 202612, Shifts = new List<int?> { day, null, 2 } },
                    new M60Excel.UserShiftEntry { YearMonth = 202701, Shifts = new List<int?> { 3 } }
                }
            };
        }

        [Fact]
        public void UserShiftsSetAreReadBack()
        {
            using (var standIn = new StandIn())
            {
                Assert.Equal("OK", standIn.Session.Execute(UserShift(5, 1)).result);
                var read = standIn.Session.Execute(new M60Excel.GetUserShift.Request { userID = 5 });
                Assert.Equal(5, read.UserID);
                Assert.Equal(new[] { 202612, 202701 }, read.Shifts.Select(s => s.YearMonth));
                // The null day stays null instead of becoming 0.
                Assert.Equal(new int?[] { 1, null, 2 }, read.Shifts[0].Shifts);
                // An unknown user gives a reply with a null UserID, not an error.
                Assert.Null(standIn.Session.Execute(new M60Excel.GetUserShift.Request { userID = 77 }).UserID);

                // Five more requests than fit in one packet. The batch therefore needs two sends:
                // a full packet of MaxRecordedCountPerPacket requests, then the last five.
                var count = Defaults.MaxRecordedCountPerPacket + 5;
                var batch = new M60Excel.BatchSetUserShift.Request();
                batch.SetRequestList(Enumerable.Range(100, count).Select(id => UserShift(id, id)).ToList());
                // The same batch object is executed each time round the loop, and PrepareNext
                // moves it on to the next slice of the list.
                for (int sent = 0; sent < batch.RequestCount; sent += Defaults.MaxRecordedCountPerPacket)
                {
                    Assert.Equal("OK", standIn.Session.Execute(batch).result);
                    batch.PrepareNext();
                }
                // Exactly two BatchSetUserShift messages must reach the device.
                Assert.Equal(2, standIn.Device.Received.Count(r => r == "BatchSetUserShift"));

                // User 77 is never written. It is put last to check that an unknown ID keeps its
                // place in the reply.
                var ids = Enumerable.Range(100, count).Select(id => (long)id).Concat(new long[] { 77 }).ToList();
                // One reply entry comes back per ID, in the order of userIDs.
                var all = standIn.Session.Execute(new M60Excel.BatchGetUserShift.Request { userIDs = ids }).UserShiftList;
                Assert.Equal(count + 1, all.Count);
                Assert.Equal(ids.Take(count).Cast<long?>(), all.Take(count).Select(s => s.UserID));
                // Each user's first shift equals its own ID, as UserShift(id, id) wrote it. This
                // shows no record was swapped across the packet boundary.
                Assert.Equal(ids.Take(count).Select(id => (int?)id), all.Take(count).Select(s => s.Shifts[0].Shifts[0]));
                Assert.Null(all[count].UserID);
            }
        }

        [Fact]
        public void BellTimesSetAreReadBack()
        {
            using (var standIn = new StandIn())
            {
                var bells = new List<S300Excel.BellTimeEntry>
                {
                    new S300Excel.BellTimeEntry { No = 1, Hour = 8, Minute = 55, Length = 10, Type = "Start", Mask = 62 },
                    new S300Excel.BellTimeEntry { No = 2, Hour = 18, Minute = 0, Length = 5, Type = "End", Mask = 127 }
                };
                Assert.Equal("OK", standIn.Session.Execute(new S300Excel.SetBellTimeTable.Request { BellTimes = bells }).result);

                var s300 = standIn.Session.Execute(new S300Excel.GetBellTimeTable.Request()).BellTimes;
                // Entries are projected to anonymous objects, which compare field by field. This
                // lets both the S300 and the M60 entry lists be checked against the list that was
                // sent.
                Assert.Equal(bells.Select(b => new { b.No, b.Hour, b.Minute, b.Length, b.Type, b.Mask }), s300.Select(b => new { b.No, b.Hour, b.Minute, b.Length, b.Type, b.Mask }));
                var m60 = standIn.Session.Execute(new M60Excel.GetBellTimeTable.Request()).BellTimes;
                Assert.Equal(bells.Select(b => new { b.No, b.Hour, b.Minute, b.Length, b.Type, b.Mask }), m60.Select(b => new { b.No, b.Hour, b.Minute, b.Length, b.Type, b.Mask }));
            }
        }
    }
}
