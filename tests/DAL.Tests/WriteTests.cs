/*
 * Runs each write call of the providers against the database from TestDatabase.Factory, then
 * checks the result through the providers' own read calls, so each write is judged only by what
 * those reads return. Most tests use an entity number of their own, from 3001 to 3005, and read
 * back under it. Ids builds the one-column tables that the user-mapping call takes, and MappedIds
 * pulls the MappedId text out of any result table so it can be compared.
 */
using MySqlConnector;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// Each job that writes, read back through the providers' own read calls.
    /// </summary>
    public class WriteTests
    {
        readonly DataProviderFactory factory = TestDatabase.Factory();

        [Fact]
        public void ProcessRatesAreInserted()
        {
            // Both rates go in as one XML string, and the call is expected to report 1.
            Assert.Equal(1, factory.CastingStockDataProvider.Insert_ProcessRate("<Rates><Rate ProcessId=\"1\" Rate=\"12.5\"/><Rate ProcessId=\"2\" Rate=\"8\"/></Rates>", 3));
        }

        [Fact]
        public void OlderDaysAreKeptUnderTheirParameter()
        {
            factory.CastingStockDataProvider.UpdateWIPDays(30);
            factory.ItemStockDataProvider.UpdateDeadInventoryDays(90);
            // The second call passes parameter 3 explicitly; the first uses the method's default.
            factory.ItemStockDataProvider.UpdateDeadInventoryDays(120, 3);

            DataRow wip = Assert.Single(factory.StoreDataProvider.GetWIPolderdays().Rows.Cast<DataRow>());
            Assert.Equal(30, wip["Days"]);
            DataTable days = factory.StoreDataProvider.GetFillitemolderDaysGetdata();
            // Each row becomes "Parameter:Days" and the pairs are sorted as strings, so the order
            // the query returns doesn't matter. The WIP days land under parameter 0, the defaulted
            // dead-inventory call under 2, and the explicit call under 3.
            Assert.Equal(new[] { "0:30", "2:90", "3:120" }, days.Rows.Cast<DataRow>().Select(row => row["Parameter"] + ":" + row["Days"]).OrderBy(pair => pair));
        }

        [Fact]
        public async Task SchedulesAreCreatedAndUpdated()
        {
            WhatsappAPIDataProvider whatsapp = factory.WhatsappAPIDataProvider;
            Assert.True(await whatsapp.CreateWhatsappSchedule("daily 08:00", 1, 3001));
            Assert.True(await whatsapp.CreateWhatsappSchedule("weekly", 2, 3001));
            DataTable schedules = await whatsapp.GetWhatsappSchedules(3001);
            Assert.Equal(2, schedules.Rows.Count);
            // The second row is taken as the schedule created second, which is the one updated
            // below.
            int id = (int)schedules.Rows[1]["Id"];

            Assert.True(await whatsapp.UpdateWhatsappSchedule("weekly 09:00", 2, id, 3001));
            DataRow updated = Assert.Single((await whatsapp.GetWhatsappSchedules(3001, id)).Rows.Cast<DataRow>());
            Assert.Equal("weekly 09:00", updated["ScheduleTemplate"]);
            // An Id of -1 matches no schedule, and the call is expected to return false.
            Assert.False(await whatsapp.UpdateWhatsappSchedule("monthly", 2, -1, 3001));
            // Both schedules of entity 3001 are expected among the pending notifications.
            Assert.Equal(2, (await whatsapp.GetNotificationForWhatsappMessage()).Select("EntityId = 3001").Length);
        }

        [Fact]
        public async Task MessagesAreLoggedAndCounted()
        {
            WhatsappAPIDataProvider whatsapp = factory.WhatsappAPIDataProvider;
            Assert.Equal(1, await whatsapp.InsertWhatsappMessage_Log("Dispatch", "9990001111", "Asha", "sent", 200, 3002, "t1"));
            Assert.Equal(1, await whatsapp.InsertWhatsappMessage_Log("Dispatch", "9990002222", "Ravi", "failed", 400, 3002, "t1"));

            DataTable log = await whatsapp.GetWhatsappLogDetails(3002);
            Assert.Equal(new object[] { "9990001111", "9990002222" }, log.Rows.Cast<DataRow>().Select(row => row["MobileNo"]));
            // Convert.ToInt32 accepts whichever numeric type the count cell holds.
            Assert.Equal(2, Convert.ToInt32((await whatsapp.GetCountSendMessage(3002)).Rows[0][0]));
        }

        /// <summary>
        /// The mapping is replaced in one unit of work, so a call with a failing row leaves the
        /// earlier mapping as it was.
        /// </summary>
        [Fact]
        public async Task UserMappingIsReplacedInOneUnitOfWork()
        {
            WhatsappAPIDataProvider whatsapp = factory.WhatsappAPIDataProvider;
            Guid supplierId = Guid.NewGuid(), customerId = Guid.NewGuid();
            // The 5 counts one row per mapped id: 2 users, 1 supplier, 1 customer and 1 individual
            // user.
            Assert.Equal(5, await whatsapp.InsertWhatsappUserMapping(Ids(11, 12), Ids(supplierId), Ids(customerId), Ids(99), 7, "9990003333", "Meera", 3003));

            DataSet grid = await whatsapp.BindGridUser_Supp_Cust(7, 3003);
            Assert.Equal(new[] { "11", "12" }, MappedIds(grid.Tables[0]));
            Assert.Equal(new[] { supplierId.ToString() }, MappedIds(grid.Tables[1]));
            Assert.Equal(new[] { customerId.ToString() }, MappedIds(grid.Tables[2]));
            Assert.Equal(new[] { "99" }, MappedIds(await whatsapp.GetIndividualUser(7, 3003)));

            // A DBNull in the customer table makes the call throw, after the user row 13 would
            // already have been written.
            await Assert.ThrowsAsync<MySqlException>(() => whatsapp.InsertWhatsappUserMapping(Ids(13), Ids(), Ids(DBNull.Value), Ids(), 7, "", "", 3003));
            // All five ids from the first call must remain and id 13 must be absent. Both sides
            // are sorted because CheckUserMapping's row order is not fixed.
            Assert.Equal(new[] { "11", "12", "99", customerId.ToString(), supplierId.ToString() }.OrderBy(id => id), MappedIds(await whatsapp.CheckUserMapping(7, 3003)).OrderBy(id => id));
        }

        [Fact]
        public async Task ManualSendingKeepsTheLastSwitch()
        {
            WhatsappAPIDataProvider whatsapp = factory.WhatsappAPIDataProvider;
            await whatsapp.InsertUpdateWhatsappManual(8, 3004, true, 1);
            // The second call sets the switch off under parameter 2, and only that state should
            // remain.
            await whatsapp.InsertUpdateWhatsappManual(8, 3004, false, 2);

            DataRow manual = Assert.Single((await whatsapp.CheckEnableDisable(8, 3004)).Rows.Cast<DataRow>());
            Assert.Equal(false, manual["IsEnable"]);
            Assert.Equal(2, manual["Parameter"]);
        }

        [Fact]
        public async Task ServerPathIsTheDataDirectory()
        {
            // The returned path must name a directory that exists on the machine running the
            // tests.
            Assert.True(Directory.Exists(await factory.WhatsappAPIDataProvider.GetServerPath()));
        }

        [Fact]
        public async Task StoredLicenceKeyIsRefused()
        {
            WhatsappAPIDataProvider whatsapp = factory.WhatsappAPIDataProvider;
            Assert.Equal(1, await whatsapp.InsertUpdateWhatsappLicenceKey(3005, "KEY-3005", true));
            // A key just stored for the entity is expected to return no rows when checked.
            Assert.Empty((await whatsapp.CheckLicenceKey("KEY-3005", 3005)).Rows);
        }

        static DataTable Ids(params object[] ids)
        {
            DataTable table = new DataTable();
            // The column is typed object so one helper can hold ints, Guids and DBNull alike.
            table.Columns.Add("Id", typeof(object));
            foreach (object id in ids)
            {
                table.Rows.Add(id);
            }
            return table;
        }

        static string[] MappedIds(DataTable table)
        {
            // The cast requires MappedId to come back as text, which is why Guids are compared
            // through ToString.
            return table.Rows.Cast<DataRow>().Select(row => (string)row["MappedId"]).ToArray();
        }
    }
}
